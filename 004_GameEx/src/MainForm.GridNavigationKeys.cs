/*
 * Turns a key name held in ChatState.bf into moves of the AppState.oq and AppState.np indexes over
 * the rows of GameList.i, bounded by AppState.op and stepped by bx.dfo() and bx.dfn();
 * CommitSelectionState runs before most moves so it can record the outgoing oq. RenderScene draws
 * one frame of a mesh turning about its vertical axis with Direct3D 9, calling
 * UpdateViewTransforms, SetupLighting and DrawMeshSubsets in that order between BeginScene and
 * EndScene. Two loaders fill GameList.i from feeds parsed into a DataSet with "items", "channel"
 * and "image" tables; GameList.i is used from index 1 upward. Outside link-only mode, both loaders
 * leave AppState.op at the last row they wrote, or set it to 1 with a single message row when row
 * 1's d is empty afterwards. A last helper picks the 32-bit program files folder from environment
 * variables.
 */
using System;
using System.Data;

public partial class MainForm
{
    /// <summary>
    /// Runs only when bx is set, pz is 2 and ScrollState.w is at least 1. ENTER is handled alone;
    /// any other key first passes through the alphabetic paging block, when its guards hold, and
    /// then through the RIGHT, LEFT, MOUSE, PAGE, DOWN and UP chain. Since bf holds a single
    /// string, one call reacts to at most one named key.
    /// </summary>
    private void HandleNavigationKeys2()
    {
        if (AppState.bx != null)
            if (AppState.pz == 2)
                if (!(ScrollState.w < 1))
                {
                    // qb acts as a one-shot flag: the first call that sees it clears it, and that
                    // call goes on only if the key is DOWN; any other key is dropped for that
                    // call.
                    if (AppState.qb)
                    {
                        AppState.qb = false;
                        if (StringCompare.a(ChatState.bf, "DOWN", false) != 0)
                            return;
                    }
                    // od is recomputed on each call as dfn() * dfo() + 1, so 3 and 4 give 13.
                    AppState.od = AppState.bx.dfn() * AppState.bx.dfo() + 1;
                    // Both indexes get a floor of 1 before use, because GameList.i is read from
                    // index 1 and the arithmetic below subtracts from these values.
                    if (AppState.oq < 1)
                        AppState.oq = 1;
                    if (AppState.np < 1)
                        AppState.np = 1;

                    // ENTER moves nothing: it sets mr, passes ViewRefresher.l to ViewRefresher.a,
                    // and the call ends there.
                    if (StringCompare.a(ChatState.bf, "ENTER", false) == 0)
                    {
                        AppState.mr = true;
                        ViewRefresher.a(ref ViewRefresher.l);
                    }
                    else
                    {
                        // The alphabetic paging keys are ignored while nf is 10, while te is any
                        // of the eight listed values, or while row 1 has an empty d.
                        if (AppState.nf != 10)
                            if (AppState.te != 30)
                                if (AppState.te != 1170)
                                    if (AppState.te != 45)
                                        if (AppState.te != 8)
                                            if (AppState.te != 7)
                                                if (AppState.te != 29)
                                                    if (AppState.te != 60)
                                                        if (StringCompare.a(GameList.i[1].d, "", false) != 0)
                                                        {
                                                            // Below, a row's key means
                                                            // StringUtil.s(StringUtil.aj(StringUtil.aq(e, 1,
                                                            // 1))). ALPHAPAGEDOWN scans for a later group only
                                                            // when the current row's key is below s("z");
                                                            // otherwise the else-if branch moves both indexes to
                                                            // op.
                                                            if (StringCompare.a(ChatState.bf, "ALPHAPAGEDOWN", false) == 0)
                                                            {
                                                                if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) < StringUtil.s("z"))
                                                                {
                                                                    string letter = "";
                                                                    // A current key below s("a") uses v(s("a") - 1) as
                                                                    // the letter, so the scan below stops at the first
                                                                    // row whose key reaches s("a").
                                                                    if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) < StringUtil.s("a"))
                                                                    {
                                                                        letter = StringUtil.v(StringUtil.s("a") - 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        letter = StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1));
                                                                    }
                                                                    // Scans from row 1 upward and stops at the first row
                                                                    // with an empty e. The first row whose key is at
                                                                    // least s(letter) + 1 becomes both np and oq.
                                                                    for (int index = 1; index <= StringUtil.bl(GameList.i); index++)
                                                                    {
                                                                        if (StringCompare.a(GameList.i[index].e, "", false) == 0)
                                                                        {
                                                                            break;
                                                                        }
                                                                        if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[index].e, 1, 1))) >= StringUtil.s(letter) + 1)
                                                                        {
                                                                            AppState.np = index;
                                                                            // CommitSelectionState runs before oq is reassigned,
                                                                            // because it copies the old oq into AppState.@or.
                                                                            this.na(); this.CommitSelectionState(); AppState.oq = index;
                                                                            // np is realigned only when it lies beyond the first
                                                                            // dfo() * dfn() rows. The while loop lowers np one
                                                                            // step at a time until np - 1 is an exact multiple
                                                                            // of dfo(). With dfo() = 4 and np = 11, the
                                                                            // quotients are 10/4 = 2.5, then 9/4 = 2.25, then
                                                                            // 8/4 = 2, which stops at np = 9. At np = 1 the
                                                                            // quotient is 0, so the loop also ends there.
                                                                            if (AppState.np > AppState.bx.dfo() * AppState.bx.dfn())
                                                                            {
                                                                                if (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                                {
                                                                                    if (System.Convert.ToInt32(AppState.np - 1d / AppState.bx.dfo()) > 0)
                                                                                        while (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                                            if (!(AppState.np == 1))
                                                                                                AppState.np--;
                                                                                }
                                                                            }
                                                                            // h() is called once np and oq hold their final
                                                                            // values, and break ends the scan at the first
                                                                            // matching row.
                                                                            AppState.bx.h();
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else if (!((AppState.np == AppState.op) & (AppState.oq == AppState.op)))
                                                                {
                                                                    // At or above s("z"), the jump goes to op unless np
                                                                    // and oq both already equal op. np is then realigned
                                                                    // to a multiple of dfo() plus one, in the same way
                                                                    // as above.
                                                                    this.na(); this.CommitSelectionState(); AppState.np = AppState.op; AppState.oq = AppState.op;

                                                                    if (AppState.np > AppState.bx.dfo() * AppState.bx.dfn())
                                                                    {
                                                                        if (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                        {
                                                                            if (System.Convert.ToInt32(AppState.np - 1d / AppState.bx.dfo()) > 0)
                                                                                while (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                                    if (!(AppState.np == 1))
                                                                                        AppState.np--;
                                                                        }
                                                                    }
                                                                    AppState.bx.h();
                                                                }
                                                            }
                                                            // ALPHAPAGEUP finds its target with two scans. The
                                                            // backward scan takes the last non-empty row whose
                                                            // key is at most s(letter) - 1, and the forward scan
                                                            // then picks the lowest-numbered row with that same
                                                            // key.
                                                            if (StringCompare.a(ChatState.bf, "ALPHAPAGEUP", false) == 0)
                                                            {
                                                                // The scan runs when the current key is above
                                                                // s("a"), or when aj(aq(...)) of row oq - 1 equals
                                                                // "a". Otherwise both indexes fall back to row 1.
                                                                if ((StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) > StringUtil.s("a"))
                                                                || (StringCompare.a(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq - 1].e, 1, 1)), "a", false) == 0))
                                                                {
                                                                    string letter;
                                                                    // If the current row shares its aj/aq prefix with
                                                                    // the row before it, letter is built through v from
                                                                    // the current key plus one. Otherwise letter is the
                                                                    // current prefix itself. This changes where the
                                                                    // threshold s(letter) - 1 lies.
                                                                    if (StringCompare.a(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1)), StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq - 1].e, 1, 1)), false) == 0)
                                                                    {
                                                                        letter = StringUtil.v(StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) + 1);
                                                                    }
                                                                    else
                                                                    {
                                                                        letter = StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1));
                                                                    }

                                                                    bool found = false;

                                                                    // Unlike the ALPHAPAGEDOWN scan, this backward scan
                                                                    // skips rows with an empty e instead of stopping at
                                                                    // them.
                                                                    for (int back = StringUtil.bl(GameList.i); back >= 1; back += -1)
                                                                    {
                                                                        if (StringCompare.a(GameList.i[back].e, "", false) != 0)
                                                                        {
                                                                            if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[back].e, 1, 1))) <= StringUtil.s(letter) - 1)
                                                                            {
                                                                                // Starting at row 1 makes the chosen row the first
                                                                                // row carrying that key; the inner loop reaches at
                                                                                // least row back itself.
                                                                                for (int match = 1; match <= StringUtil.bl(GameList.i); match++)
                                                                                {
                                                                                    if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[back].e, 1, 1))) == StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[match].e, 1, 1))))
                                                                                    {
                                                                                        this.na();
                                                                                        this.CommitSelectionState();

                                                                                        AppState.np = match;
                                                                                        AppState.oq = match;

                                                                                        found = true;

                                                                                        // Here np is realigned only when it is past the
                                                                                        // first dfo() * dfn() rows and oq differs from op.
                                                                                        if (AppState.np > AppState.bx.dfo() * AppState.bx.dfn())
                                                                                        {
                                                                                            if (AppState.oq != AppState.op)
                                                                                            {
                                                                                                if (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                                                {
                                                                                                    if (System.Convert.ToInt32(AppState.np - 1d / AppState.bx.dfo()) > 0)
                                                                                                        while (!(System.Convert.ToInt32((double)(AppState.np - 1) / (double)AppState.bx.dfo()) == (double)(AppState.np - 1) / (double)AppState.bx.dfo()))
                                                                                                            if (!(AppState.np == 1))
                                                                                                                AppState.np--;
                                                                                                }
                                                                                            }
                                                                                        }

                                                                                        AppState.bx.h();

                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        // found ends the backward scan after the first row
                                                                        // that passes the threshold test.
                                                                        if (found)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else if ((AppState.np != 1) | (AppState.oq != 1))
                                                                {
                                                                    // Falling back sets both indexes to 1 and calls h(),
                                                                    // unless both are already 1.
                                                                    this.na(); this.CommitSelectionState(); AppState.np = 1; AppState.oq = 1;
                                                                    AppState.bx.h();
                                                                }
                                                            }
                                                        }

                        // RIGHT calls na() even when nothing moves. oq advances by one only while
                        // GetCurrentColumn() is below dfo() and oq + 1 stays within op; np is
                        // unchanged.
                        if (StringCompare.a(ChatState.bf, "RIGHT", false) == 0)
                        {
                            this.na();

                            if (this.GetCurrentColumn() < AppState.bx.dfo() && AppState.oq + 1 <= AppState.op)
                            {
                                this.CommitSelectionState(); AppState.oq += 1;
                            }
                        }
                        else if (StringCompare.a(ChatState.bf, "LEFT", false) == 0)
                        {
                            // LEFT moves oq back by one while GetCurrentColumn() and oq are both
                            // above 1; np is unchanged.
                            if (this.GetCurrentColumn() > 1 && AppState.oq > 1)
                            {
                                this.CommitSelectionState(); this.na(); AppState.oq -= 1;
                            }
                        }
                        else
                        {
                            // MOUSEUP shifts np and oq up together by dfo() when np - dfo() is at
                            // least 1, then calls f(). With dfo() = 4, np = 9 and oq = 10 become 5
                            // and 6.
                            if (StringCompare.a(ChatState.bf, "MOUSEUP", false) == 0 && AppState.np - AppState.bx.dfo() >= 1)
                            {
                                this.CommitSelectionState(); AppState.np = AppState.np - AppState.bx.dfo(); AppState.oq = AppState.oq - AppState.bx.dfo();

                                this.na();
                                AppState.bx.f();
                            }
                            if (StringCompare.a(ChatState.bf, "MOUSEDOWN", false) == 0)
                            {
                                // MOUSEDOWN shifts np and oq down by dfo() when np + dfo() stays
                                // within op, and clamps oq to op. With dfo() = 4 and op = 10, np =
                                // 5 and oq = 8 become 9 and 12, and the clamp turns 12 into 10.
                                if (AppState.np + AppState.bx.dfo() <= AppState.op)
                                {
                                    this.CommitSelectionState();
                                    AppState.np = AppState.np + AppState.bx.dfo(); AppState.oq = AppState.oq + AppState.bx.dfo();
                                    if (AppState.oq > AppState.op) AppState.oq = AppState.op;
                                    this.na();
                                    AppState.bx.e();
                                }
                                else if (AppState.oq < AppState.op && AppState.op - AppState.oq + this.GetCurrentColumn() > AppState.bx.dfo())
                                {
                                    // This branch runs when np + dfo() would pass op but oq is
                                    // below op and op - oq + GetCurrentColumn() exceeds dfo(). For
                                    // example, dfo() = 4, op = 12, oq = 10 and column 3 give 2 + 3
                                    // = 5. np then advances by dfo() and oq lands on op.
                                    this.CommitSelectionState();
                                    AppState.np = AppState.np + AppState.bx.dfo() * (1); AppState.oq = AppState.op;
                                    AppState.bx.e();
                                    this.na();
                                }
                            }
                            // PAGEDOWN and PAGEDOWNARROW share the same movement; the ARROW form
                            // skips the na() calls.
                            if ((StringCompare.a(ChatState.bf, "PAGEDOWN", false) == 0) | (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) == 0))
                            {
                                if (AppState.oq + AppState.bx.dfo() <= AppState.op)
                                {
                                    // Off the last row, where GetCurrentRow() differs from dfn(),
                                    // only oq drops by dfo(). On the last row, a full dfo() *
                                    // dfn() jump of both indexes is taken when it stays within op,
                                    // followed by h(). Otherwise both indexes shift by dfo(),
                                    // followed by e(). With dfo() = 4, dfn() = 3, op = 30 and oq =
                                    // 14 on the last row, 14 + 12 = 26 fits, so oq becomes 26.
                                    if (this.GetCurrentRow() != AppState.bx.dfn())
                                    {
                                        this.CommitSelectionState(); AppState.oq += AppState.bx.dfo();
                                        if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
                                            this.na();
                                    }
                                    else if (AppState.oq + (AppState.bx.dfo() * AppState.bx.dfn()) <= AppState.op)
                                    {
                                        this.CommitSelectionState();
                                        AppState.oq = AppState.oq + (AppState.bx.dfo() * AppState.bx.dfn()); AppState.np = AppState.np + (AppState.bx.dfo() * AppState.bx.dfn());
                                        AppState.bx.h();
                                        if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
                                            this.na();
                                    }
                                    else
                                    {
                                        this.CommitSelectionState(); AppState.oq += AppState.bx.dfo(); AppState.np += AppState.bx.dfo();
                                        AppState.bx.e();
                                        if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
                                            this.na();
                                    }

                                }
                                else if (AppState.oq < AppState.op && AppState.op - AppState.oq + this.GetCurrentColumn() > AppState.bx.dfo() && this.GetCurrentRow() == AppState.bx.dfn())
                                {
                                    // When oq + dfo() would pass op, a move happens only on the
                                    // last row and under the same column test as MOUSEDOWN. np
                                    // advances by dfo(), e() is called, and oq is set to op after
                                    // CommitSelectionState has recorded the old value.
                                    AppState.np = AppState.np + AppState.bx.dfo() * (1); AppState.bx.e(); this.CommitSelectionState(); AppState.oq = AppState.op;
                                    if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
                                        this.na();
                                }
                            }
                            // DOWN moves oq by dfo() when the result stays within op. When
                            // GetCurrentRow() equals dfn(), it first shifts np by dfo() and calls
                            // e(). Past that limit, it can still land oq on op under the MOUSEDOWN
                            // column test.
                            if (StringCompare.a(ChatState.bf, "DOWN", false) == 0)
                            {
                                if (AppState.oq + AppState.bx.dfo() <= AppState.op)
                                {
                                    if (this.GetCurrentRow() == AppState.bx.dfn()) { AppState.np = AppState.np + AppState.bx.dfo() * (1); AppState.bx.e(); }
                                    this.CommitSelectionState(); AppState.oq += AppState.bx.dfo();
                                    this.na();
                                }
                                else if (AppState.oq < AppState.op && AppState.op - AppState.oq + this.GetCurrentColumn() > AppState.bx.dfo())
                                {
                                    if (this.GetCurrentRow() == AppState.bx.dfn())
                                    { AppState.np = AppState.np + AppState.bx.dfo() * (1); AppState.bx.e(); }
                                    this.CommitSelectionState(); AppState.oq = AppState.op;
                                    this.na();
                                }
                            }
                            else
                            {
                                // PAGEUP and PAGEUPARROW need oq above dfo(). On row 1, both
                                // indexes go back a full dfo() * dfn() when oq exceeds that
                                // product, followed by h(); otherwise they go back one dfo() step,
                                // followed by f(). On other rows only oq drops by dfo(). For
                                // example, dfo() = 4, dfn() = 3 and oq = 14 on row 1 give oq = 2.
                                // This path makes no CommitSelectionState call.
                                if (((StringCompare.a(ChatState.bf, "PAGEUP", false) == 0) | (StringCompare.a(ChatState.bf, "PAGEUPARROW", false) == 0)) && AppState.oq > AppState.bx.dfo())
                                {
                                    if (this.GetCurrentRow() == 1)
                                    {
                                        if (AppState.oq > AppState.bx.dfo() * AppState.bx.dfn())
                                        {
                                            AppState.np = AppState.np - (AppState.bx.dfo() * AppState.bx.dfn()); AppState.oq -= AppState.bx.dfo() * AppState.bx.dfn();
                                            AppState.bx.h();
                                        }
                                        else
                                        {
                                            AppState.np = AppState.np - (AppState.bx.dfo() * (1)); AppState.oq -= AppState.bx.dfo() * (1); AppState.bx.f();
                                        }
                                    }
                                    else { AppState.oq -= AppState.bx.dfo() * (1); }


                                    // na() runs for PAGEUP but not for PAGEUPARROW.
                                    if (StringCompare.a(ChatState.bf, "PAGEUPARROW", false) != 0)
                                        this.na();
                                }
                                // UP needs oq above dfo(), which keeps oq - dfo() at 1 or more. On
                                // row 1, np also drops by dfo() and f() is called before the
                                // commit.
                                if ((StringCompare.a(ChatState.bf, "UP", false) == 0 && AppState.oq > AppState.bx.dfo()))
                                {
                                    if (this.GetCurrentRow() == 1) { AppState.np = AppState.np - AppState.bx.dfo(); AppState.bx.f(); }
                                    this.CommitSelectionState();
                                    this.na();
                                    AppState.oq = AppState.oq - AppState.bx.dfo();
                                }
                            }
                        }
                    }
                }
    }

    private void CommitSelectionState()
    {
        ViewRefresher.a(ref ViewRefresher.v);
        // pa is set to 1 for any te in this list and left as it was for every other value.
        if (AppState.te == 40 || AppState.te == 110 || AppState.te == 410 || AppState.te == 1005 || AppState.te == 111 || AppState.te == 112 || AppState.te == 113 || AppState.te == 114 || AppState.te == 115 || AppState.te == 116 || AppState.te == 117 || AppState.te == 10 || AppState.te == 11 || AppState.te == 12 || AppState.te == 12 || AppState.te == 14 || AppState.te == 15 || AppState.te == 17 || AppState.te == 17 || AppState.te == 601 || AppState.te == 16 || AppState.te == 18 || AppState.te == 2013)
            AppState.pa = 1;
        ScrollState.aa = ScrollState.bzo;
        AppState.eo = 0;
        AppState.@or = AppState.oq;
    }

    protected void UpdateViewTransforms()
    {
        // nd is the yaw in radians, growing 0.016 per call. At 60 calls a second that is 0.96
        // radians a second, a full turn in about 6.5 seconds.
        AppState.nd += Convert.ToSingle(0.016);
        // nd goes back to 0 once it passes this bound, which keeps the angle from growing further.
        if (AppState.nd > 16777213f) AppState.nd = 0;
        float pitch = 0;
        // nd is used as yaw with pitch and roll both 0, so the model turns only about its vertical
        // axis.
        AudioController.e.SetTransform(SlimDX4.Direct3D9.TransformState.World, SlimDX4.Matrix.RotationYawPitchRoll(AppState.nd, pitch, 0));
        // Left-handed view from (0, 0, -5.1) toward the origin, with +Y as up.
        AudioController.e.SetTransform(SlimDX4.Direct3D9.TransformState.View, SlimDX4.Matrix.LookAtLH(new SlimDX4.Vector3(0, 0, -5.1f), new SlimDX4.Vector3(0, 0, 0), new SlimDX4.Vector3(0, 1, 0)));
        // 45-degree vertical field of view, aspect ratio 1, near plane 1 and far plane 10. The
        // origin lies 5.1 units from the camera, inside that depth range.
        AudioController.e.SetTransform(SlimDX4.Direct3D9.TransformState.Projection, SlimDX4.Matrix.PerspectiveFovLH((float)(Math.PI / 4), 1, 1, 10));
    }

    protected void SetupLighting()
    {
        // Lighting and light 0 are switched on through AudioController.c.ae(), while the light
        // itself is set on AudioController.e.
        AudioController.c.ae().SetRenderState(SharpDX.Direct3D9.RenderState.Lighting, true);

        SlimDX4.Direct3D9.Light light = new SlimDX4.Direct3D9.Light();
        light.Diffuse = (SlimDX4.Color4)(System.Drawing.Color.White);
        light.Specular = (SlimDX4.Color4)(System.Drawing.Color.White);
        light.Type = SlimDX4.Direct3D9.LightType.Directional;
        // Direction (-1, -1, 3) aims the light downward, to the left and toward positive z, the
        // way the camera looks.
        light.Direction = new SlimDX4.Vector3(-1.0F, -1.0F, 3.0F);

        AudioController.e.SetLight(0, light);
        AudioController.c.ae().EnableLight(0, true);

        // Ambient is black, so faces turned away from light 0 get no ambient term.
        AudioController.c.ae().SetRenderState(SharpDX.Direct3D9.RenderState.Ambient, System.Drawing.Color.FromArgb(0, 0, 0).ToArgb());
    }

    /// <summary>
    /// Draws every subset twice, pairing subset i with materials[i] and textures[i]. textures and
    /// DisplayConfig.e must each have at least as many entries as materials.
    /// </summary>
    protected void DrawMeshSubsets(ref SlimDX4.Direct3D9.Material[] materials, ref SlimDX4.Direct3D9.Texture[] textures, ref SlimDX4.Direct3D9.Mesh mesh)
    {
        AudioController.e.VertexFormat = mesh.VertexFormat;

        // The first pass culls clockwise-wound faces, with depth writes off and alpha blending on.
        // What it draws is blended into the target but leaves the depth buffer unchanged for the
        // second pass.
        AudioController.e.SetRenderState<SharpDX.Direct3D9.Cull>(SlimDX4.Direct3D9.RenderState.CullMode, SharpDX.Direct3D9.Cull.Clockwise);
        AudioController.e.SetRenderState(SlimDX4.Direct3D9.RenderState.ZWriteEnable, false);
        AudioController.e.SetRenderState(SlimDX4.Direct3D9.RenderState.AlphaBlendEnable, true);

        if (materials != null)
            for (int i = 0; i <= materials.Length - 1; i++)
            {
                if (textures != null)
                {
                    if (textures[i] != null)
                    {
                        // All three cases bind textures[i] to stage 0, so the bound texture does
                        // not depend on the value of DisplayConfig.e[i].
                        switch (DisplayConfig.e[i])
                        {
                            case DisplayConfig.adb.a:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                            case DisplayConfig.adb.b:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                            default:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                        }
                    }
                }
                else
                {
                    // With no texture array, stage 0 is cleared before each subset in this pass.
                    AudioController.e.SetTexture(0, null);
                }

                AudioController.e.Material = materials[i];
                mesh.DrawSubset(i);
            }

        // The second pass culls counterclockwise faces and turns depth writes back on, so it draws
        // the opposite faces over the first pass.
        AudioController.e.SetRenderState<SharpDX.Direct3D9.Cull>(SlimDX4.Direct3D9.RenderState.CullMode, SharpDX.Direct3D9.Cull.Counterclockwise);
        AudioController.e.SetRenderState(SlimDX4.Direct3D9.RenderState.ZWriteEnable, true);

        if (materials != null)
            for (int i = 0; i <= materials.Length - 1; i++)
            {
                // This pass draws only when textures is not null. A null entry clears stage 0
                // before its subset is drawn.
                if (textures != null)
                {
                    if (textures[i] == null)
                    {
                        AudioController.e.SetTexture(0, null);
                    }

                    if (textures[i] != null)
                    {
                        switch (DisplayConfig.e[i])
                        {
                            case DisplayConfig.adb.a:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                            case DisplayConfig.adb.b:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                            default:
                                AudioController.e.SetTexture(0, textures[i]);
                                break;
                        }
                    }

                    AudioController.e.Material = materials[i];
                    mesh.DrawSubset(i);
                }

            }


        // Stage 0 is unbound and blending switched off afterwards; the cull mode stays
        // counterclockwise and depth writes stay on.
        AudioController.e.SetTexture(0, null);
        AudioController.e.SetRenderState(SlimDX4.Direct3D9.RenderState.AlphaBlendEnable, false);
    }

    /// <summary>
    /// Returns true when a frame was drawn, or when drawing threw but the saved DisplayConfig.j
    /// could be handed back to bu. It returns false in every other case, including any exception
    /// caught by the outer handler.
    /// </summary>
    private bool RenderScene()
    {
        try
        {
            // bea, DisplayConfig.i and DisplayConfig.g must all be set; because & does not
            // short-circuit, every operand is evaluated.
            if (bea != null & DisplayConfig.i != null & DisplayConfig.g != null & bea != null)
            {
                bool canRender = false;
                // canRender starts true when bs is null, when bs is not alive, or when cm() - bz
                // is below 25.
                if (AppState.bs == null)
                {
                    canRender = true;
                }
                else if (!(AppState.bs.IsAlive == true) | this.cm() - AppState.bz < 25)
                {
                    canRender = true;
                }

                // BrowseState.c blocks the frame while it is alive. When b is non-zero, it also
                // blocks the frame when cm() - b is below 10 and c is no longer alive.
                if ((BrowseState.c != null) && (BrowseState.b != 0))
                {
                    if (((this.cm() - BrowseState.b) < 10) & (BrowseState.c.IsAlive == false))
                    {
                        canRender = false;
                    }
                }
                if (BrowseState.c != null)
                {
                    if (BrowseState.c.IsAlive)
                    {
                        canRender = false;
                    }
                }
                // A missing AudioController.c, a null ae(), or ag() or bp() returning true cancels
                // the frame, whatever the earlier checks decided.
                if (AudioController.c == null)
                {
                    canRender = false;
                }
                if (AudioController.c != null)
                {
                    if (AudioController.c.ae() == null)
                    {
                        canRender = false;
                    }

                    if (AudioController.c.ag())
                    {
                        canRender = false;
                    }

                    if (AudioController.c.bp())
                    {
                        canRender = false;
                    }

                    if (canRender)
                    {
                        // DisplayConfig.j is filled from bt() only once. It is then handed back to
                        // bu after each frame, undoing the bu(bea.cof) call.
                        if (DisplayConfig.j == null)
                        {
                            DisplayConfig.j = AudioController.c.bt();
                        }

                        try
                        {
                            AudioController.c.bu(bea.cof);
                            // Clears the target to fully transparent black and the depth buffer to
                            // 1, the far value.
                            AudioController.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.ZBuffer | SharpDX.Direct3D9.ClearFlags.Target, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 0), 1f, 0);

                            // Inside the scene, transforms are set first, then lighting, then the
                            // mesh is drawn with materials DisplayConfig.h, textures
                            // DisplayConfig.i and mesh DisplayConfig.g.
                            AudioController.c.ae().BeginScene();
                            this.UpdateViewTransforms();
                            this.SetupLighting();
                            this.DrawMeshSubsets(ref DisplayConfig.h, ref DisplayConfig.i, ref DisplayConfig.g);
                            AudioController.c.ae().EndScene();
                            AudioController.c.bu(DisplayConfig.j);
                            return true;
                        }
                        catch (Exception)
                        {

                            // On failure, EndScene is attempted and its own failure ignored. If j
                            // is set, it is passed to bu and the method reports true.
                            try
                            {
                                AudioController.c.ae().EndScene();
                            }
                            catch (Exception)
                            {

                            }

                            try
                            {
                                if (DisplayConfig.j != null)
                                {
                                    AudioController.c.bu(DisplayConfig.j);
                                    return true;
                                }
                            }
                            catch (Exception)
                            {

                            }

                        }

                    }


                }
            }
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// In linkOnly mode, returns the first item's link column passed through StringUtil.@as with
    /// two fixed address prefixes, or "" when the feed fails to load or has no items; GameList.i is
    /// not written in that mode. Otherwise it calls GameList.a(), writes title, description and
    /// closing rows for each item, and returns null.
    /// </summary>
    private string LoadVideoFeed(string url, string label, bool linkOnly)
    {
        string link = null;
        if (linkOnly == false)
            GameList.a();
        int row = 1;
        System.Data.DataSet feed;


        ed reader = new ed();

        if (reader.a(url, true))
        {
            feed = new System.Data.DataSet();
            feed = reader.djb();
            for (int item = 0; item <= feed.Tables["items"].Rows.Count - 1; item++)
            {
                if (linkOnly == false)
                {
                    // Items after the first are preceded by a spacer row whose e is " " and whose
                    // d holds the "||TEXT||" marker.
                    if (item > 0)
                    {
                        GameList.i[row].e = " ";
                        GameList.i[row].d = "||TEXT||";
                        GameList.i[row].p = url;
                        row += 1;
                    }

                    // The title is cleaned with StripAmpersandTags and StripNonAscii, then wrapped
                    // by WrapTextIntoLines with td and 10. The wrapped lines are read back from
                    // AppState.ko.
                    this.WrapTextIntoLines(AppState.td, 10, this.StripNonAscii(this.StripAmpersandTags(feed.Tables["items"].Rows[item]["title"].ToString() + " ", "<a href>", "http:<P></P><BR></TD><BR />")), -1);
                    foreach (object line in AppState.ko)
                    {
                        // Each title line carries the item link in d, the channel title in i, the
                        // full cleaned title in s and the feed url in p.
                        GameList.i[row].e = line.ToString() + " ";
                        GameList.i[row].d = StringUtil.@as(feed.Tables["items"].Rows[item]["link"].ToString(), "http://www.youtube.com/watch?v=", "https://online.videoportal.example/youtubefullscreen_4.aspx?v=");
                        GameList.i[row].i = this.StripNonAscii((feed.Tables["channel"].Rows[0]["title"].ToString()));
                        GameList.i[row].s = this.StripNonAscii(this.StripAmpersandTags(feed.Tables["items"].Rows[item]["title"].ToString() + " ", "<a href>", "<P></P><BR></TD><BR />"));
                        GameList.i[row].p = url;
                        row += 1;
                    }
                    // The description goes through the @as step with cdv, has its tags stripped
                    // and gets a trailing cdv, and StringUtil.ax then splits it on cdv.
                    // AppState.hb serves as the loop index, so its value is left in shared state.
                    string[] lines = StringUtil.ax(this.StripNonAscii(this.StripAmpersandTags(StringUtil.@as(feed.Tables["items"].Rows[item]["description"].ToString(), StringUtil.cdv, "") + " " + StringUtil.cdv, "<a href>", "<LI><P></P><BR></TD><BR /><BR/></LI>")), StringUtil.cdv);
                    for (AppState.hb = 0; AppState.hb <= StringUtil.bl(lines); AppState.hb++)
                    {

                        // Parts that come out empty after the @as steps with space, cdu and cdr,
                        // followed by ba, are skipped.
                        if (StringCompare.a(StringUtil.ba(StringUtil.@as(StringUtil.@as(StringUtil.@as(lines[AppState.hb], " ", ""), StringUtil.cdu, ""), StringUtil.cdr, "")), "", false) != 0)
                        {
                            this.WrapTextIntoLines(AppState.td, 10, lines[AppState.hb], -1);
                            foreach (object line in AppState.ko)
                            {
                                // If the previous row's e is blank after the @as step with spaces,
                                // row steps back one so the next line overwrites that row.
                                if (StringCompare.a(StringUtil.@as(GameList.i[row - 1].e, " ", ""), "", false) == 0)
                                {
                                    row -= 1;
                                }
                                GameList.i[row].e = StringUtil.ba(line.ToString() + " ");
                                // Description lines carry the "||TEXT||" marker in d instead of a
                                // link.
                                GameList.i[row].d = "||TEXT||";
                                GameList.i[row].i = this.StripNonAscii((feed.Tables["channel"].Rows[0]["title"].ToString()));
                                GameList.i[row].s = this.StripNonAscii(this.StripAmpersandTags(feed.Tables["items"].Rows[item]["title"].ToString() + " ", "<a href>", "</P><BR></TD>"));
                                GameList.i[row].p = url;
                                row += 1;
                            }
                        }
                    }
                }
                else
                {
                    link = StringUtil.@as(feed.Tables["items"].Rows[item]["link"].ToString(), "http://www.youtube.com/watch?v=", "https://online.videoportal.example/youtubefullscreen_4.aspx?v=");
                    return link;
                }

                // The same step-back runs before the closing row is written.
                if (StringCompare.a(StringUtil.@as(GameList.i[row - 1].e, " ", ""), "", false) == 0)
                {
                    row -= 1;
                }

                // Each item ends with a row holding its link in d. Its e is "[" + kf + "]" when
                // StringUtil.af finds either listed prefix in d, and "[" + label + "]" otherwise.
                GameList.i[row].d = StringUtil.@as(feed.Tables["items"].Rows[item]["link"].ToString(), "http://www.youtube.com/watch?v=", "https://online.videoportal.example/youtubefullscreen_4.aspx?v=");
                GameList.i[row].p = url;
                if (StringUtil.af(GameList.i[row].d, "https://online.videoportal.example/youtubefullscreen_4.aspx?v=") > 0 | StringUtil.af(GameList.i[row].d, "http://www.hulu.com/watch/") > 0)
                {
                    GameList.i[row].e = "[" + AppConfig2.ConfigValues.kf + "]";
                }
                else
                {
                    GameList.i[row].e = "[" + label + "]";
                }
                GameList.i[row].i = this.StripNonAscii((feed.Tables["channel"].Rows[0]["title"].ToString()));
                GameList.i[row].s = this.StripNonAscii(this.StripAmpersandTags(feed.Tables["items"].Rows[item]["title"].ToString() + " ", "<a href>", "</P><BR></TD>"));
                // op follows the closing row of the latest item, so after the loop it is the last
                // row written.
                AppState.op = row;



                row += 1;
            }



        }

        // A linkOnly call that reaches this point found no item, so the result is "".
        if (linkOnly)
            link = "";
        else if (StringCompare.a(GameList.i[1].d, "", false) == 0)
        {
            // When row 1 still has no d, one message row is written: hw when label equals kf,
            // otherwise kk. op becomes 1.
            GameList.i[1].d = "";
            if (StringCompare.a(label, AppConfig2.ConfigValues.kf, false) == 0)
            {
                GameList.i[1].e = AppConfig2.ConfigValues.hw;
            }
            else
            {
                GameList.i[1].e = AppConfig2.ConfigValues.kk;
            }
            AppState.op = 1;
        }
        return link;
    }

    /// <summary>
    /// Reads up to 100 "URL_" entries from the "news" INI section and writes one row per feed that
    /// loads, then calls hs(). With hg false it downloads from the INI URL; with hg true it reads
    /// back hc[feedIndex] with the second argument true. hi holds bq(bt()) from the last
    /// downloading round.
    /// </summary>
    private void LoadNewsFeeds()
    {
        GameList.a();

        int row = 1;
        // hg is forced back to false, so feeds are fetched again, once hi + 1 falls below
        // bq(bt()).
        if (AppState.hi + 1 < StringUtil.bq(StringUtil.bt()))
            AppState.hg = false;
        for (int feedIndex = 1; feedIndex <= 100; feedIndex++)
        {
            // Empty or missing entries are skipped without ending the loop, so URL numbers may
            // have gaps. row advances only for feeds that load, so the rows stay contiguous.
            if (StringCompare.a(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), ""), "", false) != 0)
            {
                System.Data.DataSet feed;
                ed reader = new ed();
                bool loaded;
                if (AppState.hg == false)
                {
                    loaded = reader.a(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), ""), false);
                }
                else
                {
                    loaded = reader.a(AppState.hc[feedIndex], true);
                }

                if (!loaded)
                {
                    // Load failures are logged only in downloading mode.
                    if (AppState.hg == false)
                        Logger.h("News Reader: Error Downloading Feed: " + IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), ""));
                }
                else
                {
                    feed = new System.Data.DataSet();
                    feed = reader.djb();
                    GameList.i[row].d = IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "");
                    GameList.i[row].p = reader.a();
                    // qs, qt and qu are set for every loaded feed, so after the loop they hold
                    // values from the last one.
                    AppState.qs = AppConfig2.ConfigValues.al;
                    AppState.qt = feed.Tables["channel"].Rows[0]["title"].ToString();
                    AppState.qu = "";
                    GameList.i[row].e = (feed.Tables["channel"].Rows[0]["title"].ToString());
                    GameList.i[row].i = (feed.Tables["channel"].Rows[0]["description"].ToString());
                    GameList.i[row].f = (feed.Tables["channel"].Rows[0]["lastbuilddate"].ToString());
                    GameList.i[row].d = reader.a();
                    // d, p and hc[feedIndex] all end up holding reader.a(); hc is what the hg true
                    // path reads on later calls.
                    AppState.hc[feedIndex] = reader.a();
                    // r gets the "-|-NEWS-|-" marker on every feed row.
                    GameList.i[row].r = "-|-NEWS-|-";
                    if (StringCompare.a(feed.Tables["image"].Rows[0]["url"].ToString(), "", false) != 0)
                    {
                        string imageUrl = "";
                        string extension = "";
                        try
                        {
                            imageUrl = feed.Tables["image"].Rows[0]["url"].ToString();
                            // An extension is taken only when StringUtil.ac gives a positive
                            // position that is at least ai(imageUrl) - 5. It is then "." followed
                            // by ap of the text after that position.
                            if ((StringUtil.ac(imageUrl, ".") > 0) & (StringUtil.ac(imageUrl, ".") >= StringUtil.ai(imageUrl) - 5))
                            {
                                extension = "." + StringUtil.ap(imageUrl, StringUtil.ac(imageUrl, ".") + 1);
                            }

                            // The image path is the MEDIA\NEWS folder under cat, named by
                            // ConfigParser.dha of the feed's INI URL plus the extension. When dho
                            // returns false for it, vz is called and s is set only in downloading
                            // mode. When dho returns true, s gets the path without calling vz.
                            if (!Logger.dho(AppState.cat + "\\MEDIA\\NEWS\\" + ConfigParser.dha(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "")) + extension))
                            {
                                if (AppState.hg == false)
                                {

                                    string folder = AppState.cat + "\\MEDIA\\NEWS\\";

                                    // folder is passed by ref to FileUtil.t; when that returns
                                    // false, StringUtil.h is called with the folder path before vz
                                    // writes into it.
                                    if (FileUtil.t(ref folder) == false)
                                        StringUtil.h(AppState.cat + "\\MEDIA\\NEWS\\");
                                    this.vz(imageUrl, AppState.cat + "\\MEDIA\\NEWS\\" + ConfigParser.dha(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "")) + extension);
                                    GameList.i[row].s = AppState.cat + "\\MEDIA\\NEWS\\" + ConfigParser.dha(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "")) + extension;
                                }
                            }
                            else
                            {
                                GameList.i[row].s = AppState.cat + "\\MEDIA\\NEWS\\" + ConfigParser.dha(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "")) + extension;
                            }
                        }
                        catch (Exception)
                        {
                            // Image errors are logged with the source URL and the target path, and
                            // the feed row is still kept.
                            Logger.h("News Reader: Error Downloading Image: " + imageUrl + " To:" + AppState.cat + "\\MEDIA\\NEWS\\" + ConfigParser.dha(IniReader.a("news", "URL_" + StringUtil.@as(ObjectConverter.dnq(feedIndex), " ", ""), "")) + extension);
                        }
                    }

                    // op ends at the last loaded feed's row.
                    AppState.op = row;
                    row += 1;
                }
            }
        }

        // hi changes only after a downloading round. hg then turns true, so later calls read from
        // hc until the hi test resets it.
        if (AppState.hg == false) AppState.hi = StringUtil.bq(StringUtil.bt());
        AppState.hg = true;
        // When no feed loaded, a single kk row is written, op becomes 1, and hg goes back to false
        // so the next call downloads again.
        if (StringCompare.a(GameList.i[1].d, "", false) == 0)
        {
            GameList.i[1].d = "";
            GameList.i[1].e = AppConfig2.ConfigValues.kk;
            AppState.op = 1;
            AppState.hg = false;
            AppState.hi = StringUtil.bq(StringUtil.bt());
        }

        this.hs();
    }

    //http://support.microsoft.com/kb/318785
    public string GetProgramFilesX86Path()
    {
        string Value;
        // A 64-bit process (IntPtr.Size 8), or a 32-bit process under WOW64 where
        // PROCESSOR_ARCHITEW6432 is set, reads ProgramFiles(x86); otherwise it reads ProgramFiles.
        // The result is null if the variable is unset.
        if ((8 == IntPtr.Size) || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
        {
            Value = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
        }
        else
        { Value = Environment.GetEnvironmentVariable("ProgramFiles"); }

        return Value;
    }

}

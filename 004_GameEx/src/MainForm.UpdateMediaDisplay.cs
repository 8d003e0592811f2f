/*
 * Chooses, loads and paints the picture, video and theme music for the highlighted list entry. A
 * call passes through several guards first: the bhu flag, mode te, the build-up of LaunchFlags.w
 * and a tick throttle measured from azg and bz. It then sizes the art, sets the top offset, and
 * resolves an art path into BackgroundImages.cu, either from the entry's cached aa field or by a
 * FileUtil.b lookup followed by a chain of logo fallbacks. When that path differs from
 * AppState.dn, a background thread running ad is started and the call returns; a later call, once
 * dn matches cu, paints the picture or video into the ej set or the eg set, chosen by AppState.qc.
 * All progress is kept in shared static holders such as AppState, BackgroundImages, AssetCache and
 * GameList, so the order in which fields are written decides what the next call does, and the
 * value from CommandHub.c.ak() is handed back to an() at the end.
 */
using System ;
using System . Diagnostics ;
using System . Drawing ;
using System . IO ;
using System . Reflection ;
using System . Runtime . InteropServices ;
using System . Threading ;
using System . Windows . Forms ;


using System . Resources ;
using System . Runtime . CompilerServices ;
using System . Runtime . Versioning ;


public partial class MainForm : Form
{
    /// <summary>
    /// Picks and paints the art, video and music for the highlighted entry
    /// (GameList.i[AppState.oq]). preview stores the found path in AppState.ty and puts
    /// BackgroundImages.cu back; keepPreview keeps it; videoOnly only starts the video. force lets
    /// the call go ahead before LaunchFlags.w reaches 1.0. Most return paths leave the earlier
    /// picture in place.
    /// </summary>
    private void UpdateMediaDisplay ( bool force = false , bool preview = false , bool keepPreview = false , bool videoOnly = false )
    {
        // Declared with defaults up front because several paths skip their assignment. A preview
        // call never runs the size block, so imageSize stays 0 there, and only the PathConstants.h
        // block near the end reads it. savedState stays 0 when ak() throws, and that 0 is then
        // what an() receives at the end.
        double imageSize = default ;
        int savedState = default ;
        // Both stay as an all-zero rectangle unless a video branch fills them from the size of ej,
        // eg or dy. On the non-shader path a null ej or eg leaves them empty, and the crop and the
        // draw calls then work with a zero-size source.
        Rectangle frontSource = default , backSource = default ;
        // While bhu is set the call does nothing, not even the throttle bookkeeping below.
        if ( bhu )
            return ;
        new DisplayMode ( ) ;
        // qe is set to -20 on every call that gets past bhu, and set to qc only where the paint
        // condition passes near the end. A call that returns early, or paints nothing, leaves -20
        // in qe.
        AppState . qe = - 20 ;
        // ra is read once, before any lookup, loader start or draw. This copy is the cap used for
        // kd in the video and ly branches of both page sets.
        int fadeLimit = AppState . ra ;
        // Mode 30 leaves before anything other than qe is touched. The later guard turns away 30,
        // 50 and 1170 as well, but by then 1170 has been through the w build-up, and both 50 and
        // 1170 through the picture reset, the reuse test and the throttle.
        if ( AppState . te == 30 )
            return ;
        // When bx is set but its n flag is clear, both picture rectangles get zero width. The
        // keepImages test below needs x.Width > 0, so the next call repaints and cannot reuse the
        // old image.
        if ( AppState . bx != null && ! AppState . bx . n )
        {
            BackgroundImages . x . Width = 0.0f ;
            BackgroundImages . z . Width = 0.0f ;
            // ad and cu are emptied together with the widths, so no old art path survives into the
            // next lookup or paint.
            AppState . ad = "" ;
            BackgroundImages . cu = "" ;
            // ej, eg and dy are handed by ref to AssetCache.a, the same call the catch block at
            // the end uses on failure. This block releases those three slots and leaves eh and ek
            // untouched.
            AssetCache . a ( ref AssetCache . ej ) ;
            AssetCache . a ( ref AssetCache . eg ) ;
            AssetCache . a ( ref AssetCache . dy ) ;
        }
        // azk is cleared on every call. Only the first-frame copy in the video branches assigns it
        // again, so a call that copies no frame leaves 0 in it.
        azk = 0 ;
        // & binds tighter than &&, so this reads dw && (!ControlsState.a & te != 50). All three
        // must hold before w is built up and tk, tm and tn are raised.
        if ( AppState . dw && ! ControlsState . a & AppState . te != 50 )
        {
            AppState . tk = true ;
            // LaunchFlags.w grows by z on each qualifying call and is clamped to 1.0. The w == 1.0
            // tests further down only pass once it has fully built up.
            LaunchFlags . w = LaunchFlags . w + LaunchFlags . z ;
            if ( LaunchFlags . w > 1.0 )
                LaunchFlags . w = 1.0 ;
            // With tm and tn both set here, every later test of the form "tn & !tm" is false. On
            // this path the gates below then depend only on w, ly and the call flags.
            AppState . tm = true ;
            AppState . tn = true ;
        }
        // ic is not read again in this method. It holds the force argument of the most recent call
        // that got this far.
        AppState . ic = force ;
        // artFlag is passed by ref to the first FileUtil.b lookup. If it comes back true, the
        // found path is not written into the entry's aa cache.
        bool artFlag = false ;
        // canDraw is only cleared inside the sh block, and a cleared value returns at once. So on
        // every path that goes on past that block, canDraw is true.
        bool canDraw = true ;
        // Only with sh set do the bx.n and w tests below stop the call. Without sh, neither is
        // checked here.
        if ( AppState . sh )
        {
            if ( AppState . bx != null && ! AppState . bx . n )
                canDraw = false ;
            if ( LaunchFlags . w < 1.0 )
                canDraw = false ;
            // Mode 8 and modes 3200..3500 override both blocks above, so they can still draw while
            // w < 1.0.
            if ( AppState . te == 8 || AppState . te >= 3200 & AppState . te <= 3500 )
                canDraw = true ;
            // Leaving here comes before the reuse test, so ar, as and at keep whatever values they
            // had.
            if ( ! canDraw )
            {
                // dn is emptied before leaving, so the next call that resolves a path finds dn
                // different from cu and starts a loader again.
                AppState . dn = "" ;
                return ;
            }
        }
        // keepImages ends true only when all the reuse conditions below hold. It then keeps ar, as
        // and at as they are.
        bool keepImages = false ;
        // Images are only reused when none of the four front/back stretch flags (ba, av, au, az)
        // is set.
        if ( ! BackgroundImages . ba & ! BackgroundImages . av & ! BackgroundImages . au & ! BackgroundImages . az )
        {
            // For example, ao = ay = te = 4 passes. ao = ay = 4 with te = 6 fails, so any change
            // of te forces a repaint.
            bool sameMode = BackgroundImages . ao == BackgroundImages . ay & BackgroundImages . ao == AppState . te & BackgroundImages . ay == AppState . te ;
            // True for every mode except 8 and 3200..3500, so those modes never reuse images.
            bool notSlideshow = AppState . te != 8 && ! ( AppState . te >= 3200 & AppState . te <= 3500 ) ;
            if ( sameMode & notSlideshow )
            {
                // sameStretch compares the stretch flags of the two sets, au and az.
                bool sameStretch = BackgroundImages . au == BackgroundImages . az ;
                // With ly set, sameVideo is true whatever aw and ax hold.
                bool sameVideo = BackgroundImages . aw == BackgroundImages . ax || AppState . ly ;
                // Reuse also needs both modes equal to te, equal stretch and video flags, and a
                // nonzero front rectangle. The rectangles must either match in size or both be
                // stretched.
                if ( sameStretch & sameVideo && BackgroundImages . x . Width > 0.0f & BackgroundImages . x . Height > 0.0f && ( ( BackgroundImages . x . Height == BackgroundImages . z . Height & BackgroundImages . x . Width == BackgroundImages . z . Width ) | ( BackgroundImages . au & BackgroundImages . az ) ) )
                {
                    if ( BackgroundImages . ao == AppState . te || AppState . ly )
                        keepImages = true ;
                }
            }
        }
        // Without reuse, the per-buffer "drawn" flags are cleared so the paint code below runs
        // again.
        if ( ! keepImages )
        {
            BackgroundImages . ar = false ;
            BackgroundImages . @as = false ;
            BackgroundImages . at = false ;
        }
        // A plain call, with no preview flag, always clears at. Only the final paint step sets it
        // again.
        if ( ! preview & ! keepPreview & ! videoOnly )
            BackgroundImages . at = false ;
        // Throttle. With no loader thread, a call within 52 ticks of the last load (azg) is
        // dropped. With a loader thread, a call goes on only if that thread has ended, at least 25
        // ticks have passed since bz, and at least 22 since azg.
        if ( AppState . bs == null )
        {
            // For example, with azg = 1000 a call at cm() = 1040 returns, and one at 1052 goes on.
            // azg = 0 means nothing has been loaded yet, and it never blocks.
            if ( azg != 0 && cm ( ) - azg < 52 )
                return ;
        }
        else if ( ! ( ! AppState . bs . IsAlive & cm ( ) - AppState . bz >= 25 ) || azg != 0 && cm ( ) - azg < 22 )
            return ;
        // With ss set, a bx whose n flag is clear stops the call here, after the throttle has
        // already let it through.
        if ( AppState . ss & AppState . bx != null && ! AppState . bx . n )
            return ;
        // A plain call goes on only when w has reached 1.0, or tn is set and tm is not, or ly is
        // set. rl must also be clear. preview and videoOnly skip this test.
        if ( ! ( preview || videoOnly || ! ( LaunchFlags . w < 1.0 & ! ( AppState . tn & ! AppState . tm ) & ! AppState . ly ) && ! AppState . rl ) )
            return ;
        // Modes 30, 50 and 1170 never get past this point. Every flag, counter and throttle step
        // above has already run for them.
        if ( AppState . te == 30 || AppState . te == 50 || AppState . te == 1170 )
            return ;
        int topOffset ;
        string savedArt ;
        // Only a non-preview call sizes the art, sets the emulator index for big-image lists, and
        // handles text-only lists. A preview goes straight to the try block and its lookup.
        if ( ! preview )
        {
            // Base art size grows with pm. For example, pm = 100 gives 226 + 92 = 318.
            imageSize = 226 + Convert . ToInt32 ( AppState . pm * 0.92 ) ;
            // The layout is recomputed only when the highlighted entry oq differs from the loaded
            // entry mo, or when auj asks for it. auj is cleared first, so it forces exactly one
            // recompute.
            if ( AppState . mo != AppState . oq || auj )
            {
                auj = false ;
                // The top offset steps up with the total height fc + gm. For example, 768 with fd
                // >= 1200 gives 160 + 26 = 186, 900 gives 215, and 1080 gives 225.
                if ( AppState . fc > 480 || AppState . gm > 0 )
                {
                    topOffset = 160 ;
                    // The +26 step needs a total fc + gm of 720..800 and an fd of at least 1200. A
                    // total of 768 with fd 1024 stays at 160.
                    if ( AppState . fc + AppState . gm > 719 & AppState . fc + AppState . gm < 801 & AppState . fd > 1199 )
                        topOffset = topOffset + 26 ;
                    if ( AppState . fc + AppState . gm > 800 )
                        topOffset = topOffset + 55 ;
                    if ( AppState . fc + AppState . gm > 1000 )
                        topOffset = topOffset + 10 ;
                }
                else
                    topOffset = 160 ;
                // dz lifts the top by 15 pixels.
                if ( AppState . dz )
                    topOffset = topOffset - 15 ;
                // ai is added unless PathConstants.h is set and the bzw box ad lies below box y.
                if ( ! ( PathConstants . h & PathConstants . bzw . ad . Y > PathConstants . bzw . y . Y ) )
                    topOffset = topOffset + AppState . ai ;
                // For example, ib = 2 adds 30 + 15 = 45, and ib = 4 adds 30 + 15 + 68 = 113.
                if ( AppState . ib > 1.0 )
                {
                    topOffset = topOffset + 30 ;
                    if ( AppState . ib > 1.5 )
                        topOffset = topOffset + 15 ;
                    if ( AppState . ib > 3.0 )
                        topOffset = topOffset + 68 ;
                }
                // For example, l = 20 and q = 1 add ToInt32(43.0) = 43. This step applies only
                // without PathConstants.h and with ControlSettings.s above 0.
                if ( ! PathConstants . h & ControlSettings . s > 0 )
                    topOffset = topOffset + Convert . ToInt32 ( ControlSettings . l * 2.15 * ControlSettings . q ) ;
                // When mp is set it replaces everything added above, so its branch must stay after
                // them.
                if ( AppState . mp )
                {
                    topOffset = 20 ;
                    if ( AppState . nb )
                        topOffset = topOffset + 84 ;
                    // v adds 1.2 times l, rounded, so l = 20 adds 24 on top of the base 20 and the
                    // optional 84 from nb.
                    if ( ControlSettings . v )
                        topOffset = topOffset + Convert . ToInt32 ( ControlSettings . l * 1.2 ) ;
                }
                // ea recomputes the offset from the font heights in avc and LaunchFlags.u. The
                // same calculation is repeated further down and must match it.
                if ( AppState . ea )
                {
                    if ( AppState . mp )
                    {
                        topOffset = 20 ;
                        if ( AppState . nb )
                            topOffset = topOffset + Convert . ToInt32 ( avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    }
                    else
                        topOffset = Convert . ToInt32 ( AssetCache . bm . x ( ) + avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    // In the ea branch, ai is added after the font-based base in both the mp and
                    // plain cases. The u font term is added after it, and only when bd is clear.
                    topOffset = topOffset + AppState . ai ;
                    if ( ! AppState . bd )
                        topOffset = topOffset + Convert . ToInt32 ( LaunchFlags . u [ StringUtil . s ( "W" ) ] . Height * 2.001 ) ;
                }
                // Small heights shrink the art. fc = 540 takes away 49. The later tests override
                // the earlier ones, so fc < 265 always ends at 190.
                if ( AppState . fc > 480 && AppState . fc < 600 )
                    imageSize = imageSize - ( 589 - AppState . fc ) ;
                // Below 481 the size is rebuilt from pm alone and the 226-based value is dropped.
                // For example, pm = 100 gives 200 + 100 + 15 = 315.
                if ( AppState . fc < 481 )
                    imageSize = 200 + AppState . pm + 15 ;
                if ( AppState . fc < 289 )
                    imageSize = 200.0 ;
                if ( AppState . fc < 265 )
                    imageSize = 190.0 ;
                // ass.Y starts from gc here. The PathConstants.h branch below then replaces it
                // with ab.Y.
                if ( ! AppState . mp )
                    ass . Y = AppState . gc ;
                else
                    ass . Y = AppState . gc ;
                // With PathConstants.h the art area comes from the layout box ab. The size is its
                // shorter side, and the top follows ab.Y.
                if ( PathConstants . h )
                {
                    if ( PathConstants . bzw . ab . Width > PathConstants . bzw . ab . Height )
                        imageSize = PathConstants . bzw . ab . Height ;
                    else
                        imageSize = PathConstants . bzw . ab . Width ;
                    ass . Y = PathConstants . bzw . ab . Y ;
                    // gc is written back so that the paint step, which places ass.Y at gc, also
                    // uses ab's top.
                    AppState . gc = PathConstants . bzw . ab . Y ;
                }
                else
                {
                    // On vertical ("V", "HH") entries showing video, art types outside the listed
                    // set get 25 pixels more.
                    if ( AppState . fv & ( StringCompare . a ( GameList . i [ AppState . oq ] . l , "V" , false ) == 0 | StringCompare . a ( GameList . i [ AppState . oq ] . l , "HH" , false ) == 0 ) & BackgroundImages . bx )
                    {
                        // The case labels are compared with aj applied to the entry's p field. The
                        // listed types keep their size, and any other value adds 25.
                        string artType = StringUtil . aj ( GameList . i [ AppState . oq ] . p ) ;
                        switch ( artType )
                        {
                            case "marquee":
                            case "cabinet3d":
                            case "panel":
                            case "title":
                            case "flyer":
                            case "cabinet":
                            case "pcb":
                            case "artwork":
                                break;
                            default:
                                imageSize = imageSize + 25.0 ;
                                break;
                        }
                    }
                    // Keeps the bottom of the art above the screen edge. For example, size 318 at
                    // Y 500 with fc 768 becomes 318 - 50 - 10 = 258.
                    if ( ! AppState . ly && AppState . te != 8 && AppState . te != 800 && AppState . te != 801 && AppState . fc > 290 && imageSize + ass . Y + 7.0 > AppState . fc )
                        imageSize = imageSize - ( imageSize + ass . Y - AppState . fc ) - 10.0 ;
                    // For fc <= 290 the height test scales the size by fd/fc/1.333 before
                    // comparing, and leaves a 6-pixel margin instead of 10.
                    if ( ! AppState . ly && AppState . te != 8 && AppState . te != 800 && AppState . te != 801 && AppState . fc <= 290 && Convert . ToInt32 ( imageSize / ( ( double ) AppState . fd / ( double ) AppState . fc / 1.333333333 ) ) + ass . Y + 6 > AppState . fc )
                        imageSize = imageSize - ( Convert . ToInt32 ( imageSize / ( ( double ) AppState . fd / ( double ) AppState . fc / 1.333333333 ) ) + ass . Y - AppState . fc ) - 6.0 ;
                }
            }
            // This runs even when the layout block was skipped for an entry that is already
            // loaded. So with PathConstants.h the size is always ab's shorter side here, for
            // example 300 for a 400 by 300 box.
            if ( PathConstants . h )
            {
                if ( PathConstants . bzw . ab . Width > PathConstants . bzw . ab . Height )
                    imageSize = PathConstants . bzw . ab . Height ;
                else
                    imageSize = PathConstants . bzw . ab . Width ;
            }
            // Until the fade factor w reaches exactly 1.0, a plain call only gets this far. force,
            // videoOnly, ly or tn without tm let it go on.
            if ( ! ( LaunchFlags . w == 1.0 ) & ! AppState . ly && ! force && ! videoOnly && ! ( AppState . tn & ! AppState . tm ) )
                return ;
            // In big-image lists, only the emulator index bl is updated here and nothing is drawn.
            // Each index must lie within 1..bl(EmulatorRegistry.bf).
            if ( ( AppState . su || StringCompare . a ( GameList . i [ 0 ] . q , "BIGIMAGES" , false ) == 0 ) && ( AppState . sm || StringCompare . a ( GameList . i [ 0 ] . q , "BIGIMAGES" , false ) == 0 ) || AppState . sp & AppState . py == 1 & LaunchFlags . w < 1.0 )
            {
                if ( GameList . i [ AppState . oq ] . ac > 0 & GameList . i [ AppState . oq ] . ac <= StringUtil . bl ( EmulatorRegistry . bf ) )
                {
                    EmulatorRegistry . bl = GameList . i [ AppState . oq ] . ac ;
                    return ;
                }
                // Entries with either bracket tag whose ac is out of range fall back to u. The
                // call returns whether or not u is in range.
                if ( StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) == 0 || StringCompare . a ( GameList . i [ AppState . oq ] . s , "[DAPHNE]" , false ) == 0 )
                {
                    if ( GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                        EmulatorRegistry . bl = GameList . i [ AppState . oq ] . u ;
                    return ;
                }
                // Other entries take u only when their w is 90002. Every path through this branch
                // returns without loading or drawing.
                if ( GameList . i [ AppState . oq ] . w == 90002 & GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) && GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                    EmulatorRegistry . bl = GameList . i [ AppState . oq ] . u ;
                return ;
            }
            // Text-only lists set py = 1 and draw no art.
            if ( StringCompare . a ( GameList . i [ 0 ] . d , "||TEXT||" , false ) == 0 )
            {
                // py = 1 is also part of the condition that sends later calls into the big-image
                // branch above, together with sp and a w below 1.0.
                AppState . py = 1 ;
                return ;
            }
        }
        // savedArt stays empty except on a preview call, which fills it from cu before the lookup.
        savedArt = "" ;
        // With no CommandHub.c nothing is saved, and the same null test skips the restore at the
        // end. So the default 0 in savedState is not handed to an() in that case.
        if ( CommandHub . c != null )
        {
            try
            {
                // The device state is saved here and restored at the end, after the catch. Any
                // return inside the try below skips that restore.
                savedState = CommandHub . c . ak ( ) ;
            }
            catch ( Exception )
            {
            }
        }
        // The lookup, the loader start, the layout and every draw run inside this one try. An
        // exception from any of them goes to the catch, which logs it, clears cu and releases the
        // pages.
        try
        {
            // loadMedia chooses between the lookup-and-paint path and the wait counter at the
            // bottom. A preview always takes the lookup path.
            bool loadMedia = true ;
            if ( preview )
            {
                // A preview of the entry that is already loaded needs no work.
                if ( AppState . oq == AppState . mo )
                    return ;
                // The live art path is saved, and put back once the preview path has been found.
                savedArt = BackgroundImages . cu ;
                // cu is emptied because the logo fallbacks below only fill cu while it is still
                // empty. ty is cleared so that it is blank if the preview does not reach the point
                // where it is set.
                BackgroundImages . cu = "" ;
                AppState . ty = "" ;
            }
            else
            {
                // The same emulator-index rules as the big-image branch, kept in the same order:
                // ac first, then u for [EMU]/[DAPHNE], then u for w == 90002.
                if ( GameList . i [ AppState . oq ] . ac > 0 & GameList . i [ AppState . oq ] . ac <= StringUtil . bl ( EmulatorRegistry . bf ) )
                    EmulatorRegistry . bl = GameList . i [ AppState . oq ] . ac ;
                else if ( StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) == 0 || StringCompare . a ( GameList . i [ AppState . oq ] . s , "[DAPHNE]" , false ) == 0 )
                {
                    if ( GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                        EmulatorRegistry . bl = GameList . i [ AppState . oq ] . u ;
                }
                else if ( GameList . i [ AppState . oq ] . w == 90002 & GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) && GameList . i [ AppState . oq ] . u > 0 & GameList . i [ AppState . oq ] . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                    EmulatorRegistry . bl = GameList . i [ AppState . oq ] . u ;
                // No load happens when the entry is already loaded (oq == mo), when the fade is
                // not far enough for this mode, when tm is clear on a plain call, or when drawing
                // is blocked.
                if ( AppState . oq == AppState . mo || ! ( LaunchFlags . aa > 0.988 - BackgroundImages . ct ) && ( ( AppState . te != 8 && ! ( AppState . te >= 3200 & AppState . te <= 3500 ) || ! ( LaunchFlags . aa + BackgroundImages . ct > 0.64 ) ) && ! ( AppState . tn & ! AppState . tm ) ) || ! AppState . tm && ! videoOnly && ! ( AppState . tn & ! AppState . tm ) && ! force || ! canDraw )
                {
                    // Worked example of the fade part: with ct = 0.1, aa must exceed 0.888 in most
                    // modes, while modes 8 and 3200..3500 also accept aa + ct above 0.64. tn
                    // without tm skips the fade part altogether.
                    loadMedia = false ;
                }
                else
                {
                    // rb restarts at 0 because a load begins. The wait branch at the bottom counts
                    // it up only while oq and mo differ.
                    AppState . rb = 0 ;
                    // kc(true) runs first, and only while LaunchFlags.d is clear.
                    if ( ! LaunchFlags . d )
                        kc ( true ) ;
                    // Launcher.a gets a fixed name string, the entry's e, d and o fields and
                    // CoreInfo.s, before any of the media fields are reset.
                    Launcher . a ( "MAME" , GameList . i [ AppState . oq ] . e , CoreInfo . s , GameList . i [ AppState . oq ] . d , GameList . i [ AppState . oq ] . o ) ;
                    if ( PathConstants . h )
                        AppState . gc = PathConstants . bzw . ab . Y ;
                    // cu, cx and db start empty for the new entry. mj = 1 lets the paint step
                    // stamp ao or ay and set at, even when dz is clear and el exists.
                    BackgroundImages . cu = "" ;
                    BackgroundImages . cx = "" ;
                    BackgroundImages . db = 0 ;
                    AppState . mj = 1 ;
                    BackgroundImages . df = false ;
                    // mo records the loaded entry. Later calls for the same entry take the else
                    // branch at the bottom and only count up rb.
                    AppState . mo = AppState . oq ;
                    // bx, bso, kk and cc start false. The cached-path branch below sets bx, kk or
                    // cc again from the path itself.
                    BackgroundImages . bx = false ;
                    BackgroundImages . bso = false ;
                    AppState . kk = false ;
                    BackgroundImages . cc = false ;
                    // In modes 7, 29, 60 and 1001..1004, an entry whose name matches GameList.q
                    // takes its title from q.
                    if ( ( AppState . te == 7 || AppState . te == 29 || AppState . te == 60 || AppState . te == 1001 || AppState . te == 1003 || AppState . te == 1004 || AppState . te == 1002 ) && ( StringCompare . a ( GameList . i [ AppState . oq ] . d , GameList . q . d , false ) == 0 || StringCompare . a ( GameList . i [ AppState . oq ] . d , GameList . q . o , false ) == 0 ) )
                        AppState . ip . b = GameList . q . e ;
                    else
                        AppState . ip . b = GameList . i [ AppState . oq ] . e ;
                }
            }
            if ( loadMedia )
            {
                // -1 means no emulator. It stays -1 unless the entry's u is in range, or one of
                // modes 1001, 1003 and 1004 falls back to bl.
                int emulatorIndex = - 1 ;
                // entry, mode and emulatorIndex feed only the music lookup. The art lookup further
                // down reads GameList.i[oq] directly.
                GameList . GameEntry entry = GameList . i [ AppState . oq ] ;
                int mode = AppState . te ;
                // In modes 1001/1003/1004, the entry's file name is taken from list row 1 when row
                // 1 has the default title.
                if ( StringCompare . a ( GameList . i [ 1 ] . e , Resources . DefaultStrings . hf , false ) == 0 & ( mode == 1003 | mode == 1004 | mode == 1001 ) )
                    entry . d = GameList . i [ 1 ] . d ;
                // Unlike the emulator-index step above, ac is not considered here. Entries with
                // either bracket tag take u when it lies in 1..bl(bf), and other entries take u
                // only when w is 90002.
                if ( StringCompare . a ( entry . s , "[EMU]" , false ) == 0 | StringCompare . a ( entry . s , "[DAPHNE]" , false ) == 0 )
                {
                    if ( entry . u > 0 & entry . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                        emulatorIndex = entry . u ;
                }
                else if ( entry . w == 90002 & entry . u > 0 & entry . u <= StringUtil . bl ( EmulatorRegistry . bf ) && entry . u > 0 & entry . u <= StringUtil . bl ( EmulatorRegistry . bf ) )
                    emulatorIndex = entry . u ;
                // In those modes, an entry with no emulator of its own falls back to the current
                // emulator bl.
                if ( emulatorIndex < 0 & ( mode == 1003 | mode == 1004 | mode == 1001 ) )
                    emulatorIndex = EmulatorRegistry . bl ;
                // Modes 8 and 3200..3500 never look up music.
                if ( ( AppState . te >= 3200 && AppState . te <= 3500 ) | mode == 8 )
                    emulatorIndex = - 1 ;
                // A theme left by an earlier entry (azh set) gives mv back the value kept in azi,
                // before this entry's music is decided.
                if ( azh )
                    AppState . mv = azi ;
                // musicPath stays empty when emulatorIndex is not positive or the emulator's cm
                // folder is empty. In that case any theme still marked by azh is closed below.
                string musicPath = "" ;
                // Music lookup order: <dir>\<name>.mp3, then .ogg, then, when ge is set, the two
                // paths built by FileUtil.an.
                if ( emulatorIndex > 0 && StringCompare . a ( EmulatorRegistry . bf [ emulatorIndex ] . cm , "" , false ) != 0 )
                {
                    // For example, with d = "game1" the first candidate is cm + "\game1.mp3", then
                    // cm + "\game1.ogg". The two ge paths are tried only when both are missing.
                    if ( FileUtil . ap ( string . Concat ( EmulatorRegistry . bf [ emulatorIndex ] . cm , "\\" , entry . d , ".mp3" ) ) )
                        musicPath = string . Concat ( EmulatorRegistry . bf [ emulatorIndex ] . cm , "\\" , entry . d , ".mp3" ) ;
                    else if ( FileUtil . ap ( string . Concat ( EmulatorRegistry . bf [ emulatorIndex ] . cm , "\\" , entry . d , ".ogg" ) ) )
                        musicPath = string . Concat ( EmulatorRegistry . bf [ emulatorIndex ] . cm , "\\" , entry . d , ".ogg" ) ;
                    else if ( AppState . ge )
                    {
                        if ( FileUtil . ap ( FileUtil . an ( EmulatorRegistry . bf [ emulatorIndex ] . cm , entry . d , ".mp3" ) ) )
                            musicPath = FileUtil . an ( EmulatorRegistry . bf [ emulatorIndex ] . cm , entry . d , ".mp3" ) ;
                        else if ( FileUtil . ap ( FileUtil . an ( EmulatorRegistry . bf [ emulatorIndex ] . cm , entry . d , ".ogg" ) ) )
                            musicPath = FileUtil . an ( EmulatorRegistry . bf [ emulatorIndex ] . cm , entry . d , ".ogg" ) ;
                    }
                }
                // The block runs when a track was found or a theme is still marked by azh. With no
                // new track but azh set, mv is restored, azh is cleared and dq is closed, so
                // moving to an entry without music stops the theme.
                if ( StringCompare . a ( musicPath , "" , false ) != 0 | azh )
                {
                    if ( azh )
                        AppState . mv = azi ;
                    azh = false ;
                    if ( StringCompare . a ( musicPath , "" , false ) != 0 )
                    {
                        // If the same track is requested but its channel is closed or no longer
                        // reports as playing, azj is cleared so the track is opened again.
                        if ( StringCompare . a ( azj , musicPath , false ) == 0 )
                        {
                            if ( AppState . dq == 0 )
                                azj = "" ;
                            else if ( AudioHelper . hj ( AppState . dq ) == 0 )
                                azj = "" ;
                        }
                        if ( StringCompare . a ( azj , musicPath , false ) != 0 )
                        {
                            // The old channel is closed before the new one opens, so only one
                            // theme plays at a time.
                            AudioHelper . bb ( ref AppState . dq ) ;
                            // gh opens musicPath on device a in mode h, and the result becomes dq.
                            // ho then gets dq and Convert.ToInt32(true), which is 1.
                            AppState . dq = AudioHelper . gh ( AudioHelper . AudioDevice . a , ref musicPath , 0L , 0L , AudioHelper . AudioOpenMode . h ) ;
                            AudioHelper . ho ( AppState . dq , Convert . ToInt32 ( true ) ) ;
                            // The mv setting is kept in azi and turned off while a theme plays. It
                            // comes back (at 323 and 343) on the next entry.
                            azh = true ;
                            // azi is taken from mv after mv has already been given back above. So
                            // it holds the restored value, not the false that an earlier theme
                            // left in mv.
                            azi = AppState . mv ;
                            AppState . mv = false ;
                            // azj records the open track. This is what lets a later call for the
                            // same path skip reopening it.
                            azj = musicPath ;
                        }
                        // azh is set even when the same track keeps playing, so the next entry
                        // without music still reaches the close step.
                        azh = true ;
                    }
                    else
                        AudioHelper . bb ( ref AppState . dq ) ;
                }
                // A lookup is needed when the entry has no cached art path (aa is empty) or is a
                // network picture.
                bool needsLookup = StringCompare . a ( GameList . i [ AppState . oq ] . p , "upnppicture" , false ) == 0 | StringCompare . a ( GameList . i [ AppState . oq ] . aa , "" , false ) == 0 ;
                // Some modes (410, 1005, 40 with pd and pa == 3, or 2013) always look up, even for
                // entries marked "NONE".
                bool forceLookup = StringCompare . a ( GameList . i [ AppState . oq ] . aa , "NONE" , false ) == 0 && Capabilities . f && AppState . pd && AppState . pa == 3 && GameList . t [ AppState . te ] . k || AppState . te == 410 && AppState . pd && AppState . pa == 3 || AppState . te == 1005 && AppState . pd && AppState . pa == 3 || AppState . te == 40 && AppState . pd && AppState . pa == 3 || AppState . te == 2013 ;
                PageImage noImage ;
                if ( needsLookup | forceLookup )
                {
                    // bvq is emptied before the lookup. After layout it is copied into ayo, so ayo
                    // holds whatever this lookup left in bvq.
                    EmulatorRegistry . bvq = "" ;
                    // bwk is held only for the duration of the FileUtil.b call.
                    FileUtil . bwk = true ;
                    try
                    {
                        // FileUtil.b gets the entry, the four call flags and artFlag by ref, plus
                        // te. Its return value is dropped and any exception is swallowed, so the
                        // steps below work with whatever cu holds afterwards.
                        FileUtil . b ( GameList . i [ AppState . oq ] , ref force , ref preview , ref keepPreview , ref videoOnly , ref artFlag , false , false , AppState . te , false , false , false , false , false ) ;
                    }
                    catch ( Exception )
                    {
                    }
                    // bwk is cleared outside the try, so it is reset even when the lookup throws.
                    FileUtil . bwk = false ;
                    try
                    {
                        // noImage is handed to VideoLibrary.a as null by ref, with 100, 100 and
                        // byte 100; any exception from that call is ignored. The cached-path
                        // branch makes the same call.
                        noImage = null ;
                        VideoLibrary . a ( ref noImage , 100 , 100 , ( byte ) 100 , false , true ) ;
                    }
                    catch ( Exception )
                    {
                    }
                    // cv starts false for each lookup. Only the built-in folder test and a
                    // fallback logo set it.
                    BackgroundImages . cv = false ;
                    // cv marks art found at the start of the built-in "MEDIA\gameex arcade"
                    // folder. Such paths are not cached in the entry.
                    if ( StringUtil . af ( StringUtil . aj ( BackgroundImages . cu ) , StringUtil . aj ( string . Concat ( AppState . car , "\\MEDIA\\gameex arcade" ) ) ) == 1 )
                        BackgroundImages . cv = true ;
                    // Logo fallback order: theme LOGOS folder, then the "Default - Default" theme;
                    // .png before .jpg.
                    if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 & ( AppState . te != 670 | StringCompare . a ( GameList . i [ AppState . oq ] . l , "" , false ) == 0 ) )
                    {
                        // Mode 670 reaches this point only for entries whose l is empty. Every
                        // other mode reaches it whenever cu is still empty.
                        if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 )
                        {
                            string logoName = "" ;
                            switch ( AppState . te )
                            {
                                case 130:
                                case 131:
                                case 132:
                                case 133:
                                case 134:
                                    logoName = "radio" ;
                                    break;
                                case 500:
                                case 501:
                                    logoName = "news" ;
                                    break;
                                case 503:
                                case 504:
                                    logoName = "youtube" ;
                                    break;
                                case 2011:
                                case 2012:
                                case 2013:
                                case 2014:
                                    logoName = "search" ;
                                    break;
                                case 2020:
                                    logoName = "ebook" ;
                                    break;
                                default:
                                    if ( GameList . t [ AppState . te ] . k )
                                        logoName = "jukebox" ;
                                    break;
                            }
                            // An empty name, as for a mode with no matching case and t[te].k
                            // clear, skips the file checks and leaves cu empty for the list-logo
                            // steps.
                            if ( StringCompare . a ( logoName , "" , false ) != 0 )
                            {
                                // For example, logoName "radio" tries car + PathConstants.c +
                                // "LOGOS\radio.png", then .jpg, then the Default - Default theme's
                                // LOGOS\radio.png and .jpg. The first one that FileUtil.ap accepts
                                // becomes cu.
                                if ( FileUtil . ap ( AppState . car + PathConstants . c + "LOGOS\\" + logoName + ".png" ) )
                                    BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + logoName + ".png" ;
                                else if ( FileUtil . ap ( AppState . car + PathConstants . c + "LOGOS\\" + logoName + ".jpg" ) )
                                    BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + logoName + ".jpg" ;
                                else if ( FileUtil . ap ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + logoName + ".png" ) )
                                    BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + logoName + ".png" ;
                                else if ( FileUtil . ap ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + logoName + ".jpg" ) )
                                    BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + logoName + ".jpg" ;
                            }
                        }
                        // List logos apply when none of t[te].j, i, h, a, k, b and g is set and d
                        // holds no "||". They also apply, regardless of those flags, when p is one
                        // of the two last-game markers or s matches the third tag tested.
                        if ( ! GameList . t [ AppState . te ] . j && ! GameList . t [ AppState . te ] . i && ! GameList . t [ AppState . te ] . h && ! GameList . t [ AppState . te ] . a && ! GameList . t [ AppState . te ] . k && ! GameList . t [ AppState . te ] . b && ! GameList . t [ AppState . te ] . g && ! StringUtil . bz ( GameList . i [ AppState . oq ] . d , "||" ) || ( StringCompare . a ( GameList . i [ AppState . oq ] . p , "-|-LASTGAME-|-" , false ) == 0 || StringCompare . a ( GameList . i [ AppState . oq ] . p , "-|-Last-|-" , false ) == 0 || StringCompare . a ( GameList . i [ AppState . oq ] . s , "[MAME]" , false ) == 0 ) )
                        {
                            if ( StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) != 0 )
                            {
                                // With an empty pc, only the theme's .png and .jpg of the fixed
                                // name below are tried. There is no Default - Default fallback for
                                // this name.
                                if ( StringCompare . a ( AppState . pc , "" , false ) == 0 & StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 )
                                {
                                    if ( FileUtil . ap ( AppState . car + PathConstants . c + "LOGOS\\MAMEALL.png" ) )
                                        BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\MAMEALL.png" ;
                                    else if ( FileUtil . ap ( AppState . car + PathConstants . c + "LOGOS\\MAMEALL.jpg" ) )
                                        BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\MAMEALL.jpg" ;
                                }
                                if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 & StringCompare . a ( AppState . pc , "" , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) != 0 )
                                {
                                    string listLogo = StringUtil . aj ( AppState . pc ) ;
                                    // List names "multi" and "4player" share the mamemulti logo,
                                    // and "gun" uses lightgun.
                                    if ( StringCompare . a ( listLogo , "multi" , false ) == 0 || StringCompare . a ( listLogo , "4player" , false ) == 0 )
                                        listLogo = "mamemulti" ;
                                    else if ( StringCompare . a ( listLogo , "gun" , false ) == 0 )
                                        listLogo = "lightgun" ;
                                    // A pc that contains "CUSTOMMAMELIST=" followed by default
                                    // string ey or fa switches to the live logo, overriding the
                                    // renames just made.
                                    if ( StringUtil . af ( AppState . pc , "CUSTOMMAMELIST=" + Resources . DefaultStrings . ey ) > 0 | StringUtil . af ( AppState . pc , "CUSTOMMAMELIST=" + Resources . DefaultStrings . fa ) > 0 )
                                        listLogo = "live" ;
                                    // Uses the same four-place order as the mode logos, but checks
                                    // files with FileHelper.dhm instead of FileUtil.ap.
                                    if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".png" ) )
                                        BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".png" ;
                                    else if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".jpg" ) )
                                        BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".jpg" ;
                                    else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".png" ) )
                                        BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".png" ;
                                    else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".jpg" ) )
                                        BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".jpg" ;
                                    else if ( AppState . te == 0 || AppState . te == 2 || AppState . te == 4 || AppState . te == 6 )
                                    {
                                        // When no list logo exists, modes 0, 2, 4 and 6 retry the
                                        // same four places with a fixed fallback name. Other modes
                                        // leave cu empty for the system-logo step.
                                        listLogo = "mame" ;
                                        if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".png" ) )
                                            BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".png" ;
                                        else if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".jpg" ) )
                                            BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + listLogo + ".jpg" ;
                                        else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".png" ) )
                                            BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".png" ;
                                        else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".jpg" ) )
                                            BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + listLogo + ".jpg" ;
                                    }
                                }
                            }
                        }
                        bool systemLogoWanted ;
                        // systemLogoWanted is true only while cu is still empty and either at
                        // least one of t[te].a, h and i is set or the entry carries one of the two
                        // bracket tags.
                        if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 )
                        {
                            if ( ! GameList . t [ AppState . te ] . a && ! GameList . t [ AppState . te ] . h && ! GameList . t [ AppState . te ] . i && StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) != 0 )
                                systemLogoWanted = StringCompare . a ( GameList . i [ AppState . oq ] . s , "[DAPHNE]" , false ) == 0 ;
                            else
                                systemLogoWanted = true ;
                        }
                        else
                            systemLogoWanted = false ;
                        // Emulator and Daphne entries fall back to their system logo. [MAME]
                        // entries never do.
                        if ( systemLogoWanted & StringCompare . a ( GameList . i [ AppState . oq ] . s , "[MAME]" , false ) != 0 )
                        {
                            string systemLogo = "" ;
                            // t[te].i or the second bracket tag gives a fixed name. An [EMU] entry
                            // uses the an field of emulator u, and anything else uses the an field
                            // of the current emulator bl.
                            if ( GameList . t [ AppState . te ] . i || StringCompare . a ( GameList . i [ AppState . oq ] . s , "[DAPHNE]" , false ) == 0 )
                                systemLogo = "daphne" ;
                            else if ( StringCompare . a ( GameList . i [ AppState . oq ] . s , "[EMU]" , false ) == 0 )
                                systemLogo = EmulatorRegistry . bf [ GameList . i [ AppState . oq ] . u ] . an ;
                            else
                                systemLogo = EmulatorRegistry . bf [ EmulatorRegistry . bl ] . an ;
                            // Same four-place search as the other logos: theme .png, theme .jpg,
                            // then the Default - Default .png and .jpg.
                            if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + systemLogo + ".png" ) )
                                BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + systemLogo + ".png" ;
                            else if ( FileHelper . dhm ( AppState . car + PathConstants . c + "LOGOS\\" + systemLogo + ".jpg" ) )
                                BackgroundImages . cu = AppState . car + PathConstants . c + "LOGOS\\" + systemLogo + ".jpg" ;
                            else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + systemLogo + ".png" ) )
                                BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + systemLogo + ".png" ;
                            else if ( FileHelper . dhm ( AppState . car + "\\themes\\Default - Default\\LOGOS\\" + systemLogo + ".jpg" ) )
                                BackgroundImages . cu = AppState . car + "\\themes\\Default - Default\\LOGOS\\" + systemLogo + ".jpg" ;
                        }
                        // A logo found by fallback counts as generic art (cv) and is not cached in
                        // the entry.
                        if ( StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 )
                            BackgroundImages . cv = true ;
                    }
                    // Only paths that do not start with "http" are passed through aj or ak. "NONE"
                    // and the database-snap marker use ak.
                    if ( StringUtil . af ( BackgroundImages . cu , "http" ) != 1 )
                    {
                        if ( StringCompare . a ( BackgroundImages . cu , "NONE" , false ) != 0 & StringCompare . a ( StringUtil . aj ( BackgroundImages . cu ) , "c:\\databasesnap" , false ) != 0 )
                            BackgroundImages . cu = StringUtil . aj ( BackgroundImages . cu ) ;
                        else
                            BackgroundImages . cu = StringUtil . ak ( BackgroundImages . cu ) ;
                    }
                    // The found path is cached in aa, so the next visit goes straight to the else
                    // branch. Previews never write the cache.
                    if ( StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 & ! BackgroundImages . cv & ! ( keepPreview | artFlag | preview ) )
                        GameList . i [ AppState . oq ] . aa = BackgroundImages . cu ;
                    // With ArtworkSlots.j, the slots get a path from their own FileUtil.b lookups,
                    // with k as the last resort. Without it, every slot gets cu.
                    if ( ArtworkSlots . j )
                    {
                        string artPath = "" ;
                        try
                        {
                            GameList . GameEntry current = GameList . i [ AppState . oq ] ;
                            bool optionA = false , optionB = true , optionC = true , optionD = true , optionE = true ;
                            // Fresh local flags (false, then four times true) are passed by ref,
                            // so this lookup cannot change the caller's force, preview,
                            // keepPreview, videoOnly or artFlag. Only the returned path is used.
                            artPath = FileUtil . b ( current , ref optionA , ref optionB , ref optionC , ref optionD , ref optionE , true , true , AppState . te , false , false , false , true , false ) ;
                        }
                        catch ( Exception )
                        {
                        }
                        if ( StringCompare . a ( artPath , "" , false ) != 0 )
                        {
                            // bl returns the last index, so the loop runs over every slot, 0..last
                            // inclusive. Each artwork slot gets the same path.
                            int last = StringUtil . bl ( ArtworkSlots . i ) ;
                            // ha is a shared AppState field used as the counter, so after the loop
                            // it holds last + 1.
                            AppState . ha = 0 ;
                            while ( AppState . ha <= last )
                            {
                                ArtworkSlots . i [ AppState . ha ] . g = artPath ;
                                AppState . ha = AppState . ha + 1 ;
                            }
                        }
                        else
                        {
                            // The second lookup variant runs only when byr is set. If both come
                            // back empty, slot default k is used.
                            if ( ArtworkSlots . byr )
                            {
                                try
                                {
                                    GameList . GameEntry current = GameList . i [ AppState . oq ] ;
                                    bool optionA = false , optionB = true , optionC = true , optionD = true , optionE = true ;
                                    // This variant passes the same entry and local flags with a
                                    // different set of trailing booleans. As with the first, an
                                    // exception leaves artPath as it was.
                                    artPath = FileUtil . b ( current , ref optionA , ref optionB , ref optionC , ref optionD , ref optionE , true , true , AppState . te , false , true , false , false , false ) ;
                                }
                                catch ( Exception )
                                {
                                }
                            }
                            if ( StringCompare . a ( artPath , "" , false ) != 0 )
                            {
                                int last = StringUtil . bl ( ArtworkSlots . i ) ;
                                AppState . ha = 0 ;
                                while ( AppState . ha <= last )
                                {
                                    ArtworkSlots . i [ AppState . ha ] . g = artPath ;
                                    AppState . ha = AppState . ha + 1 ;
                                }
                            }
                            else
                            {
                                int last = StringUtil . bl ( ArtworkSlots . i ) ;
                                AppState . ha = 0 ;
                                while ( AppState . ha <= last )
                                {
                                    // ArtworkSlots.k is written to every slot when neither lookup
                                    // returns a path.
                                    ArtworkSlots . i [ AppState . ha ] . g = ArtworkSlots . k ;
                                    AppState . ha = AppState . ha + 1 ;
                                }
                            }
                        }
                        // r takes cu under j, whatever the slots received.
                        ArtworkSlots . r = BackgroundImages . cu ;
                    }
                    else
                    {
                        // Every slot shows cu, which at this point may be empty or "NONE".
                        int last = StringUtil . bl ( ArtworkSlots . i ) ;
                        AppState . ha = 0 ;
                        while ( AppState . ha <= last )
                        {
                            ArtworkSlots . i [ AppState . ha ] . g = BackgroundImages . cu ;
                            AppState . ha = AppState . ha + 1 ;
                        }
                    }
                }
                else
                {
                    // cv is cleared because a generic (cv) path is never written to aa, so a
                    // cached path is always specific to the entry.
                    BackgroundImages . cv = false ;
                    // Cached path: no lookup, just a check on whether it is video.
                    BackgroundImages . cu = GameList . i [ AppState . oq ] . aa ;
                    try
                    {
                        noImage = null ;
                        VideoLibrary . a ( ref noImage , 100 , 100 , ( byte ) 100 , false , true ) ;
                    }
                    catch ( Exception )
                    {
                    }
                    // A path that FileUtil.az accepts sets bx with no extension check. Any other
                    // path is judged by its last four characters.
                    if ( FileUtil . az ( BackgroundImages . cu ) )
                    {
                        BackgroundImages . bx = true ;
                    }
                    else
                    {
                        // The last four characters are checked, so "mpeg" is matched without a
                        // dot.
                        string extension = StringUtil . au ( StringUtil . aj ( BackgroundImages . cu ) , 4 ) ;
                        // For example, "clip.avi" ends in ".avi" and "clip.mpeg" ends in "mpeg",
                        // and both set bx.
                        if ( StringCompare . a ( extension , ".avi" , false ) != 0 && StringCompare . a ( extension , ".mpg" , false ) != 0 && StringCompare . a ( extension , "mpeg" , false ) != 0 )
                        {
                            // .mng counts as video and also sets kk. A path ending in ".x" sets cc
                            // instead.
                            if ( StringCompare . a ( extension , ".mng" , false ) == 0 )
                            {
                                BackgroundImages . bx = true ;
                                AppState . kk = true ;
                            }
                            else if ( StringCompare . a ( StringUtil . au ( StringUtil . aj ( BackgroundImages . cu ) , 2 ) , ".x" , false ) == 0 )
                                BackgroundImages . cc = true ;
                        }
                        else
                            BackgroundImages . bx = true ;
                    }
                }
                // A preview exposes the path in ty, restores the live path unless keepPreview, and
                // draws nothing.
                if ( preview )
                {
                    // ArtworkSlots.t is raised on every preview that gets this far, even when the
                    // path found is empty.
                    ArtworkSlots . t = true ;
                    AppState . ty = BackgroundImages . cu ;
                    if ( ! keepPreview )
                        BackgroundImages . cu = savedArt ;
                    return ;
                }
                // With no art, video playback stops and every front/back flag is cleared.
                if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 || StringCompare . a ( BackgroundImages . cu , "NONE" , false ) == 0 )
                {
                    try
                    {
                        // The result of VideoLibrary.c() goes through StringUtil.f. When that
                        // holds, d, g and f run in that order, and any exception is ignored.
                        if ( StringUtil . f ( VideoLibrary . c ( ) ) )
                        {
                            VideoLibrary . d ( ) ;
                            VideoLibrary . g ( ) ;
                            VideoLibrary . f ( ) ;
                        }
                    }
                    catch ( Exception )
                    {
                    }
                    BackgroundImages . ar = false ;
                    BackgroundImages . @as = false ;
                    BackgroundImages . bn = false ;
                    BackgroundImages . bo = false ;
                    BackgroundImages . bp = false ;
                    BackgroundImages . bq = false ;
                    BackgroundImages . br = false ;
                    BackgroundImages . bs = false ;
                    BackgroundImages . bsp = false ;
                    BackgroundImages . bu = false ;
                    BackgroundImages . bv = false ;
                    BackgroundImages . bw = false ;
                    AppState . kl = false ;
                    AppState . km = false ;
                    // The entry is marked "NONE", so needsLookup stays false on later visits.
                    if ( StringCompare . a ( GameList . i [ AppState . oq ] . aa , "NONE" , false ) != 0 )
                        GameList . i [ AppState . oq ] . aa = "NONE" ;
                    // cu is emptied, so "NONE" never reaches the loader or the paint steps.
                    BackgroundImages . cu = "" ;
                    return ;
                }
                // New art is loaded on the background thread ad, and this call returns without
                // painting. The same check lets a later call paint once dn matches cu.
                if ( StringCompare . a ( AppState . dn , BackgroundImages . cu , false ) != 0 )
                {
                    // Before a new loader starts, a sound on NavigationHistory.h for which hi
                    // returns nonzero is closed with bb.
                    if ( AudioHelper . hi ( NavigationHistory . h ) != 0 )
                        AudioHelper . bb ( ref NavigationHistory . h ) ;
                    // Only one loader runs at a time, and starts are at least 25 ticks apart. pa
                    // == 2 blocks loading.
                    if ( AppState . bs != null && AppState . bs . IsAlive | cm ( ) - AppState . bz < 25 )
                        return ;
                    if ( AppState . pa == 2 )
                        return ;
                    // ba is cleared both before the thread is created and just before Start. Only
                    // the aj step below sets it true.
                    AppState . ba = false ;
                    AppState . bs = new Thread ( new ThreadStart ( ad ) ) ;
                    // IsBackground means this thread does not keep the process alive when it
                    // exits.
                    AppState . bs . IsBackground = true ;
                    // The database-snap marker sets the entry's t field and leaves dn unchanged.
                    if ( StringCompare . a ( BackgroundImages . cu , "C:\\DATABASESNAP" , false ) == 0 )
                        GameList . i [ AppState . oq ] . t = "SET" ;
                    else
                        AppState . dn = BackgroundImages . cu ;
                    // q and dn are set before Start, so both are already assigned when the loader
                    // thread begins.
                    AppState . q = GameList . i [ AppState . oq ] ;
                    AppState . ba = false ;
                    AppState . bs . Start ( ) ;
                    if ( cm ( ) - AppState . bz < 25 )
                    {
                        // Waits for at most 26 vq(1) calls for the thread to start, only when
                        // loads come in quick succession.
                        int tries = 0 ;
                        while ( ! AppState . bs . IsAlive )
                        {
                            vq ( 1 ) ;
                            tries = tries + 1 ;
                            if ( tries > 25 )
                                break;
                        }
                    }
                    // bz and azg are stamped after the start. The throttle at the top measures
                    // from them.
                    AppState . bz = cm ( ) ;
                    // axj is raised after every loader start. Nothing else in this method reads
                    // it.
                    axj = true ;
                    azg = cm ( ) ;
                    return ;
                }
                // aj runs once per change of mode or art path.
                if ( ayj != AppState . te || StringCompare . a ( ayl , BackgroundImages . cu , false ) != 0 )
                {
                    // ayj and ayl are stored before aj runs. So a throw inside aj, which the catch
                    // swallows, does not make the next call run aj again for the same mode and
                    // path.
                    ayj = AppState . te ;
                    ayl = BackgroundImages . cu ;
                    AppState . ba = true ;
                    try
                    {
                        aj ( false ) ;
                    }
                    catch ( Exception )
                    {
                    }
                }
                else if ( StringCompare . a ( ayk , string . Concat ( AppState . oq . ToString ( ) , AppState . te . ToString ( ) , BackgroundImages . cx , BackgroundImages . cu ) , false ) != 0 && ( StringCompare . a ( BackgroundImages . cx , "" , false ) == 0 & StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 & StringCompare . a ( BackgroundImages . cu , "NONE" , false ) != 0 ) )
                {
                    // This second trigger runs aj once per key built from oq, te, cx and cu, and
                    // only while cx is empty and cu is a real path. For example, oq 12, te 4, an
                    // empty cx and cu "a.png" give the key "124a.png".
                    AppState . ba = true ;
                    try
                    {
                        aj ( false ) ;
                    }
                    catch ( Exception )
                    {
                    }
                    // The key is stored whether aj returned or threw, so each key triggers aj at
                    // most once.
                    ayk = string . Concat ( AppState . oq . ToString ( ) , AppState . te . ToString ( ) , BackgroundImages . cx , BackgroundImages . cu ) ;
                }
            }
            else
            {
                // rb counts the calls spent waiting on a new entry and stops at 51.
                if ( AppState . oq != AppState . mo )
                    ++ AppState . rb ;
                // For example, rb 50 becomes 51 on the next wait and stays there on every later
                // one.
                if ( AppState . rb > 50 )
                    AppState . rb = 51 ;
            }
            // With no art, dn is emptied, so the next path found differs from it and starts a
            // loader. A sound on NavigationHistory.h that hi reports as nonzero is also closed.
            if ( StringCompare . a ( BackgroundImages . cu , "" , false ) == 0 )
            {
                AppState . dn = "" ;
                if ( AudioHelper . hi ( NavigationHistory . h ) != 0 )
                    AudioHelper . bb ( ref NavigationHistory . h ) ;
            }
            // This repeat adds the u term before ai, the reverse of the order in the layout block;
            // the sum is the same.
            if ( AppState . ea )
            {
                if ( AppState . mp )
                {
                    topOffset = 20 ;
                    if ( AppState . nb )
                        topOffset = topOffset + Convert . ToInt32 ( avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                }
                else
                    topOffset = Convert . ToInt32 ( AssetCache . bm . x ( ) + avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                if ( ! AppState . bd )
                    topOffset = topOffset + Convert . ToInt32 ( LaunchFlags . u [ StringUtil . s ( "W" ) ] . Height * 2.001 ) ;
                topOffset = topOffset + AppState . ai ;
            }
            // Everything below this point paints, and it runs only when cu is not empty.
            if ( StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 )
            {
                if ( AppState . ea )
                {
                    if ( AppState . mp )
                    {
                        topOffset = 20 ;
                        if ( AppState . nb )
                            topOffset = topOffset + Convert . ToInt32 ( avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    }
                    else
                        topOffset = Convert . ToInt32 ( AssetCache . bm . x ( ) + avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    if ( ! AppState . bd )
                        topOffset = topOffset + Convert . ToInt32 ( LaunchFlags . u [ StringUtil . s ( "W" ) ] . Height * 2.001 ) ;
                    topOffset = topOffset + AppState . ai ;
                }
                // ass gives the drawn position and, for still pictures, the size. The video and ly
                // draws use the width and height of asr. Both start at mh by mi, and asr sits at
                // 0, 0.
                ass . Width = AppState . mh ;
                ass . Height = AppState . mi ;
                asr . Width = AppState . mh ;
                asr . Height = AppState . mi ;
                asr . X = 0 ;
                asr . Y = 0 ;
                // Slideshow modes scale the picture by the fade factor aa. For example, 0.5 halves
                // a 640x480 image to 320x240.
                if ( AppState . te == 8 || AppState . te >= 3200 & AppState . te <= 3500 )
                {
                    // Only still pictures are scaled. This needs no ly, no video (bx), no u, a
                    // title other than default string io, and neither r nor p marked -|-Last-|-.
                    if ( ! AppState . ly && ! BackgroundImages . bx && StringCompare . a ( GameList . i [ AppState . oq ] . e , Resources . DefaultStrings . io , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . r , "-|-Last-|-" , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . p , "-|-Last-|-" , false ) != 0 && ! AppState . u )
                    {
                        ass . Width = Convert . ToInt32 ( ass . Width * LaunchFlags . aa ) ;
                        ass . Height = Convert . ToInt32 ( ass . Height * LaunchFlags . aa ) ;
                    }
                }
                // ku becomes the horizontal middle of ab whichever way the width compares. For
                // example, ab.X 100 with a width of 400 gives 300.
                if ( PathConstants . h )
                {
                    if ( PathConstants . bzw . ab . Width > imageSize )
                        AppState . ku = PathConstants . bzw . ab . X + Convert . ToInt32 ( PathConstants . bzw . ab . Width / 2.0 ) ;
                    else
                        AppState . ku = PathConstants . bzw . ab . X + Convert . ToInt32 ( PathConstants . bzw . ab . Width / 2.0 ) ;
                }
                // The picture is centered horizontally on ku.
                ass . X = Convert . ToInt32 ( AppState . ku - ass . Width / 2.0 ) ;
                // Under mp with dz set and no PathConstants.h, Y is rebuilt from 56: v adds 7, nb
                // adds 48 plus twice l, and dz takes 10 off. For example, nb set, v clear and l =
                // 20 give 56 + 48 + 40 - 10 = 134.
                if ( ! AppState . mp )
                {
                    ass . Y = AppState . gc ;
                }
                else
                {
                    ass . Y = AppState . gc ;
                    if ( AppState . dz && ! PathConstants . h )
                    {
                        ass . Y = 56 ;
                        if ( ControlSettings . v )
                            ass . Y = ass . Y + 7 ;
                        if ( AppState . nb )
                            ass . Y = ass . Y + 48 ;
                        if ( AppState . nb )
                            ass . Y = ass . Y + ControlSettings . l * 2 ;
                        if ( AppState . dz )
                            ass . Y = ass . Y - 10 ;
                    }
                }
                // With ea the top becomes the font-based offset, which replaces gc and the mp
                // value above.
                if ( AppState . ea )
                {
                    if ( AppState . mp )
                    {
                        topOffset = 20 ;
                        if ( AppState . nb )
                            topOffset = topOffset + Convert . ToInt32 ( avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    }
                    else
                        topOffset = Convert . ToInt32 ( AssetCache . bm . x ( ) + avc [ StringUtil . s ( "W" ) ] . Height * 1.00033 ) ;
                    if ( ! AppState . bd )
                        topOffset = topOffset + Convert . ToInt32 ( LaunchFlags . u [ StringUtil . s ( "W" ) ] . Height * 2.001 ) ;
                    topOffset = topOffset + AppState . ai ;
                    ass . Y = topOffset ;
                }
                // asz keeps ass as it stands before the full-screen step below can overwrite it.
                asz = ass ;
                // qc == 1 works on the ej set (ba, ax, az, bo, bq, ay, aq). Every other value
                // works on the eg set (av, aw, au, bn, bp, ao, ap).
                if ( AppState . qc == 1 )
                {
                    // These reduce to plain copies: ba = bu, ax = bo, and az = bq or ly.
                    BackgroundImages . ba = BackgroundImages . bu ? true : false ;
                    BackgroundImages . ax = BackgroundImages . bo ? true : false ;
                    BackgroundImages . az = ! BackgroundImages . bq ? ! AppState . ly ? false : true : true ;
                }
                else
                {
                    // In the same way, av = bsp, aw = bn, and au = bp or ly.
                    BackgroundImages . av = BackgroundImages . bsp ? true : false ;
                    BackgroundImages . aw = BackgroundImages . bn ? true : false ;
                    BackgroundImages . au = ! BackgroundImages . bp ? ! AppState . ly ? false : true : true ;
                }
                // t takes the width before the full-screen step, so it holds the width of the
                // centered picture.
                BackgroundImages . t = ass . Width ;
                bool composite = false ;
                // composite needs both the stretch flag and the second flag of the active set.
                if ( ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) && ( BackgroundImages . bs & AppState . qc == 1 | BackgroundImages . br & AppState . qc != 1 ) )
                    composite = true ;
                // ayo copies bvq from the lookup. ayn copies the composite decision as it stands
                // before the showcase can turn it on.
                ayo = EmulatorRegistry . bvq ;
                ayn = composite ;
                // A video whose art is unchanged may be turned into the showcase view. This needs
                // the snap and frame textures, and no composite in progress.
                if ( AssetCache . dy != null & AssetCache . ea != null & ! composite & StringCompare . a ( AppState . af , BackgroundImages . cu , false ) == 0 & ( BackgroundImages . bo & AppState . qc == 1 | BackgroundImages . bn & AppState . qc != 1 ) & ! ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) & StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 )
                {
                    // staticMode set means no showcase is built. The listed modes, 3200..3500, a
                    // blank row-1 file name and a clear LaunchFlags.ab all set it, and mode 2011
                    // is exempt from the last two.
                    bool staticMode = false ;
                    switch ( AppState . te )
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
                            staticMode = true ;
                            break;
                        default:
                            if ( AppState . te >= 3200 & AppState . te <= 3500 )
                                staticMode = true ;
                            break;
                    }
                    // A blank file name in list row 1, or ab being off, rules out the showcase
                    // view, except in mode 2011.
                    if ( StringCompare . a ( StringUtil . @as ( GameList . i [ 1 ] . d , " " , "" ) , "" , false ) == 0 & AppState . te != 2011 )
                        staticMode = true ;
                    if ( ! LaunchFlags . ab & AppState . te != 2011 )
                        staticMode = true ;
                    // The showcase starts only when the loader has ended and more than 40 ticks
                    // have passed since it started.
                    if ( ! staticMode && AppState . bs != null && ! AppState . bs . IsAlive && cm ( ) - AppState . bz > 40 )
                    {
                        // bp and br copy bn, and bq and bs copy bo, so the composite test is now
                        // true for whichever set has video.
                        BackgroundImages . bp = BackgroundImages . bn ;
                        BackgroundImages . br = BackgroundImages . bn ;
                        BackgroundImages . bq = BackgroundImages . bo ;
                        BackgroundImages . bs = BackgroundImages . bo ;
                        composite = true ;
                        // The new page is sized fd by fc, or fc by fd on rotated (fv) displays.
                        DisplayMode canvas = new DisplayMode ( ) ;
                        canvas . a ( AppState . fd ) ;
                        canvas . b ( AppState . fc ) ;
                        // aa is cleared so that the next visit to this entry runs the lookup again
                        // instead of using a cached path.
                        GameList . i [ AppState . oq ] . aa = "" ;
                        // qc chooses the slot. A value of 1 rebuilds ej and sets em on rotated
                        // displays; any other value rebuilds eg and sets en.
                        if ( AppState . qc == 1 )
                        {
                            if ( AppState . fv )
                            {
                                // Rotated displays (fv) swap the canvas width and height and set
                                // the matching rotation flag.
                                canvas . a ( AppState . fc ) ;
                                canvas . b ( AppState . fd ) ;
                                AssetCache . em = true ;
                            }
                            // The old page is released before a new one is created in the same
                            // slot.
                            AssetCache . a ( ref AssetCache . ej ) ;
                            // The new ej page is built from the canvas and CommandHub.c with two
                            // true flags. eg gets the same treatment in the other branch.
                            AssetCache . ej = new PageImage ( canvas , CommandHub . c , true , true ) ;
                        }
                        else
                        {
                            if ( AppState . fv )
                            {
                                canvas . a ( AppState . fc ) ;
                                canvas . b ( AppState . fd ) ;
                                AssetCache . en = true ;
                            }
                            AssetCache . a ( ref AssetCache . eg ) ;
                            AssetCache . eg = new PageImage ( canvas , CommandHub . c , true , true ) ;
                        }
                    }
                }
                else
                    AppState . af = BackgroundImages . cu ;
                // -20 never equals qc, so after a non-composite call or a change of art path, the
                // showcase layout block below runs again.
                if ( ! composite )
                    ayp = - 20 ;
                if ( StringCompare . a ( ayq , BackgroundImages . cu , false ) != 0 )
                {
                    ayp = - 20 ;
                    ayq = BackgroundImages . cu ;
                }
                if ( composite )
                {
                    GameList . i [ AppState . oq ] . aa = "" ;
                    // Composite drawing needs dy and eb with their cnj parts. Without them nothing
                    // is drawn, although aa has already been cleared.
                    if ( AssetCache . dy != null & AssetCache . eb != null && AssetCache . dy . cnj != null & AssetCache . eb . cnj != null )
                    {
                        // With VideoLibrary.c() at 1, CategoryState.n.h first gets dy by ref,
                        // before the video size is read.
                        if ( VideoLibrary . c ( ) == 1 )
                            CategoryState . n . h ( ref AssetCache . dy , false ) ;
                        VideoLibrary . adj videoSize = VideoLibrary . b ( ) ;
                        int videoWidth = videoSize . c ;
                        int videoHeight = videoSize . d ;
                        // A video of 5 pixels or less on either side skips the whole showcase
                        // draw.
                        if ( videoWidth > 5 & videoHeight > 5 )
                        {
                            // Layout and the entry animation are set up once per buffer. Each bd()
                            // test decides which of the offsets starts nonzero.
                            if ( ! aym || ayp != AppState . qc )
                            {
                                // The block clears ayr, marks setup as done with aym, ties ayp to
                                // the current qc, and restarts the animation at ays = 1.0 with
                                // every offset at 0.
                                ayr = false ;
                                aym = true ;
                                ayp = AppState . qc ;
                                ays = 1.0 ;
                                ayz = 0.0f ;
                                ayy = 0.0f ;
                                ayt = 0.0f ;
                                ayu = 0.0f ;
                                // Each StringUtil.bd() * 200 test picks one branch; for example,
                                // bd() = 0.6 gives 120 and passes the > 100 test. Here either ayt
                                // starts at fd or ayu starts at fc.
                                if ( StringUtil . bd ( ) * 200.0f > 100.0f )
                                    ayt = ayt + AppState . fd ;
                                else
                                    ayu = ayu + AppState . fc ;
                                // Above 40, a second value chooses between ayz = 360 and ayy =
                                // 1.0. At 40 or below, both stay 0.
                                if ( StringUtil . bd ( ) * 200.0f > 40.0f )
                                {
                                    if ( StringUtil . bd ( ) * 200.0f > 100.0f )
                                        ayz = 360f ;
                                    else
                                        ayy = 1.0f ;
                                }
                                ayw = 0.0f ;
                                ayv = 0.0f ;
                                ayx = 0.0f ;
                                // Above 95, ayv starts at fd when a further value passes 100 or
                                // ayt is already nonzero; otherwise ayw does. At 95 or below, ayx
                                // starts at fc.
                                if ( StringUtil . bd ( ) * 200.0f > 95.0f )
                                {
                                    if ( StringUtil . bd ( ) * 200.0f > 100.0f )
                                        ayv = ayv + AppState . fd ;
                                    else if ( ayt > 0.0f )
                                        ayv = ayv + AppState . fd ;
                                    else
                                        ayw = ayw + AppState . fd ;
                                }
                                else
                                    ayx = ayx + AppState . fc ;
                                // The snap starts at 55% of the screen width. For example, fd 1920
                                // and a 320-wide video give a scale of 3.3.
                                double snapScale = AppState . fd * 0.55 / videoWidth ;
                                double frameScale ;
                                // For example, fd 1920 and a 1000-wide ea image give 0.8448 in the
                                // first case and 0.7296 in the second.
                                if ( ( videoWidth > videoHeight | AppState . fc > AppState . fd ) & ( double ) AssetCache . ea . cnj . a ( ) / ( double ) AssetCache . ea . cnj . b ( ) > 1.4 )
                                    frameScale = AppState . fd * 0.44 / AssetCache . ea . cnj . a ( ) ;
                                else
                                    frameScale = AppState . fd * 0.38 / AssetCache . ea . cnj . a ( ) ;
                                // The logo is 22% of fd wide. For example, fd 1920 and a 400-wide
                                // eb image give a scale of 1.056 and an aze of 422.
                                double logoScale = AppState . fd * 0.22 / AssetCache . eb . cnj . a ( ) ;
                                aze = Convert . ToInt32 ( AssetCache . eb . cnj . a ( ) * logoScale ) ;
                                azf = Convert . ToInt32 ( AssetCache . eb . cnj . b ( ) * logoScale ) ;
                                // For example, a 240-high video at scale 3.3 gives an azb of 792.
                                azb = Convert . ToInt32 ( videoHeight * snapScale ) ;
                                azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                // After the initial sizing, the loops first cap the frame at a
                                // third of the screen height, then shrink both snap and frame
                                // until they fit in 73% of it.
                                if ( azb > AppState . fc * 0.85 )
                                {
                                    // A snap taller than 85% of fc first makes the frame 18%
                                    // larger. The loops below then bring both back down.
                                    frameScale = frameScale * 1.18 ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                // For example, fc 1080 caps the frame at 356 pixels high, and each
                                // pass divides its scale by 1.1.
                                while ( azd > AppState . fc * 0.33 )
                                {
                                    frameScale = frameScale / 1.1 ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                // Shrinking goes in 20% steps while snap plus frame exceed 1.7
                                // times fc, then in 10% steps above 1.5 times, then in 0.15% steps
                                // above 0.73 times. With fc 1080 the last target is 788.
                                while ( azb + azd > AppState . fc * 1.7 )
                                {
                                    snapScale = snapScale * 0.8 ;
                                    frameScale = frameScale * 0.8 ;
                                    azb = Convert . ToInt32 ( videoHeight * snapScale ) ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                while ( azb + azd > AppState . fc * 1.5 )
                                {
                                    snapScale = snapScale * 0.9 ;
                                    frameScale = frameScale * 0.9 ;
                                    azb = Convert . ToInt32 ( videoHeight * snapScale ) ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                while ( azb + azd > AppState . fc * 0.73 )
                                {
                                    snapScale = snapScale * 0.9985 ;
                                    frameScale = frameScale * 0.9985 ;
                                    azb = Convert . ToInt32 ( videoHeight * snapScale ) ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                // The frame then grows in 0.15% steps until the two together leave
                                // less than 24% of the height, or the frame reaches 60% of the
                                // width. For example, with fc 1080 growth stops once snap + frame
                                // reach 821.
                                while ( azd + azb + Convert . ToInt32 ( AppState . fc * 0.24 ) < AppState . fc & Convert . ToInt32 ( AssetCache . ea . cnj . a ( ) * frameScale ) < AppState . fd * 0.6 )
                                {
                                    frameScale = frameScale * 1.0015 ;
                                    azd = Convert . ToInt32 ( AssetCache . ea . cnj . b ( ) * frameScale ) ;
                                }
                                // Both widths come from the final scales, so each image keeps its
                                // aspect ratio.
                                aza = Convert . ToInt32 ( videoWidth * snapScale ) ;
                                azc = Convert . ToInt32 ( AssetCache . ea . cnj . a ( ) * frameScale ) ;
                            }
                            // Frame and snap are centered on fd / 2.7. For fd 1920 that is 711, so
                            // a 600-wide frame starts at 411.
                            float frameX = Convert . ToSingle ( AppState . fd / 2.7 - azc / 2.0 ) ;
                            float snapX = Convert . ToSingle ( AppState . fd / 2.7 - aza / 2.0 ) ;
                            // With fc 1080 the frame top is 108, the snap bottom 972 and the logo
                            // bottom 1058. For fd 1920 the logo sits 38 pixels from the left.
                            float frameY = Convert . ToSingle ( AppState . fc * 0.1 ) ;
                            float snapY = Convert . ToSingle ( AppState . fc * 0.9 ) - azb ;
                            float logoY = Convert . ToSingle ( AppState . fc * 0.98 ) - azf ;
                            float logoX = Convert . ToSingle ( AppState . fd * 0.02 ) ;
                            // The animation factor decays by 0.88 per call. From 1.0 it falls
                            // below 0.0011 after 54 calls, and then all offsets snap to 0.
                            if ( ays < 0.0011 )
                                ays = 0.0 ;
                            else
                                ays = ays * 0.88 ;
                            // This second test catches a product that has just dropped below
                            // 0.0011, so ays becomes 0 on that call and not one call later.
                            if ( ays < 0.0011 )
                                ays = 0.0 ;
                            // At 0, every offset is cleared at once, which ends the animation.
                            if ( ays == 0.0 )
                            {
                                ayu = 0.0f ;
                                ayt = 0.0f ;
                                ayv = 0.0f ;
                                ayx = 0.0f ;
                                ayz = 0.0f ;
                                ayy = 0.0f ;
                                ayw = 0.0f ;
                            }
                            else
                            {
                                // Each offset that started nonzero is reset to its full size times
                                // ays, so it shrinks with the factor; for example, ays 0.5 with fd
                                // 1920 puts ayt at 960. Offsets that started at 0 stay at 0.
                                if ( ayu > 0.0f )
                                    ayu = Convert . ToSingle ( AppState . fc * ays ) ;
                                if ( ayt > 0.0f )
                                    ayt = Convert . ToSingle ( AppState . fd * ays ) ;
                                if ( ayv > 0.0f )
                                    ayv = Convert . ToSingle ( AppState . fd * ays ) ;
                                if ( ayw > 0.0f )
                                    ayw = Convert . ToSingle ( AppState . fd * ays ) ;
                                if ( ayx > 0.0f )
                                    ayx = Convert . ToSingle ( AppState . fc * ays ) ;
                                if ( ayz > 0.0f )
                                    ayz = Convert . ToSingle ( 359.0 * ays ) ;
                                if ( ayy > 0.0f )
                                    ayy = Convert . ToSingle ( 1.0 * ays ) ;
                            }
                            // The snap sits inside a 1% border. For example, fd 1920 gives a
                            // 19-pixel border.
                            int border = Convert . ToInt32 ( AppState . fd * 0.01 ) ;
                            // Each source rectangle covers its texture in full, using the a() and
                            // b() sizes of its cnj.
                            Rectangle frameSource = new Rectangle ( 0 , 0 , AssetCache . ea . cnj . a ( ) , AssetCache . ea . cnj . b ( ) ) ;
                            Rectangle glowSource = new Rectangle ( 0 , 0 , AssetCache . ec . cnj . a ( ) , AssetCache . ec . cnj . b ( ) ) ;
                            Rectangle snapSource = new Rectangle ( 0 , 0 , AssetCache . dy . cnj . a ( ) , AssetCache . dy . cnj . b ( ) ) ;
                            Rectangle logoSource = new Rectangle ( 0 , 0 , AssetCache . eb . cnj . a ( ) , AssetCache . eb . cnj . b ( ) ) ;
                            // On screens taller than wide, the snap moves up to 60% of fc, or
                            // failing that to 65%, when that spot is above its current Y and
                            // clears the frame plus 15% of fc.
                            if ( AppState . fc > AppState . fd )
                            {
                                if ( AppState . fc * 0.6 < snapY & AppState . fc * 0.6 > azd + AppState . fc * 0.15 )
                                    snapY = Convert . ToSingle ( AppState . fc * 0.6 ) ;
                                else if ( AppState . fc * 0.65 < snapY & AppState . fc * 0.65 > azd + AppState . fc * 0.15 )
                                    snapY = Convert . ToSingle ( AppState . fc * 0.65 ) ;
                            }
                            // The render target is saved before the composite is drawn into the
                            // page surface, and restored after. Otherwise later frames would draw
                            // into the page.
                            SharpDX . Direct3D9 . Surface savedTarget = CommandHub . c . bt ( ) ;
                            if ( AppState . qc == 1 )
                                CommandHub . c . bu ( AssetCache . ej . aa ( ) ) ;
                            else
                                CommandHub . c . bu ( AssetCache . eg . aa ( ) ) ;
                            // dz is stretched over the whole fd by fc area at 238 first, so the
                            // frame, glow, snap and logo are drawn over it. ayr is set once this
                            // draw has been issued.
                            AssetCache . dz . m ( ( RectangleF ) new Rectangle ( 0 , 0 , AppState . fd , AppState . fc ) , new Rectangle ( 0 , 0 , AssetCache . dz . cnj . a ( ) , AssetCache . dz . cnj . b ( ) ) , 238 ) ;
                            ayr = true ;
                            // During the entry animation, the frame is drawn ayt to the left of
                            // and ayu above its resting place.
                            AssetCache . ea . m ( new RectangleF ( frameX - ayt , frameY - ayu , azc , azd ) , frameSource , 255 ) ;
                            // The glow ec takes the snap's full rectangle, and the snap takes its
                            // inset one. Both go through vv with 1 + ayy and are given ayz, so
                            // they move together.
                            AssetCache . ec . p ( vv ( new RectangleF ( snapX + ayv + Convert . ToSingle ( aza / 2.0 ) - ayw , snapY + ayx + Convert . ToSingle ( azb / 2.0 ) , aza , azb ) , 1f + ayy ) , glowSource , 255 , 255 , 255 , 255 , ayz , true ) ;
                            // With the shader path (CommandHub.h), the snap is drawn inside one
                            // effect pass. Begin, BeginPass, EndPass and End must stay paired.
                            if ( CommandHub . h )
                            {
                                AssetCache . dy . au ( ) ;
                                CommandHub . g . Begin ( ) ;
                                CommandHub . g . BeginPass ( 0 ) ;
                            }
                            AssetCache . dy . p ( vv ( new RectangleF ( snapX + border + ayv + Convert . ToSingle ( ( aza - border * 2 ) / 2.0 ) - ayw , snapY + border + ayx + Convert . ToSingle ( ( azb - border * 2 ) / 2.0 ) , aza - border * 2 , azb - border * 2 ) , 1f + ayy ) , snapSource , 255 , 255 , 255 , 255 , ayz , true ) ;
                            if ( CommandHub . h )
                            {
                                AssetCache . dy . av ( ) ;
                                CommandHub . g . EndPass ( ) ;
                                CommandHub . g . End ( ) ;
                            }
                            // The logo has no animation offsets and is drawn last, on top.
                            AssetCache . eb . m ( new RectangleF ( logoX , logoY , aze , azf ) , logoSource , 255 ) ;
                            CommandHub . c . bu ( savedTarget ) ;
                            // The saved render target is put back before an(0), so later drawing
                            // goes to it and not to the page.
                            CommandHub . c . an ( 0 ) ;
                        }
                    }
                }
                // Stretched or ly pictures fill the whole screen. Rotated composites use swapped
                // dimensions.
                if ( AppState . ly | ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) )
                {
                    // The stretch flag of the active set is forced on, so the reuse test at the
                    // top sees a stretched picture.
                    if ( AppState . qc == 1 )
                        BackgroundImages . az = true ;
                    else
                        BackgroundImages . au = true ;
                    ass . X = 0 ;
                    ass . Y = 0 ;
                    ass . Width = AppState . fd ;
                    ass . Height = AppState . fc ;
                    asr . Width = AppState . fd ;
                    asr . Height = AppState . fc ;
                    // On rotated displays a composite swaps fd and fc, to match the swapped canvas
                    // that was built for it.
                    if ( composite & AppState . fv )
                    {
                        ass . Width = AppState . fc ;
                        ass . Height = AppState . fd ;
                        asr . Width = AppState . fc ;
                        asr . Height = AppState . fd ;
                    }
                    if ( BackgroundImages . bx && ! AppState . fv && VideoLibrary . c ( ) == 1 )
                    {
                        // A ratio jz/jy above 1.138, for example 480/400 = 1.2, or a ka of "V"
                        // takes this path.
                        if ( ( double ) AppState . jz / ( double ) AppState . jy > 1.138 || StringCompare . a ( AppState . ka , "V" , false ) == 0 )
                        {
                            // Narrowing needs cj clear, no stretched picture and no composite, fd
                            // above 630 and fc above 290. It also needs either jc clear, or ka "V"
                            // on a screen wider than it is tall.
                            if ( ! AppState . cj && ! ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) && ! composite && AppState . fd > 630 && AppState . fc > 290 && ( ! AppState . jc | StringCompare . a ( AppState . ka , "V" , false ) == 0 & AppState . fd > AppState . fc ) )
                            {
                                // Vertical video on a wide screen is narrowed. Above 16:10 it is
                                // cut to 53%, so 1920 becomes 1018 and is centered at X 451.
                                // Otherwise it is cut to 67%.
                                if ( ( double ) AppState . fd / ( double ) AppState . fc > 1.6 )
                                {
                                    asr . Width = Convert . ToInt32 ( asr . Width * 0.53 ) ;
                                    ass . X = Convert . ToInt32 ( AppState . fd / 2.0 - asr . Width / 2.0 ) ;
                                }
                                else
                                {
                                    asr . Width = Convert . ToInt32 ( asr . Width * 0.67 ) ;
                                    ass . X = Convert . ToInt32 ( AppState . fd / 2.0 - asr . Width / 2.0 ) ;
                                }
                                // mg() is skipped when rl is set without videoOnly, and for
                                // composites.
                                if ( ! ( AppState . rl & ! videoOnly ) & ! composite )
                                    mg ( ) ;
                            }
                        }
                    }
                    // The fade alpha kd rises by 480/cg per call and is clamped to 0..255. For
                    // example, cg = 30 gives 16 per call, so 16 calls to full.
                    AppState . kd = AppState . kd + Convert . ToInt32 ( 480.0 / AppState . cg ) ;
                    if ( AppState . kd < 0 )
                        AppState . kd = 0 ;
                    if ( AppState . kd > 255 )
                        AppState . kd = 255 ;
                }
                else
                {
                    // The unstretched path raises kd the same way, then clears the stretch flag of
                    // the active set.
                    AppState . kd = AppState . kd + Convert . ToInt32 ( 480.0 / AppState . cg ) ;
                    if ( AppState . kd < 0 )
                        AppState . kd = 0 ;
                    if ( AppState . kd > 255 )
                        AppState . kd = 255 ;
                    if ( AppState . qc == 1 )
                        BackgroundImages . az = false ;
                    else
                        BackgroundImages . au = false ;
                }
                // pa == 2 stops the call here, after the layout and kd steps, so nothing is
                // painted.
                if ( AppState . pa == 2 )
                    return ;
                // Painting needs a positive rectangle on screen, the fade far enough for the mode,
                // and tm (or a videoOnly video) with art present. ly bypasses all of this.
                if ( ass . Width > 1 && ass . X >= 0 && ass . Y >= 0 && ass . Height > 1 && ( ( LaunchFlags . aa > 0.989 - BackgroundImages . ct || ( AppState . te != 8 & ! ( AppState . te >= 3200 & AppState . te <= 3500 ) & LaunchFlags . w == 1.0 & ! BackgroundImages . dg ) || ( AppState . te == 8 || AppState . te >= 3200 & AppState . te <= 3500 ) && LaunchFlags . aa + BackgroundImages . ct > 0.65 ) && ( ( AppState . tm || videoOnly & BackgroundImages . bx ) && ( StringCompare . a ( BackgroundImages . cu , "" , false ) != 0 && canDraw ) ) ) || AppState . ly )
                {
                    // qe takes qc only on this painting path. Every other exit leaves the -20 set
                    // at the top.
                    AppState . qe = AppState . qc ;
                    // at and the mode stamp are set before painting. The reuse test at the top
                    // reads them on the next call.
                    if ( AppState . dz || AssetCache . el == null || AppState . mj == 1 || AppState . ly )
                    {
                        BackgroundImages . v = AppState . qc ;
                        if ( AppState . qc == 1 )
                            BackgroundImages . ay = AppState . te ;
                        else
                            BackgroundImages . ao = AppState . te ;
                        // at is set before any draw, so it stays set even if a draw below throws.
                        BackgroundImages . at = true ;
                        if ( AppState . qc == 1 )
                        {
                            // A video starts only when bo is set and either aa is above 0.6, or,
                            // outside modes 8 and 3200..3500, w is at 1.0 and dg is clear.
                            bool startVideo = BackgroundImages . bo && ( LaunchFlags . aa > 0.6 || AppState . te != 8 & ! ( AppState . te >= 3200 & AppState . te <= 3500 ) & LaunchFlags . w == 1.0 & ! BackgroundImages . dg ) ;
                            if ( startVideo & canDraw )
                            {
                                // The video opens on the handle from InputState.z, which is handed
                                // back with InputState.ad. Its sound is the same path with .mng
                                // swapped for .mp3.
                                if ( StringUtil . f ( VideoLibrary . a ( true ) ) && AppState . km )
                                {
                                    VideoLibrary . d ( ) ;
                                    nint videoHandle = InputState . z ( AppState . gn ) ;
                                    // VideoLibrary.a gets cu, the handle and mv. The handle goes
                                    // back through InputState.ad before any sound is opened.
                                    VideoLibrary . a ( BackgroundImages . cu , videoHandle , AppState . mv , false ) ;
                                    InputState . ad ( AppState . gn , videoHandle ) ;
                                    if ( AudioHelper . hi ( NavigationHistory . h ) != 0 )
                                        AudioHelper . bb ( ref NavigationHistory . h ) ;
                                    if ( AppState . mv )
                                    {
                                        try
                                        {
                                            string soundPath = StringUtil . @as ( BackgroundImages . cu , ".mng" , ".mp3" ) ;
                                            NavigationHistory . h = AudioHelper . gh ( default ( AudioHelper . AudioDevice ) , ref soundPath , 0L , 0L , AudioHelper . AudioOpenMode . a ) ;
                                        }
                                        catch ( Exception )
                                        {
                                        }
                                    }
                                    // VideoLibrary.dio runs after the sound is opened and before
                                    // ho is called on it, whether or not mv is set.
                                    VideoLibrary . dio ( ) ;
                                    if ( AppState . km && AppState . mv )
                                    {
                                        try
                                        {
                                            AudioHelper . ho ( NavigationHistory . h , Convert . ToInt32 ( true ) ) ;
                                        }
                                        catch ( Exception )
                                        {
                                        }
                                    }
                                }
                                // Unless the call is videoOnly, a first frame is copied only when
                                // VideoLibrary.c() returns 1 and no composite is in progress. azk
                                // takes the result.
                                if ( ! videoOnly )
                                {
                                    if ( VideoLibrary . c ( ) == 1 & ! composite )
                                    {
                                        // The first video frame is copied into the page, or into
                                        // dy when the shader path is used.
                                        if ( ! CommandHub . h )
                                            azk = VideoLibrary . a ( ref AssetCache . ej , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) , ( byte ) 0 , false , false ) ;
                                        else
                                            azk = VideoLibrary . a ( ref AssetCache . dy , AssetCache . dy . cnj . a ( ) , AssetCache . dy . cnj . b ( ) , ( byte ) 0 , false , false ) ;
                                    }
                                }
                            }
                            // The picture draw is skipped only when this call both started a video
                            // and was a videoOnly call.
                            if ( ! ( startVideo & canDraw & videoOnly ) )
                            {
                                // In modes 8 and 3200..3500, a still picture not marked -|-Last-|-
                                // and not titled with default string io is drawn with an alpha
                                // from aa (aa 0.5 gives 128), or from kd under u.
                                if ( ( AppState . te == 8 || AppState . te >= 3200 & AppState . te <= 3500 ) && ! AppState . ly && StringCompare . a ( GameList . i [ AppState . oq ] . r , "-|-Last-|-" , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . p , "-|-Last-|-" , false ) != 0 && ! BackgroundImages . bo && StringCompare . a ( GameList . i [ AppState . oq ] . e , Resources . DefaultStrings . io , false ) != 0 )
                                {
                                    // With bu set, bdz is drawn instead when it exists, and none
                                    // of the y, z or path fields are updated.
                                    if ( BackgroundImages . bu )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        if ( AppState . u )
                                        {
                                            BackgroundImages . aq = BackgroundImages . cu ;
                                            // Under u the page is drawn at kd, and aj and an both
                                            // record that alpha.
                                            AssetCache . ej . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) , ( byte ) AppState . kd ) ;
                                            BackgroundImages . aj = ( byte ) AppState . kd ;
                                            BackgroundImages . an = BackgroundImages . aj ;
                                        }
                                        else
                                        {
                                            BackgroundImages . aq = BackgroundImages . cu ;
                                            AssetCache . ej . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) , ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) ) ;
                                            BackgroundImages . aj = ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) ;
                                            BackgroundImages . an = BackgroundImages . aj ;
                                        }
                                        // After a draw, y holds the source rectangle, z the
                                        // target, ab the composite flag, and aq and ak the path.
                                        // The reuse test at the top compares this z with x from
                                        // the back set.
                                        BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                        BackgroundImages . ab = composite ;
                                        BackgroundImages . z = new RectangleF ( ass . X , ass . Y , ass . Width , ass . Height ) ;
                                        BackgroundImages . ak = BackgroundImages . cu ;
                                    }
                                }
                                else if ( BackgroundImages . bo )
                                {
                                    // With cj set and no ly, Painter.aj draws the page through ev
                                    // at full alpha, ai is reset, and kd jumps to 255.
                                    if ( BackgroundImages . cj & ! AppState . ly )
                                    {
                                        if ( VideoLibrary . c ( ) == 1 )
                                        {
                                            BackgroundImages . aq = BackgroundImages . cu ;
                                            AssetCache . Painter . aj ( new Rectangle ( ass . X , ass . Y , asr . Width , asr . Height ) , AssetCache . ej , new Rectangle ( 0 , 0 , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) , AssetCache . ev ) ;
                                            BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                            BackgroundImages . ab = composite ;
                                            BackgroundImages . z = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                            BackgroundImages . aq = BackgroundImages . cu ;
                                            BackgroundImages . aj = 255 ;
                                            BackgroundImages . ai = 0 ;
                                            BackgroundImages . an = BackgroundImages . aj ;
                                            AppState . kd = 255 ;
                                            BackgroundImages . ak = BackgroundImages . cu ;
                                        }
                                    }
                                    else
                                    {
                                        // The video alpha is held at fadeLimit (AppState.ra at
                                        // entry) unless the video is unstretched and not ly, in
                                        // which case it goes straight to 255.
                                        if ( AppState . kd >= fadeLimit )
                                            AppState . kd = fadeLimit ;
                                        if ( ! AppState . ly & ! BackgroundImages . bq )
                                            AppState . kd = 255 ;
                                        // frontSource takes the size of ej on the plain path and
                                        // the size of dy on the shader path.
                                        if ( ! CommandHub . h )
                                        {
                                            if ( AssetCache . ej != null )
                                                frontSource = new Rectangle ( 0 , 0 , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                        }
                                        else
                                            frontSource = new Rectangle ( 0 , 0 , AssetCache . dy . cnj . a ( ) , AssetCache . dy . cnj . b ( ) ) ;
                                        // Wide screens crop 10% off the top and bottom of
                                        // horizontal footage. For example, a height of 480 becomes
                                        // Y 48 and height 384.
                                        if ( AppState . fd > 630 && AppState . fc > 290 && ! AppState . jc && AppState . ly && ( double ) AppState . fd / ( double ) AppState . fc > 1.5999 & ! ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) )
                                        {
                                            // The crop applies when jy/jz lies between 1.0 and
                                            // 1.52, for example 640/480 = 1.33, or when ka is "H"
                                            // or "HHH".
                                            if ( ( double ) AppState . jy / ( double ) AppState . jz < 1.52 && ( double ) AppState . jy / ( double ) AppState . jz > 1.0 || StringCompare . a ( AppState . ka , "H" , false ) == 0 || StringCompare . a ( AppState . ka , "HHH" , false ) == 0 )
                                            {
                                                frontSource . Y = frontSource . Y + Convert . ToInt32 ( frontSource . Height * 0.1 ) ;
                                                frontSource . Height = frontSource . Height - Convert . ToInt32 ( frontSource . Height * 0.1 * 2.0 ) ;
                                            }
                                        }
                                        if ( VideoLibrary . c ( ) == 1 )
                                        {
                                            if ( composite || CommandHub . h )
                                            {
                                                if ( ! composite )
                                                {
                                                    // The video frame is drawn into the page through the
                                                    // shader pass, then the saved target is restored.
                                                    SharpDX . Direct3D9 . Surface renderTarget = CommandHub . c . bt ( ) ;
                                                    if ( AppState . qc == 1 )
                                                        CommandHub . c . bu ( AssetCache . ej . aa ( ) ) ;
                                                    else
                                                        CommandHub . c . bu ( AssetCache . eg . aa ( ) ) ;
                                                    AssetCache . dy . au ( ) ;
                                                    CommandHub . g . Begin ( ) ;
                                                    CommandHub . g . BeginPass ( 0 ) ;
                                                    AssetCache . dy . m ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new Rectangle ( 0 , frontSource . Y , frontSource . Width , frontSource . Height ) , 255 ) ;
                                                    AssetCache . dy . av ( ) ;
                                                    CommandHub . g . EndPass ( ) ;
                                                    CommandHub . g . End ( ) ;
                                                    CommandHub . c . bu ( renderTarget ) ;
                                                    CommandHub . c . an ( 0 ) ;
                                                }
                                                // Composites and shader-drawn video then fill the
                                                // whole screen with ej at alpha kd.
                                                if ( AppState . fv )
                                                {
                                                    BackgroundImages . aq = BackgroundImages . cu ;
                                                    // Rotated displays paint the full page with the
                                                    // height and width swapped.
                                                    AssetCache . ej . q ( ( RectangleF ) new Rectangle ( 0 , 0 , AppState . fc , AppState . fd ) , ( byte ) AppState . kd ) ;
                                                    BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AppState . fc , AppState . fd ) ;
                                                    BackgroundImages . ab = composite ;
                                                    BackgroundImages . z = new RectangleF ( 0.0f , 0.0f , AppState . fc , AppState . fd ) ;
                                                    BackgroundImages . aq = BackgroundImages . cu ;
                                                }
                                                else
                                                {
                                                    BackgroundImages . aq = BackgroundImages . cu ;
                                                    AssetCache . ej . q ( ( RectangleF ) new Rectangle ( 0 , 0 , AppState . fd , AppState . fc ) , ( byte ) AppState . kd ) ;
                                                    BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AppState . fd , AppState . fc ) ;
                                                    BackgroundImages . ab = composite ;
                                                    BackgroundImages . z = new RectangleF ( 0.0f , 0.0f , AppState . fd , AppState . fc ) ;
                                                    BackgroundImages . aq = BackgroundImages . cu ;
                                                }
                                            }
                                            else
                                            {
                                                BackgroundImages . aq = BackgroundImages . cu ;
                                                // The plain path draws the cropped rows straight
                                                // into place, and y records the cropped source.
                                                AssetCache . ej . m ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new Rectangle ( 0 , frontSource . Y , frontSource . Width , frontSource . Height ) , ( byte ) AppState . kd ) ;
                                                BackgroundImages . y = new RectangleF ( 0.0f , frontSource . Y , frontSource . Width , frontSource . Height ) ;
                                                BackgroundImages . ab = composite ;
                                                BackgroundImages . z = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                                BackgroundImages . aq = BackgroundImages . cu ;
                                            }
                                            // aj, an and ak are updated only when VideoLibrary.c()
                                            // returns 1. Otherwise they keep their earlier values.
                                            BackgroundImages . aj = ( byte ) AppState . kd ;
                                            BackgroundImages . ak = BackgroundImages . cu ;
                                            BackgroundImages . an = BackgroundImages . aj ;
                                        }
                                    }
                                }
                                else if ( ( StringUtil . af ( GameList . i [ AppState . oq ] . e , "[\\] " ) == 1 && StringUtil . af ( GameList . i [ AppState . oq ] . d , BackgroundImages . cu ) <= 0 || AppState . te == 2010 || AppState . te == 1 || AppState . te == 221 || AppState . te == 223 || AppState . te == 227 || AppState . te == 225 || AppState . te == 2221 || AppState . te == 2223 || AppState . te == 2227 || AppState . te == 2225 || AppState . te == 1 || AppState . te == 3 || AppState . te == 5 || BackgroundImages . bw ) && ! AppState . ly )
                                {
                                    // Entries whose e starts with "[\] " and whose d does not
                                    // contain cu, the listed modes, and bw all take this path, but
                                    // never with ly. The picture is drawn at full alpha and kd
                                    // jumps to 255.
                                    if ( BackgroundImages . bu )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( 255 , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        AssetCache . ej . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) , 255 ) ;
                                        BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                        BackgroundImages . ab = composite ;
                                        BackgroundImages . z = new RectangleF ( ass . X , ass . Y , ass . Width , ass . Height ) ;
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        BackgroundImages . aj = 255 ;
                                        BackgroundImages . ai = 0 ;
                                        BackgroundImages . an = BackgroundImages . aj ;
                                        BackgroundImages . ak = BackgroundImages . cu ;
                                    }
                                    // kd is set to 255 even when bdz was drawn in place of the
                                    // page.
                                    AppState . kd = 255 ;
                                }
                                else if ( AppState . ly )
                                {
                                    // ly pictures use kd capped at fadeLimit, the ra value read at
                                    // the top, so their alpha on this path never goes above it.
                                    if ( AppState . kd >= fadeLimit )
                                        AppState . kd = fadeLimit ;
                                    // When front and back show the same art, alpha stays at
                                    // fadeLimit, so the second copy does not restart the fade.
                                    if ( StringCompare . a ( BackgroundImages . ak , BackgroundImages . al , false ) == 0 )
                                        AppState . kd = fadeLimit ;
                                    // With bu set and bdz present, bdz takes kd as its alpha;
                                    // otherwise the page is drawn.
                                    if ( BackgroundImages . bu )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( ( byte ) AppState . kd , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        RectangleF fullSource = new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                        // ly draws use l, with a float source over the full page
                                        // and the size from asr.
                                        AssetCache . ej . l ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , fullSource , ( byte ) AppState . kd ) ;
                                        BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , fullSource . Width , fullSource . Height ) ;
                                        BackgroundImages . ab = composite ;
                                        BackgroundImages . z = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        BackgroundImages . aj = ( byte ) AppState . kd ;
                                        BackgroundImages . an = BackgroundImages . aj ;
                                        BackgroundImages . ak = BackgroundImages . cu ;
                                    }
                                }
                                else
                                {
                                    // The default still path draws at full alpha and leaves kd at
                                    // 255.
                                    if ( BackgroundImages . bu )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( 255 , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        AssetCache . ej . l ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) , 255 ) ;
                                        BackgroundImages . y = new RectangleF ( 0.0f , 0.0f , AssetCache . ej . cnj . a ( ) , AssetCache . ej . cnj . b ( ) ) ;
                                        BackgroundImages . ab = composite ;
                                        BackgroundImages . z = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                        BackgroundImages . aq = BackgroundImages . cu ;
                                        BackgroundImages . aj = 255 ;
                                        BackgroundImages . an = BackgroundImages . aj ;
                                        BackgroundImages . ak = BackgroundImages . cu ;
                                    }
                                    AppState . kd = 255 ;
                                }
                            }
                        }
                        else
                        {
                            // The back buffer mirrors the front branch, with eg, bn, bp and kl in
                            // place of ej, bo, bq and km.
                            bool startVideo = BackgroundImages . bn && ( LaunchFlags . aa > 0.6 || AppState . te != 8 & ! ( AppState . te >= 3200 & AppState . te <= 3500 ) & ! BackgroundImages . dg & LaunchFlags . w == 1.0 ) ;
                            // The start rule is the same as for the front set, with dg tested
                            // before w; the result does not change.
                            if ( startVideo & canDraw )
                            {
                                // Before opening the video, the back set needs kl where the front
                                // set needs km.
                                if ( StringUtil . f ( VideoLibrary . a ( true ) ) && AppState . kl )
                                {
                                    VideoLibrary . d ( ) ;
                                    nint videoHandle = InputState . z ( AppState . gn ) ;
                                    VideoLibrary . a ( BackgroundImages . cu , videoHandle , AppState . mv , false ) ;
                                    InputState . ad ( AppState . gn , videoHandle ) ;
                                    if ( AudioHelper . hi ( NavigationHistory . h ) != 0 )
                                        AudioHelper . bb ( ref NavigationHistory . h ) ;
                                    if ( AppState . mv )
                                    {
                                        try
                                        {
                                            string soundPath = StringUtil . @as ( BackgroundImages . cu , ".mng" , ".mp3" ) ;
                                            NavigationHistory . h = AudioHelper . gh ( default ( AudioHelper . AudioDevice ) , ref soundPath , 0L , 0L , AudioHelper . AudioOpenMode . a ) ;
                                        }
                                        catch ( Exception )
                                        {
                                        }
                                    }
                                    VideoLibrary . dio ( ) ;
                                    if ( AppState . kl && AppState . mv )
                                    {
                                        try
                                        {
                                            AudioHelper . ho ( NavigationHistory . h , Convert . ToInt32 ( true ) ) ;
                                        }
                                        catch ( Exception )
                                        {
                                        }
                                    }
                                }
                                if ( ! videoOnly )
                                {
                                    if ( VideoLibrary . c ( ) == 1 & ! composite )
                                    {
                                        if ( ! CommandHub . h )
                                            azk = VideoLibrary . a ( ref AssetCache . eg , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) , ( byte ) 0 , false , false ) ;
                                        else
                                            azk = VideoLibrary . a ( ref AssetCache . dy , AssetCache . dy . cnj . a ( ) , AssetCache . dy . cnj . b ( ) , ( byte ) 0 , false , false ) ;
                                    }
                                }
                            }
                            if ( ! ( startVideo & canDraw & videoOnly ) )
                            {
                                // The back slideshow path uses bsp where the front uses bu, and eg
                                // with ap, ad, am, w, x and al in place of ej and its fields.
                                if ( ( AppState . te == 8 || AppState . te >= 3200 & AppState . te <= 3500 ) && ! AppState . ly && ! BackgroundImages . bn && StringCompare . a ( GameList . i [ AppState . oq ] . r , "-|-Last-|-" , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . p , "-|-Last-|-" , false ) != 0 && StringCompare . a ( GameList . i [ AppState . oq ] . e , Resources . DefaultStrings . io , false ) != 0 )
                                {
                                    if ( BackgroundImages . bsp )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        if ( AppState . u )
                                        {
                                            BackgroundImages . ap = BackgroundImages . cu ;
                                            AssetCache . eg . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) , ( byte ) AppState . kd ) ;
                                            BackgroundImages . ad = ( byte ) AppState . kd ;
                                            BackgroundImages . am = BackgroundImages . ad ;
                                        }
                                        else
                                        {
                                            BackgroundImages . ap = BackgroundImages . cu ;
                                            AssetCache . eg . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) , ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) ) ;
                                            BackgroundImages . ad = ( byte ) Math . Round ( LaunchFlags . aa * 255.0 ) ;
                                            BackgroundImages . am = BackgroundImages . ad ;
                                        }
                                        BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                        BackgroundImages . aa = composite ;
                                        BackgroundImages . x = new RectangleF ( ass . X , ass . Y , ass . Width , ass . Height ) ;
                                        BackgroundImages . al = BackgroundImages . cu ;
                                    }
                                }
                                else if ( BackgroundImages . bn )
                                {
                                    if ( BackgroundImages . cj & ! AppState . ly )
                                    {
                                        if ( VideoLibrary . c ( ) == 1 )
                                        {
                                            BackgroundImages . ap = BackgroundImages . cu ;
                                            AssetCache . Painter . aj ( new Rectangle ( ass . X , ass . Y , asr . Width , asr . Height ) , AssetCache . eg , new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) , AssetCache . ev ) ;
                                            BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                            BackgroundImages . aa = composite ;
                                            BackgroundImages . x = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                            BackgroundImages . ap = BackgroundImages . cu ;
                                            BackgroundImages . ad = 255 ;
                                            BackgroundImages . ai = 0 ;
                                            BackgroundImages . am = BackgroundImages . ad ;
                                            AppState . kd = 255 ;
                                            BackgroundImages . al = BackgroundImages . cu ;
                                        }
                                    }
                                    else
                                    {
                                        // The back video path also holds kd at fadeLimit when the
                                        // front and back art paths (ak and al) match. The front
                                        // video path makes no such check.
                                        if ( AppState . kd >= fadeLimit )
                                            AppState . kd = fadeLimit ;
                                        if ( StringCompare . a ( BackgroundImages . ak , BackgroundImages . al , false ) == 0 )
                                            AppState . kd = fadeLimit ;
                                        if ( ! AppState . ly & ! BackgroundImages . bp )
                                            AppState . kd = 255 ;
                                        if ( ! CommandHub . h )
                                        {
                                            if ( AssetCache . eg != null )
                                                backSource = new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                        }
                                        else
                                            backSource = new Rectangle ( 0 , 0 , AssetCache . dy . cnj . a ( ) , AssetCache . dy . cnj . b ( ) ) ;
                                        // Same crop rule as the front set, tested against the
                                        // stretch flags of the active set.
                                        if ( AppState . fd > 630 && AppState . fc > 290 && ! AppState . jc && AppState . ly && ( double ) AppState . fd / ( double ) AppState . fc > 1.5999 & ! ( BackgroundImages . bq & AppState . qc == 1 | BackgroundImages . bp & AppState . qc != 1 ) )
                                        {
                                            if ( ( double ) AppState . jy / ( double ) AppState . jz < 1.52 && ( double ) AppState . jy / ( double ) AppState . jz > 1.0 || StringCompare . a ( AppState . ka , "H" , false ) == 0 || StringCompare . a ( AppState . ka , "HHH" , false ) == 0 )
                                            {
                                                backSource . Y = backSource . Y + Convert . ToInt32 ( backSource . Height * 0.1 ) ;
                                                backSource . Height = backSource . Height - Convert . ToInt32 ( backSource . Height * 0.1 * 2.0 ) ;
                                            }
                                        }
                                        // As on the front, the video fields are updated only when
                                        // VideoLibrary.c() returns 1.
                                        if ( VideoLibrary . c ( ) == 1 )
                                        {
                                            if ( composite || CommandHub . h )
                                            {
                                                if ( ! composite )
                                                {
                                                    SharpDX . Direct3D9 . Surface renderTarget = CommandHub . c . bt ( ) ;
                                                    if ( AppState . qc == 1 )
                                                        CommandHub . c . bu ( AssetCache . ej . aa ( ) ) ;
                                                    else
                                                        CommandHub . c . bu ( AssetCache . eg . aa ( ) ) ;
                                                    AssetCache . dy . au ( ) ;
                                                    CommandHub . g . Begin ( ) ;
                                                    CommandHub . g . BeginPass ( 0 ) ;
                                                    AssetCache . dy . m ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new Rectangle ( 0 , backSource . Y , backSource . Width , backSource . Height ) , 255 ) ;
                                                    AssetCache . dy . av ( ) ;
                                                    CommandHub . g . EndPass ( ) ;
                                                    CommandHub . g . End ( ) ;
                                                    CommandHub . c . bu ( renderTarget ) ;
                                                    CommandHub . c . an ( 0 ) ;
                                                }
                                                if ( AppState . fv )
                                                {
                                                    BackgroundImages . ap = BackgroundImages . cu ;
                                                    AssetCache . eg . q ( ( RectangleF ) new Rectangle ( 0 , 0 , AppState . fc , AppState . fd ) , ( byte ) AppState . kd ) ;
                                                    BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AppState . fc , AppState . fd ) ;
                                                    BackgroundImages . aa = composite ;
                                                    BackgroundImages . x = new RectangleF ( 0.0f , 0.0f , AppState . fc , AppState . fd ) ;
                                                    BackgroundImages . ap = BackgroundImages . cu ;
                                                }
                                                else
                                                {
                                                    BackgroundImages . ap = BackgroundImages . cu ;
                                                    AssetCache . eg . q ( ( RectangleF ) new Rectangle ( 0 , 0 , AppState . fd , AppState . fc ) , ( byte ) AppState . kd ) ;
                                                    BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AppState . fd , AppState . fc ) ;
                                                    BackgroundImages . aa = composite ;
                                                    BackgroundImages . x = new RectangleF ( 0.0f , 0.0f , AppState . fd , AppState . fc ) ;
                                                    BackgroundImages . ap = BackgroundImages . cu ;
                                                }
                                            }
                                            else
                                            {
                                                BackgroundImages . ap = BackgroundImages . cu ;
                                                AssetCache . eg . m ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new Rectangle ( 0 , backSource . Y , backSource . Width , backSource . Height ) , ( byte ) AppState . kd ) ;
                                                BackgroundImages . w = new RectangleF ( 0.0f , backSource . Y , backSource . Width , backSource . Height ) ;
                                                BackgroundImages . aa = composite ;
                                                BackgroundImages . x = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                                BackgroundImages . ap = BackgroundImages . cu ;
                                            }
                                            BackgroundImages . ad = ( byte ) AppState . kd ;
                                            BackgroundImages . am = BackgroundImages . ad ;
                                            BackgroundImages . al = BackgroundImages . cu ;
                                        }
                                    }
                                }
                                else if ( ( StringUtil . af ( GameList . i [ AppState . oq ] . e , "[\\] " ) == 1 && StringUtil . af ( GameList . i [ AppState . oq ] . d , BackgroundImages . cu ) <= 0 || AppState . te == 2010 || AppState . te == 1 || AppState . te == 221 || AppState . te == 223 || AppState . te == 225 || AppState . te == 2221 || AppState . te == 2223 || AppState . te == 2227 || AppState . te == 227 || AppState . te == 2225 || AppState . te == 1 || AppState . te == 3 || AppState . te == 5 || BackgroundImages . bv ) && ! AppState . ly )
                                {
                                    if ( BackgroundImages . bsp )
                                    {
                                        if ( bdz != null )
                                            bdz . n ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , Color . FromArgb ( 255 , 255 , 255 , 255 ) ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        AssetCache . eg . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) , 255 ) ;
                                        BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                        BackgroundImages . aa = composite ;
                                        BackgroundImages . x = new RectangleF ( ass . X , ass . Y , ass . Width , ass . Height ) ;
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        BackgroundImages . ad = 255 ;
                                        BackgroundImages . ai = 0 ;
                                        BackgroundImages . am = BackgroundImages . ad ;
                                        BackgroundImages . al = BackgroundImages . cu ;
                                    }
                                    AppState . kd = 255 ;
                                }
                                else if ( AppState . ly )
                                {
                                    if ( AppState . kd >= fadeLimit )
                                        AppState . kd = fadeLimit ;
                                    if ( StringCompare . a ( BackgroundImages . ak , BackgroundImages . al , false ) == 0 )
                                        AppState . kd = fadeLimit ;
                                    // Unlike the front ly path, the bsp draw here uses bdz.m, with
                                    // alpha 255 when kc is set and 0 otherwise.
                                    if ( BackgroundImages . bsp )
                                    {
                                        if ( bdz != null )
                                            bdz . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , ( byte ) ( AppState . kc ? 255 : 0 ) ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        RectangleF fullSource = new RectangleF ( 0.0f , 0.0f , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                        AssetCache . eg . l ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , fullSource , ( byte ) AppState . kd ) ;
                                        BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , fullSource . Width , fullSource . Height ) ;
                                        BackgroundImages . aa = composite ;
                                        BackgroundImages . x = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        BackgroundImages . ad = ( byte ) AppState . kd ;
                                        BackgroundImages . am = BackgroundImages . ad ;
                                        BackgroundImages . al = BackgroundImages . cu ;
                                    }
                                }
                                else
                                {
                                    // Here kd is set to 255 before the draw, and the field reset
                                    // to 0 is ac rather than ai.
                                    AppState . kd = 255 ;
                                    if ( BackgroundImages . bsp )
                                    {
                                        if ( bdz != null )
                                            bdz . m ( ( RectangleF ) new Rectangle ( ass . X , ass . Y , ass . Width , ass . Height ) , new Rectangle ( 0 , 0 , bdz . cnj . a ( ) , bdz . cnj . b ( ) ) , 255 ) ;
                                    }
                                    else
                                    {
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        AssetCache . eg . m ( new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) , new Rectangle ( 0 , 0 , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) , 255 ) ;
                                        BackgroundImages . w = new RectangleF ( 0.0f , 0.0f , AssetCache . eg . cnj . a ( ) , AssetCache . eg . cnj . b ( ) ) ;
                                        BackgroundImages . aa = composite ;
                                        BackgroundImages . x = new RectangleF ( ass . X , ass . Y , asr . Width , asr . Height ) ;
                                        BackgroundImages . ap = BackgroundImages . cu ;
                                        BackgroundImages . ad = 255 ;
                                        BackgroundImages . ac = 0 ;
                                        BackgroundImages . am = BackgroundImages . ad ;
                                        BackgroundImages . al = BackgroundImages . cu ;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The final art rectangle is published in AppState.id.
            AppState . id = asr ;
        }
        catch ( Exception ex )
        {
            // On any failure the error is logged, the art path is cleared and all four pages are
            // released. The next call then starts from nothing.
            FileHelper . h ( ex . Message + StringUtil . cdt + ex . StackTrace ) ;
            BackgroundImages . cu = "" ;
            AssetCache . a ( ref AssetCache . eg ) ;
            AssetCache . a ( ref AssetCache . eh ) ;
            AssetCache . a ( ref AssetCache . ej ) ;
            AssetCache . a ( ref AssetCache . ek ) ;
        }
        if ( CommandHub . c != null )
        {
            try
            {
                // The device state saved at the start is restored here. A failure while restoring
                // is ignored.
                CommandHub . c . an ( savedState ) ;
            }
            catch ( Exception )
            {
            }
        }
    }
}

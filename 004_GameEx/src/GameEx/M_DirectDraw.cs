/*
 * Holds the program's shared image surfaces and drawing state as static fields, and builds the
 * snapshot shown for the current selection. CreateSnapThread works out a size limit from screen,
 * layout and media state, then loads the still image or opens and starts the video and fits
 * AppState.MaxWidth and MaxHeight to its shape. It puts the result into one of two alternating
 * slots, Surfsnap1 or Surfsnap2, each replaced under its own lock. For a video from a new folder
 * it calls MeCreatedynamicTheme, which loads artwork named in LauncherState.Status and fills
 * backdrop surfaces with a color sampled from it. The remaining methods release surfaces, redraw
 * bitmaps through a color key, and run type-ahead search with a fading banner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace GameEx
{
    public static class M_DirectDraw
    {
        public enum TextureType : int
        {
            Bezel = 0,
            Screenshot = 1,
            Other = 2
        }

        public static TextureType[] texType;

        public static ColorKey LastCK;
        public static ColorKey LastCKFaded;
        /// <summary>
        /// Written by MeCreatedynamicTheme from the sampled background color, and raised to
        /// 16,16,16 when every channel is below 15. It keeps its old value whenever that method
        /// returns false before the surfaces are built.
        /// </summary>
        public static Color DynamicThemeColor;
        /// <summary>
        /// Cleared at the start of each refill of slot 2. It is set to true only when the video
        /// canvas for that slot gets its swapped ThresholdWidth by ThresholdHeight size under
        /// AppState.IsRegexMode.
        /// </summary>
        public static bool Surfsnap2bakRotated;
        /// <summary>
        /// Same rule as Surfsnap2bakRotated, for slot 1. Both slot 1 branches of CreateSnapThread
        /// clear it and set it.
        /// </summary>
        public static bool Surfsnap1bakRotated;
        /// <summary>
        /// Tick value of the last accepted type-ahead key. Zero means no key has been seen yet, and
        /// FindInListByString then always starts a new search.
        /// </summary>
        private static int lastKeyTick;
        /// <summary>
        /// Lower-cased type-ahead text. New keys are appended only while it holds 10 characters or
        /// fewer, so it stays short.
        /// </summary>
        private static string searchText;
        /// <summary>
        /// Banner phase driven by SmallFindInList: 0 means hidden, 1 means fading in, and 2 means
        /// fading out.
        /// </summary>
        private static int statusState;
        /// <summary>
        /// Banner opacity. Each call moves it by 2, and it is capped at 170 while fading in. 25 is
        /// added when the backing strip is drawn.
        /// </summary>
        private static byte statusAlpha;
        /// <summary>
        /// Text shown in the banner. When a different non-empty text arrives, the fade starts over.
        /// </summary>
        private static string statusText;
        /// <summary>
        /// Set to ThresholdHeight - 100 when a new text arrives, then lowered on every
        /// SmallFindInList call.
        /// </summary>
        private static int statusX;
        /// <summary>
        /// SmallFindInList draws nothing while this is null. It still advances the fade state.
        /// </summary>
        public static TextDrawer Font_Status = null;
        /// <summary>
        /// CreateSnapThread holds this lock while Surfsnap1 and Surfsnap1bak are released and
        /// replaced, so code locking the same object sees the pair either before or after the swap.
        /// </summary>
        public static object synclockSurfSnap1 = new object();
        /// <summary>
        /// Lock for Surfsnap2 and Surfsnap2bak, used the same way as synclockSurfSnap1.
        /// </summary>
        public static object synclockSurfSnap2 = new object();
        public static bool NeedToRenderList = false;
        public static ImageView ListRenderTargetSuface = null;
        public static UnityEngine.RenderTexture DisplayRenderTarget = null;
        public static UnityEngine.RenderTexture MadVRDisplayRenderTarget = null;
        public static ImageView SurfU = null;
        public static ImageView SurfE = null;
        public static ImageView SurfJ = null;
        public static ImageView SurfF = null;
        public static ImageView SurfG = null;
        public static ImageView SurfI = null;
        public static ImageView SurfS = null;
        public static ImageView SurfA = null;
        public static BlendMode BlendState = default(BlendMode);
        public static ImageView SurfWindow = null;
        public static ImageView Surfsmalldialog = null;
        public static ImageView BackBak = null;
        public static ImageView SurfLoading = null;
        public static ImageView videosurf = null;
        public static ImageView Surfbak = null;
        public static ImageView SurfbakLogo = null;
        public static ImageView SurfbakFor = null;
        public static ImageView SurfAboutPage = null;
        public static ImageView startsurfaceintrobak = null;
        public static ImageView Surfpleasewait = null;
        public static ImageView Surfpleasewaitbar = null;
        public static ImageView SurfGameInfo = null;
        public static int surfgameinfofade = 0;
        public static int surfgameinfofadeouttimer = 0;
        public static ImageView SurfBlack = null;
        public static ImageView SurfWhite = null;
        public static ImageView SurfSilver = null;
        public static ImageView SurfControls = null;
        public static ImageView SurfControlsStop = null;
        /// <summary>
        /// Fixed array of 23 entries, indices 0 to 22, all null until assigned.
        /// </summary>
        public static ImageView[] Surfvideos = new ImageView[23];
        public static ImageView SurfMCEfocus = null;
        public static ImageView SurfMCEselect = null;
        public static ImageView SurfBackfocus = null;
        public static ImageView SurfBackselect = null;
        public static ImageView SurfHelpfocus = null;
        public static ImageView SurfHelpselect = null;
        public static ImageView SurfVolGreen = null;
        public static ImageView SurfVolGrey = null;
        public static ImageView Surftopleft = null;
        public static ImageView Surftopmid = null;
        public static ImageView Surfmenufont = null;
        public static ImageView Surfgamefont = null;
        public static ImageView Surfgamefontstandard = null;
        public static ImageView Surfblackgamefont = null;
        public static ImageView Surfblacksmallgamefont = null;
        public static ImageView Surfwhitesmallgamefont = null;
        public static ImageView SurfblacksmallgamefontScroll = null;
        public static ImageView Surfgamefontfaded = null;
        public static ImageView Surftitlefont = null;
        public static ImageView Surftitlefont1 = null;
        public static ImageView Surftitlefont2 = null;
        public static ImageView Surftitlefont3 = null;
        public static ImageView Surftitlefont4 = null;
        public static ImageView Surfdialog = null;
        public static ImageView SurfFolder = null;
        public static ImageView SurfWeb = null;
        public static ImageView ControlPanelSurface = null;
        public static ImageView ControlPanelDrawSurface = null;
        public static ImageView front = null;
        public static ImageView Surfselected = null;
        public static ImageView Surfunselected = null;
        public static ImageView Surfexitselect = null;
        public static ImageView Surfarrowup = null;
        public static ImageView Surfarrowuppressed = null;
        public static ImageView Surfarrowdown = null;
        public static ImageView Surfarrowright = null;
        public static ImageView Surfarrowleft = null;
        public static ImageView Surfarrowdownpressed = null;
        public static ImageView Surfexitnofocus = null;
        public static ImageView Surfexitfocus = null;
        public static ImageView Surfselected1 = null;
        public static ImageView Surfselected2 = null;
        public static ImageView Surfselected3 = null;
        public static ImageView Surfselected4 = null;
        public static ImageView Surfselected5 = null;
        public static ImageView Surfselected6 = null;
        public static ImageView Surfselected7 = null;
        public static ImageView Surfselected8 = null;
        public static ImageView Surfselected9 = null;
        public static ImageView Surfselected10 = null;
        public static ImageView Surfselected11 = null;
        public static ImageView Surfselected12 = null;
        public static ImageView Surfselected13 = null;
        public static ImageView Surfselected14 = null;
        public static ImageView Surfselected15 = null;
        public static ImageView Surfselected16 = null;
        public static ImageView Surfselected17 = null;
        public static ImageView Surfselected18 = null;
        public static ImageView Surfselected19 = null;
        public static ImageView Surfselected20 = null;
        public static ImageView Surfselected21 = null;
        public static ImageView Surfselected22 = null;
        public static ImageView Surfselected23 = null;
        public static ImageView Surfselected24 = null;
        public static ImageView Surfselected25 = null;
        public static ImageView Surfselected26 = null;
        public static ImageView Surfselected27 = null;
        public static ImageView Surfselected28 = null;
        public static ImageView Surfselected29 = null;
        public static ImageView Surfselected30 = null;
        public static ImageView SurfsnapVideo = null;
        public static ImageView SurfsnapBackground = null;
        public static ImageView SurfsnapWheelLogo = null;
        public static ImageView SurfsnapSystemLogo = null;
        public static ImageView SurfsnapVideoBorder = null;
        public static ImageView SurfsnapLogo = null;
        public static string LastEmulatorNAME = "";
        public static ImageView Surfsnap1 = null;
        public static ImageView Surfsnap1bak = null;
        public static ImageView SelectedSurfsnap = null;
        public static ImageView Surfsnap2 = null;
        public static ImageView Surfsnap2bak = null;
        public static ImageView Surfsnap3 = null;
        public static ImageView Surfsnap4 = null;
        public static ImageView Surfgameexlogo = null;
        public static ImageView Surfhomenofocus = null;
        public static ImageView Surfhomefocus = null;
        public static ImageView back = null;
        public static BlendMode bleflip = default(BlendMode);
        public static Canvas description = new Canvas();
        public static int DrawWait = 16777216;
        public static int DrawFastWait = 16777216;
        public static ImageView SurfAlbum = null;
        public static ImageView SurfVisual = null;
        public static ImageView SurfVideo = null;
        /// <summary>
        /// CreateSnapThread passes this to SetStyle on a freshly loaded still image in either slot.
        /// It does so only for the ClipIndex values and "[\] " titles listed there, and never for
        /// video or while resizing.
        /// </summary>
        public static ColorKey colorKey = default(ColorKey);
        /// <summary>
        /// Created on first use by GetBlackFreeBitmap or GetBlackFreeBitmapNothingOkay2, then
        /// shared by both of them. GetBlackFreeBitmap2 builds and disposes its own instead.
        /// </summary>
        private static ImageAttributes blackKeyAttributes = null;

        /// <summary>
        /// Builds a backdrop from LauncherState.Status, a "||"-separated record. parts[0] is a base
        /// name, parts[1] a background folder, parts[2] a wheel folder and parts[3] a logo name.
        /// parts[4] is a second name tried when parts[0] has no file, and the last part is a
        /// company name. A wheel image and a logo are required. On success it reloads
        /// SurfsnapWheelLogo and SurfsnapSystemLogo, fills SurfsnapVideoBorder and
        /// SurfsnapBackground with colors and returns true. Each explicit refusal releases the two
        /// logo surfaces first.
        /// </summary>
        public static bool MeCreatedynamicTheme()
        {
            try
            {
                // With no status record there is nothing to look up, so the earlier logos are
                // released rather than left in place.
                if (string.IsNullOrEmpty(LauncherState.Status))
                {
                    DisposeSurface(ref SurfsnapWheelLogo);
                    DisposeSurface(ref SurfsnapSystemLogo);
                    return false;
                }
                bool skip = false;
                // ClipIndex values in this list never get a dynamic theme. The same holds for the
                // inclusive range 3200 to 3500 in the default branch.
                switch (AppState.ClipIndex)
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
                        skip = true;
                        break;
                    default:
                        if (AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500)
                        {
                            skip = true;
                        }
                        break;
                }
                // The & operator evaluates both sides, so ItemBuffer[1] is read even when
                // ClipIndex is 2011. A description that is empty once spaces are removed blocks
                // the theme for every other ClipIndex.
                if (string.IsNullOrEmpty(ArrayUtil.Replace(PlaylistData.ItemBuffer[1].Description, " ", "")) & !(AppState.ClipIndex == 2011))
                {
                    skip = true;
                }
                // ClipIndex 2011 is exempt from this check and the description check above, but
                // not from the switch list.
                if (!Geometry.IsInitialized & !(AppState.ClipIndex == 2011))
                {
                    skip = true;
                }
                if (skip)
                {
                    DisposeSurface(ref SurfsnapWheelLogo);
                    DisposeSurface(ref SurfsnapSystemLogo);
                    return false;
                }
                // At least three parts are needed, meaning an upper bound of 2 or more. A record
                // such as "a||b" is refused here.
                string[] parts = ArrayUtil.Split(LauncherState.Status, "||");
                if (ArrayUtil.UpperBound(parts) < 2)
                {
                    DisposeSurface(ref SurfsnapWheelLogo);
                    DisposeSurface(ref SurfsnapSystemLogo);
                    return false;
                }
                if (string.IsNullOrEmpty(parts[0]))
                {
                    DisposeSurface(ref SurfsnapWheelLogo);
                    DisposeSurface(ref SurfsnapSystemLogo);
                    return false;
                }
                string backgroundPath = "";
                string wheelPath = "";
                string logoPath = "";
                // The company is always taken from the last part, whatever the count. With exactly
                // three parts it is the same text as parts[2].
                string company = parts[ArrayUtil.UpperBound(parts)];
                try
                {
                    try
                    {
                        // Search order is parts[1]\parts[0].png, then .jpg, then the same two
                        // extensions with parts[4]; the first existing file wins. The background
                        // is optional. If the record has fewer than five parts, reading parts[4]
                        // throws and the empty catch leaves backgroundPath empty.
                        if (!string.IsNullOrEmpty(parts[1]))
                        {
                            if (ArtworkResolver.HasPathFile(parts[1] + "\\" + parts[0] + ".png"))
                            {
                                backgroundPath = parts[1] + "\\" + parts[0] + ".png";
                            }
                            else if (ArtworkResolver.HasPathFile(parts[1] + "\\" + parts[0] + ".jpg"))
                            {
                                backgroundPath = parts[1] + "\\" + parts[0] + ".jpg";
                            }
                            else if (!string.IsNullOrEmpty(parts[4]))
                            {
                                if (ArtworkResolver.HasPathFile(parts[1] + "\\" + parts[4] + ".png"))
                                {
                                    backgroundPath = parts[1] + "\\" + parts[4] + ".png";
                                }
                                else if (ArtworkResolver.HasPathFile(parts[1] + "\\" + parts[4] + ".jpg"))
                                {
                                    backgroundPath = parts[1] + "\\" + parts[4] + ".jpg";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Wheel search order is .png, .jpg, then .gif, first with parts[0] and then
                    // with parts[4]. Here too a missing parts[4] throws into the empty catch.
                    try
                    {
                        if (!string.IsNullOrEmpty(parts[2]))
                        {
                            if (!string.IsNullOrEmpty(parts[0]))
                            {
                                if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[0] + ".png"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[0] + ".png";
                                }
                                else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[0] + ".jpg"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[0] + ".jpg";
                                }
                                else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[0] + ".gif"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[0] + ".gif";
                                }
                                else if (!string.IsNullOrEmpty(parts[4]))
                                {
                                    if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".png"))
                                    {
                                        wheelPath = parts[2] + "\\" + parts[4] + ".png";
                                    }
                                    else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".jpg"))
                                    {
                                        wheelPath = parts[2] + "\\" + parts[4] + ".jpg";
                                    }
                                    else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".gif"))
                                    {
                                        wheelPath = parts[2] + "\\" + parts[4] + ".gif";
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(parts[4]))
                            {
                                if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".png"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[4] + ".png";
                                }
                                else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".jpg"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[4] + ".jpg";
                                }
                                else if (ArtworkResolver.HasPathFile(parts[2] + "\\" + parts[4] + ".gif"))
                                {
                                    wheelPath = parts[2] + "\\" + parts[4] + ".gif";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // A wheel image is mandatory. Without one the theme is refused and both logo
                    // surfaces are released.
                    if (string.IsNullOrEmpty(wheelPath))
                    {
                        DisposeSurface(ref SurfsnapWheelLogo);
                        DisposeSurface(ref SurfsnapSystemLogo);
                        return false;
                    }
                    // The company logo is tried first, at DataPath\MEDIA\COMPANY\<company>.png
                    // after case resolution. An exception here only skips this source.
                    if (!string.IsNullOrEmpty(company))
                    {
                        try
                        {
                            if (ArtworkResolver.HasPathFile(FileLogHelper.ResolveCasePath(AppState.DataPath + "\\MEDIA\\COMPANY\\" + company + ".png")))
                            {
                                logoPath = FileLogHelper.ResolveCasePath(AppState.DataPath + "\\MEDIA\\COMPANY\\" + company + ".png");
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Fallback order is the current theme's LOGOS folder (.png, then .gif), then
                    // the fixed default theme's LOGOS folder (.png, then .gif). The first hit
                    // wins.
                    if (string.IsNullOrEmpty(logoPath) && ArrayUtil.UpperBound(parts) >= 3)
                    {
                        // parts[3] exists only with four or more parts; with three, only the
                        // company logo is tried.
                        if (ArtworkResolver.HasPathFile(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + parts[3] + ".png"))
                        {
                            logoPath = AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + parts[3] + ".png";
                        }
                        else if (ArtworkResolver.HasPathFile(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + parts[3] + ".gif"))
                        {
                            logoPath = AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + parts[3] + ".gif";
                        }
                        else if (ArtworkResolver.HasPathFile(AppState.DataPath + "\\themes\\Default - Default\\LOGOS\\" + parts[3] + ".png"))
                        {
                            logoPath = AppState.DataPath + "\\themes\\Default - Default\\LOGOS\\" + parts[3] + ".png";
                        }
                        else if (ArtworkResolver.HasPathFile(AppState.DataPath + "\\themes\\Default - Default\\LOGOS\\" + parts[3] + ".gif"))
                        {
                            logoPath = AppState.DataPath + "\\themes\\Default - Default\\LOGOS\\" + parts[3] + ".gif";
                        }
                    }
                    // A logo is mandatory as well, so a missing one refuses the theme just like a
                    // missing wheel.
                    if (string.IsNullOrEmpty(logoPath))
                    {
                        DisposeSurface(ref SurfsnapWheelLogo);
                        DisposeSurface(ref SurfsnapSystemLogo);
                        return false;
                    }
                    logoPath = FileLogHelper.ResolveCasePath(logoPath);
                    wheelPath = FileLogHelper.ResolveCasePath(wheelPath);
                    UnityEngine.Color sampleColor = new UnityEngine.Color(0f, 0f, 0f);
                    // With no background image, a fixed dark color is used: about 17,17,19 on the
                    // 0 to 255 scale, since 0.0667 × 255 ≈ 17 and 0.0745 × 255 ≈ 19.
                    if (string.IsNullOrEmpty(backgroundPath))
                    {
                        sampleColor = new UnityEngine.Color(Convert.ToSingle(0.06666666666666667), Convert.ToSingle(0.06666666666666667), Convert.ToSingle(0.07450980392156863));
                    }
                    else
                    {
                        ImageView backgroundImage = null;
                        try
                        {
                            backgroundImage = new ImageView(backgroundPath, RenderState.ActiveView);
                            int lastColumn = backgroundImage.Texture.width - 1;
                            // Samples every 15th column from the left and, within each column,
                            // every 15th row from the bottom up. A column stops at the first pixel
                            // with any channel above 20 on the 0 to 255 scale. The break leaves
                            // only the inner loop, so each later column overwrites sampleColor.
                            // For an image 100 pixels wide the result comes from column 90: its
                            // lowest bright sample, or its topmost sample if none is bright.
                            for (int x = 0; x <= lastColumn; x += 15)
                            {
                                for (int y = backgroundImage.Texture.height - 1; y >= 0; y -= 15)
                                {
                                    try
                                    {
                                        sampleColor = backgroundImage.Texture.GetPixel(x, y);
                                        if (sampleColor.r * 255f > 20f | sampleColor.g * 255f > 20f | sampleColor.b * 255f > 20f)
                                        {
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // If the load above failed, backgroundImage is still null. This call then
                        // throws and is swallowed, and sampleColor keeps the last value read,
                        // which is black if nothing was read.
                        try
                        {
                            backgroundImage.ReleaseResources();
                            backgroundImage = null;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Converts the 0 to 1 floats to bytes. Convert.ToInt32 rounds halves to even,
                    // so 127.5 becomes 128 and 126.5 becomes 126.
                    Color baseColor = Color.FromArgb(Convert.ToInt32(sampleColor.r * 255f), Convert.ToInt32(sampleColor.g * 255f), Convert.ToInt32(sampleColor.b * 255f));
                    DisposeSurface(ref SurfsnapSystemLogo);
                    SurfsnapSystemLogo = new ImageView(FileLogHelper.ResolveCasePath(logoPath), RenderState.ActiveView);
                    DisposeSurface(ref SurfsnapWheelLogo);
                    SurfsnapWheelLogo = new ImageView(FileLogHelper.ResolveCasePath(wheelPath), RenderState.ActiveView);
                    DynamicThemeColor = Color.FromArgb((int)baseColor.R, (int)baseColor.G, (int)baseColor.B);
                    if (baseColor.R < 15 & baseColor.G < 15 & baseColor.B < 15)
                    {
                        DynamicThemeColor = Color.FromArgb(16, 16, 16);
                    }
                    // Each channel is inverted for the border color, for example 40,80,120 gives
                    // 215,175,135. The inversion uses baseColor, before the floor of 16 is
                    // applied.
                    Color inverseColor = Color.FromArgb(255 - baseColor.R, 255 - baseColor.G, 255 - baseColor.B);
                    DisposeSurface(ref SurfsnapBackground);
                    DisposeSurface(ref SurfsnapVideoBorder);
                    // The current target is saved so it can be restored after the two clears
                    // below. Otherwise later drawing would land in SurfsnapBackground.
                    UnityEngine.RenderTexture previousTarget = RenderState.ActiveView.GetRenderTarget();
                    UnityEngine.Color borderColor = new UnityEngine.Color(Convert.ToSingle(inverseColor.R / 255d), Convert.ToSingle(inverseColor.G / 255d), Convert.ToSingle(inverseColor.B / 255d));
                    UnityEngine.Color backgroundColor = new UnityEngine.Color(Convert.ToSingle(DynamicThemeColor.R / 255d), Convert.ToSingle(DynamicThemeColor.G / 255d), Convert.ToSingle(DynamicThemeColor.B / 255d));
                    // One canvas is reused for both surfaces. Reset clears it between uses so the
                    // second sizing starts fresh. The border surface is always 280 by 280.
                    Canvas canvas = new Canvas();
                    canvas.SetWidth(280);
                    canvas.SetHeight(280);
                    SurfsnapVideoBorder = new ImageView(canvas, RenderState.ActiveView);
                    RenderState.ActiveView.SetRenderTarget(SurfsnapVideoBorder.RenderTarget);
                    // GL.Clear(false, true, color) clears only the color buffer, not depth, which
                    // fills the whole border target with the inverse color.
                    UnityEngine.GL.Clear(false, true, borderColor);
                    canvas.Reset();
                    // Sized ThresholdHeight wide and ThresholdWidth high, the same full-screen
                    // size CreateSnapThread gives its video slot canvases.
                    canvas.SetWidth(AppState.ThresholdHeight);
                    canvas.SetHeight(AppState.ThresholdWidth);
                    SurfsnapBackground = new ImageView(canvas, RenderState.ActiveView);
                    RenderState.ActiveView.SetRenderTarget(SurfsnapBackground.RenderTarget);
                    UnityEngine.GL.Clear(false, true, backgroundColor);
                    canvas.Reset();
                    RenderState.ActiveView.SetRenderTarget(previousTarget);
                    return true;
                }
                catch (Exception)
                {
                }
                // Reached only when something in the artwork stage threw. The logo surfaces are
                // left as they were at that moment.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception outside the inner stage is logged by message and reported as
                // false.
                FileLogHelper.WriteLogLines(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Prepares the snapshot for AppState2.MediaFileName in four stages. First it resets the
        /// per-call flags. Then it computes a size limit, baseval, and a menu offset from screen
        /// state. Next it loads the still image, or opens and starts the video, and fits
        /// AppState.MaxWidth and MaxHeight to its shape. Finally it swaps the result into a
        /// snapshot slot. It returns true when a slot was filled or skipped for a blank snap. Load,
        /// path and video-start failures clear MediaFileName and return false.
        /// </summary>
        public static bool CreateSnapThread()
        {
            IntPtr DWndChanged = IntPtr.Zero;
            // Only r.Y feeds the clamps below. It holds AppState.HeightHint and is subtracted when
            // the box is kept within ThresholdWidth.
            Rectangle r = default(Rectangle);
            // Width and iXScale receive the loaded image's pixel width and height, with iXScale
            // holding the height. Both stay 0 when nothing was loaded.
            int Width = 0, iXScale = 0;
            ImageView aimage = null;
            AppState2.SnapChanged = false;
            bool keepTheme = false;
            try
            {
                // Every per-slot flag is cleared up front, so an early return never leaves a flag
                // set by a previous call.
                AppState2.Snap1IsVideo = false;
                AppState2.Snap2IsVideo = false;
                AppState2.Snap1KeepsTheme = false;
                AppState2.Snap2KeepsTheme = false;
                AppState2.Snap1HasThemeLayout = false;
                AppState2.Snap2HasThemeLayout = false;
                AppState2.Snap1Skipped = false;
                AppState2.Snap2Skipped = false;
                AppState2.Snap1ColorKeyed = false;
                AppState2.Snap2ColorKeyed = false;
                AppState.IsSyncFailed = false;
                AppState.IsSyncDone = false;
                Canvas snapCanvas = new Canvas();
                snapCanvas.Reset();
                // Example: with ThresholdWidth 1080 and LegacyVersion 0, menuheight is 160 + 55 +
                // 10 = 225. A ThresholdWidth of 480 or less always gives 160.
                int menuheight;
                if (AppState.ThresholdWidth > 480)
                {
                    menuheight = 160;
                    if (AppState.ThresholdWidth + AppState.LegacyVersion > 800)
                    {
                        menuheight = menuheight + 55;
                    }
                    if (AppState.ThresholdWidth + AppState.LegacyVersion > 1000)
                    {
                        menuheight = menuheight + 10;
                    }
                }
                else
                {
                    menuheight = 160;
                }
                // When AppState.IsBoxReady is set, this replaces the value above. It starts at 20,
                // adds 84 when silent, and adds ItemCount × 1.2 when dirty. With 50 items that is
                // 20 + 84 + 60 = 164.
                if (AppState.IsBoxReady)
                {
                    menuheight = 20;
                    if (AppState.IsSilent)
                    {
                        menuheight = menuheight + 84;
                    }
                    if (ViewState.IsDirty)
                    {
                        menuheight = menuheight + Convert.ToInt32(ViewState.ItemCount * 1.2);
                    }
                }
                // The scale steps add up: above 1 adds 30, above 1.5 adds 15 more, and above 3
                // adds 68 more. A scale of 4 therefore adds 113.
                if (AppState.Scale > 1d)
                {
                    menuheight = menuheight + 30;
                    if (AppState.Scale > 1.5)
                    {
                        menuheight = menuheight + 15;
                    }
                    if (AppState.Scale > 3d)
                    {
                        menuheight = menuheight + 68;
                    }
                }
                // AppState.IsRecovered overrides everything above. It uses the heights of the "W"
                // entries in menutextframe2 and Geometry.Hitboxes, scaled by 1.00033 and 2.001 and
                // rounded.
                if (AppState.IsRecovered)
                {
                    if (AppState.IsBoxReady)
                    {
                        menuheight = 20;
                        if (AppState.IsSilent)
                        {
                            menuheight = menuheight + Convert.ToInt32(AppState.MainWindow.menutextframe2[ArrayUtil.Asc("W")].Height * 1.00033);
                        }
                    }
                    else
                    {
                        menuheight = Convert.ToInt32(Surftopleft.GetHeight() + AppState.MainWindow.menutextframe2[ArrayUtil.Asc("W")].Height * 1.00033);
                    }
                    if (!AppState.IsTemporary)
                    {
                        menuheight = menuheight + Convert.ToInt32(Geometry.Hitboxes[ArrayUtil.Asc("W")].Height * 2.001);
                    }
                }

                // Example: PageIndex 300 gives 226 + Convert.ToInt32(276) = 502. With
                // ThresholdWidth 550 the next rule subtracts 589 - 550 = 39, giving 463.
                double baseval = 226 + Convert.ToInt32(AppState.PageIndex * 0.92);
                if (AppState.ThresholdWidth > 480 && AppState.ThresholdWidth < 600)
                {
                    baseval = baseval - (589 - AppState.ThresholdWidth);
                }
                // These checks run in order, so the smallest threshold that matches wins. Below
                // 481 the value is 215 + PageIndex, below 289 it is 200, and below 265 it is 190.
                if (AppState.ThresholdWidth < 481)
                {
                    baseval = 200 + AppState.PageIndex + 15;
                }
                if (AppState.ThresholdWidth < 289)
                {
                    baseval = 200;
                }
                if (AppState.ThresholdWidth < 265)
                {
                    baseval = 190;
                }

                double im;
                Image img2;
                Bitmap TempBitmap;
                Graphics iGraphics;
                // A selected screen layout sets baseval to the shorter side of its bounds and
                // menuheight to the bounds' Y. AppState.Opacity receives baseval in both branches.
                if (ScreenLayout.IsSelected)
                {
                    if (ScreenLayout.Current.Bounds.Width > ScreenLayout.Current.Bounds.Height)
                    {
                        baseval = ScreenLayout.Current.Bounds.Height;
                    }
                    else
                    {
                        baseval = ScreenLayout.Current.Bounds.Width;
                    }
                    menuheight = ScreenLayout.Current.Bounds.Y;
                    AppState.Opacity = baseval;
                }
                else
                {
                    AppState.Opacity = baseval;
                    // A video on a "V" or "HH" display in regex or multiline mode gets 25 more,
                    // unless the theme is one of the six art types listed.
                    if ((AppState.IsRegexMode | AppState.IsMultiline) & (AppState.CurrentDisplayDevice.Orientation == "V" | AppState.CurrentDisplayDevice.Orientation == "HH") & AppState2.IsVideo)
                    {
                        string pstrMediaType = ArrayUtil.LCase(AppState.CurrentDisplayDevice.Theme);
                        if (pstrMediaType != "marquee" && pstrMediaType != "panel" && pstrMediaType != "title" && pstrMediaType != "flyer" && pstrMediaType != "cabinet" && pstrMediaType != "cabinet3d")
                        {
                            baseval = baseval + 25;
                        }
                    }
                    // Recovered mode replaces baseval with PageCount × 0.95, for example 400 gives
                    // 380, and copies it to Opacity.
                    if (AppState.IsRecovered)
                    {
                        baseval = AppState.PageCount * 0.95;
                        AppState.Opacity = baseval;
                    }
                }
                r.Y = AppState.HeightHint;
                // Keeps the box inside ThresholdWidth on larger screens. The result simplifies to
                // ThresholdWidth - r.Y - 10. Example: with baseval 550, r.Y 100 and ThresholdWidth
                // 600, the check 657 > 600 fires and baseval becomes 490. The excluded ClipIndex
                // values use the menuheight rule further down instead.
                if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.ThresholdWidth > 290 && baseval + r.Y + 7 > AppState.ThresholdWidth)
                {
                    baseval = baseval - (baseval + r.Y - AppState.ThresholdWidth) - 10;
                }
                // Small-screen version of the same clamp. baseval is first divided by
                // (ThresholdHeight / ThresholdWidth / 1.333333333), a divisor that equals 1 when
                // ThresholdHeight is about 1.333 × ThresholdWidth, and the slack is 6.
                if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.ThresholdWidth <= 290 && Convert.ToInt32(baseval / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333)) + r.Y + 6 > AppState.ThresholdWidth)
                {
                    baseval = baseval - (Convert.ToInt32(baseval / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333)) + r.Y - AppState.ThresholdWidth) - 6;
                }
                if (!AppState.IsResizing)
                {
                    // Only ClipIndex 8, 229 and 3200 to 3500 reach this clamp, which uses
                    // menuheight + 5 in place of r.Y. Example: with baseval 500, menuheight 225
                    // and ThresholdWidth 600, 730 > 600 gives 600 - 225 - 5 = 370.
                    if (AppState.ClipIndex == 8 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 229)
                    {
                        if (AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.ThresholdWidth > 290 && baseval + menuheight + 5 > AppState.ThresholdWidth)
                        {
                            baseval = baseval - (baseval + menuheight + 5 - AppState.ThresholdWidth);
                        }
                    }
                }
                if (!AppState.IsResizing)
                {
                    if (AppState.ClipIndex == 8 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 229)
                    {
                        if (AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.ThresholdWidth <= 290 && Convert.ToInt32(baseval / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333)) + r.Y + 6 > AppState.ThresholdWidth)
                        {
                            baseval = baseval - (Convert.ToInt32(baseval / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333)) + r.Y - AppState.ThresholdWidth) - 6;
                        }
                    }
                }
                // The layout is re-applied after all the clamps, so a selected layout's bounds
                // always decide baseval.
                if (ScreenLayout.IsSelected)
                {
                    if (ScreenLayout.Current.Bounds.Width > ScreenLayout.Current.Bounds.Height)
                    {
                        baseval = ScreenLayout.Current.Bounds.Height;
                    }
                    else
                    {
                        baseval = ScreenLayout.Current.Bounds.Width;
                    }
                    menuheight = ScreenLayout.Current.Bounds.Y;
                    AppState.Opacity = baseval;
                }

                im = (double)AppState.ThresholdWidth / (double)AppState.ThresholdHeight;

                // im is 0.75 unless the program is resizing on a screen with ThresholdWidth of 289
                // or more. In that case it is ThresholdWidth / ThresholdHeight.
                if (AppState.ThresholdWidth < 289 || !AppState.IsResizing)
                {
                    im = 0.75;
                }

                img2 = null;
                // A video whose lower-cased name starts with "hdhomerun" skips the path check. Any
                // other name must pass IsValidDirectoryPath, or the name is cleared and the call
                // fails.
                if (!(ArrayUtil.InStr(ArrayUtil.LCase(AppState2.MediaFileName), "hdhomerun") == 1 & AppState2.IsVideo) && !ArtworkResolver.IsValidDirectoryPath(ref AppState2.MediaFileName))
                {
                    AppState2.MediaFileName = "";
                    return false;
                }

                try
                {
                    if (!AppState2.IsVideo)
                    {
                        // A blank snap is a 640 by 640 bitmap. The next branch loads theme art
                        // with per-extension flags: gif/apng use false,false, bmp/jpg/jpeg use
                        // false,true, and others use true,true. It applies only when
                        // ForceAspectFit, a listed ClipIndex or a "[\] " title holds, the program
                        // is neither resizing nor in kiosk mode, and the file lies under
                        // DataPath\THEMES\ but not under MEDIA\GAMEEX ARCADE. Everything else uses
                        // the default constructor.
                        if (AppState2.UseBlankSnap)
                        {
                            img2 = new Bitmap(640, 640);
                        }
                        else if ((((AppState2.ForceAspectFit || AppState.ClipIndex == 221 || AppState.ClipIndex == 670 || AppState.ClipIndex == 671 || AppState.ClipIndex == 672 || AppState.ClipIndex == 223 || AppState.ClipIndex == 225 || AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 227 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 8 || AppState.ClipIndex == 229 || AppState.ClipIndex == 2010 || ArrayUtil.InStr(AppState.CurrentDisplayDevice.Title, "[\\] ") == 1) && !AppState2.IsVideo && !AppState.IsResizing) & !(ArrayUtil.InStr(ArrayUtil.LCase(AppState2.MediaFileName), ArrayUtil.LCase(AppState.DataPath + "\\MEDIA\\GAMEEX ARCADE")) == 1) & !AppState2.IsKioskMode && ArrayUtil.InStr(ArrayUtil.LCase(AppState2.MediaFileName), ArrayUtil.LCase(AppState.DataPath) + ArrayUtil.LCase("\\THEMES\\")) > 0) & !AppState.IsResizing)
                        {
                            if (!AppState.IsResizing)
                            {
                                string extension = ArrayUtil.LCase(Path.GetExtension(AppState2.MediaFileName));
                                if (extension == ".gif" | extension == ".apng")
                                {
                                    aimage = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, false, false);
                                }
                                else if (extension == ".bmp" | extension == ".jpg" | extension == ".jpeg")
                                {
                                    aimage = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, false, true);
                                }
                                else
                                {
                                    aimage = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, true, true);
                                }
                            }
                            else
                            {
                                aimage = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, true, true);
                            }
                        }
                        else
                        {
                            aimage = new ImageView(AppState2.MediaFileName, RenderState.ActiveView);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any load exception clears the media name and fails the call. Nothing has
                    // been swapped into a slot at this point.
                    AppState2.MediaFileName = "";
                    return false;
                }

                if (img2 != null)
                {
                    Width = img2.Width;
                    iXScale = img2.Height;
                }
                if (aimage != null)
                {
                    Width = aimage.drawState.GetWidth();
                    iXScale = aimage.drawState.GetHeight();
                }
                // Default box: with baseval 400 and im 0.75, MaxWidth is 400 and MaxHeight is 300.
                // The portrait rule below gives 300 wide and 400 high instead.
                AppState.MaxHeight = Convert.ToInt32(im * baseval);
                AppState.MaxWidth = Convert.ToInt32(baseval);
                if (ArrayUtil.LCase(AppState.CurrentDisplayDevice.Orientation) == "v" | ArrayUtil.LCase(AppState.CurrentDisplayDevice.Orientation) == "hh")
                {
                    AppState.MaxHeight = Convert.ToInt32(baseval);
                    AppState.MaxWidth = Convert.ToInt32(AppState.MaxHeight * 0.75);
                }

                if (!AppState2.IsVideo & !AppState2.IsKioskMode)
                {
                    string orientation = ArrayUtil.LCase(AppState.CurrentDisplayDevice.Orientation);
                    if (orientation != "v" & orientation != "h" & orientation != "hh" & orientation != "hhh")
                    {
                        // These rules apply only when the display has no orientation code. The
                        // rules run in sequence and later ones override earlier ones. Example: an
                        // image 300 wide and 315 high with baseval 400 first gets 300 by 400. It
                        // is then nearly square, so MaxWidth becomes 300 / 315 × 400 ≈ 381. A
                        // square image matches none of the rules.
                        if (iXScale > Width + 10)
                        {
                            AppState.MaxHeight = Convert.ToInt32(baseval);
                            AppState.MaxWidth = Convert.ToInt32(AppState.MaxHeight * 0.75);
                        }
                        if (iXScale > Width && iXScale < Width + 20)
                        {
                            AppState.MaxHeight = Convert.ToInt32(baseval);
                            AppState.MaxWidth = Convert.ToInt32((double)Width / (double)iXScale * baseval);
                        }
                        if (iXScale < Width && iXScale > Width - 20)
                        {
                            AppState.MaxWidth = Convert.ToInt32(baseval);
                            AppState.MaxHeight = Convert.ToInt32((double)iXScale / (double)Width * baseval);
                        }
                    }

                    string theme = ArrayUtil.LCase(AppState.CurrentDisplayDevice.Theme);
                    string systemImage = AppState.CurrentDisplayDevice.SystemImage;
                    // Aspect-fit list: ForceAspectFit, the listed ClipIndex values, the art themes
                    // and system images, jukebox themes and "-|-" themes all fit the image exactly
                    // into a baseval square. Kiosk mode is excluded.
                    if ((ArrayUtil.InStr(AppState.CurrentDisplayDevice.Title, "[\\] ") == 1 || AppState2.ForceAspectFit || AppState.ClipIndex == 229 || AppState.ClipIndex == 4000 || AppState.ClipIndex == 4001 || AppState.ClipIndex == 4002 || AppState.ClipIndex == 670 || AppState.ClipIndex == 671 || AppState.ClipIndex == 672 || AppState.ClipIndex == 10 || AppState.ClipIndex == 40 || AppState.ClipIndex == 500 || AppState.ClipIndex == 1005 || AppState.ClipIndex == 410 || AppState.ClipIndex == 2012 || AppState.ClipIndex == 2013 || AppState.ClipIndex == 399 || AppState.ClipIndex == 116 || AppState.ClipIndex == 1 || AppState.ClipIndex == 5 || AppState.ClipIndex == 115 || AppState.ClipIndex == 114 || AppState.ClipIndex == 113 || AppState.ClipIndex == 112 || AppState.ClipIndex == 111 || AppState.ClipIndex == 110 || AppState.ClipIndex == 16 || AppState.ClipIndex == 18 || AppState.ClipIndex == 15 || AppState.ClipIndex == 13 || AppState.ClipIndex == 12 || AppState.ClipIndex == 11 || AppState.ClipIndex == 120 || AppState.ClipIndex == 121 || AppState.ClipIndex == 221 || AppState.ClipIndex == 223 || AppState.ClipIndex == 225 || AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 227 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 3 || theme == "cabinet" || theme == "cabinet3d" || theme == "title" || theme == "marquee" || theme == "flyer" || theme == "panel" || systemImage == "CART" || systemImage == "MARQUEE" || systemImage == "CONTROLS" || systemImage == "INSTRUCTIONS" || systemImage == "BOX" || systemImage == "CUSTOMART1" || systemImage == "CUSTOMART2" || systemImage == "CUSTOMART3" || systemImage == "CUSTOMART4" || systemImage == "CUSTOMART5" || theme == "juke" || ArrayUtil.Contains(theme, "-|-") || AppState.CurrentDisplayDevice.Tag == "||typejke||") & !AppState2.IsKioskMode)
                    {
                        // The && operators bind tighter than ||, so ForceAspectFit alone is
                        // enough. Otherwise the device title must differ from the album emulator,
                        // and neither theme nor special may be "-|-Last-|-".
                        if (AppState2.ForceAspectFit || AppState.CurrentDisplayDevice.Title != EmulatorInfo.Record.AlbumEmulator && AppState.CurrentDisplayDevice.Theme != "-|-Last-|-" && AppState.CurrentDisplayDevice.Special != "-|-Last-|-")
                        {
                            // Example: a 640 by 480 image with baseval 400 gives 400 by 300. A
                            // square image gives 400 by 400.
                            if (iXScale > Width)
                            {
                                AppState.MaxHeight = Convert.ToInt32(baseval);
                                AppState.MaxWidth = Convert.ToInt32((double)Width / (double)iXScale * baseval);
                            }
                            if (iXScale < Width)
                            {
                                AppState.MaxWidth = Convert.ToInt32(baseval);
                                AppState.MaxHeight = Convert.ToInt32((double)iXScale / (double)Width * baseval);
                            }
                            if (iXScale == Width)
                            {
                                AppState.MaxWidth = Convert.ToInt32(baseval);
                                AppState.MaxHeight = Convert.ToInt32(baseval);
                            }
                        }
                    }
                }
                // Small screen without input enabled: MaxHeight is divided by the same ratio
                // factor used above. It is then clamped to ThresholdWidth - r.Y - 4 when it would
                // overflow.
                if (AppState.ThresholdWidth < 289 && !AppState.IsInputEnabled)
                {
                    AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333));
                    if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.MaxHeight + r.Y + 4 > AppState.ThresholdWidth)
                    {
                        AppState.MaxHeight = AppState.MaxHeight - (AppState.MaxHeight + r.Y - AppState.ThresholdWidth) - 4;
                    }
                }

                // When resizing, the box is scaled to fill the screen. Example: a 400 by 300 box
                // with ThresholdWidth 1080 and ThresholdHeight 1920 gives a yaspect of 3.6. The
                // scaled width of 1440 fits, so the result is 1439 by 1079. If the scaled width
                // overflowed by more than 8, the width ratio would be used instead.
                if (AppState.IsResizing)
                {
                    double yaspect, xaspect;
                    yaspect = (double)AppState.ThresholdWidth / (double)AppState.MaxHeight;
                    xaspect = (double)AppState.ThresholdHeight / (double)AppState.MaxWidth;
                    if (Convert.ToInt32(yaspect * AppState.MaxWidth) - 8 > AppState.ThresholdHeight)
                    {
                        yaspect = xaspect;
                    }
                    AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight * yaspect) - 1;
                    AppState.MaxWidth = Convert.ToInt32(yaspect * AppState.MaxWidth) - 1;
                }

                if (AppState.IsResizing)
                {
                    r.X = 0;
                    r.Y = 0;
                    r.Width = AppState.ThresholdHeight;
                    r.Height = AppState.ThresholdWidth;
                }

                TempBitmap = null;
                iGraphics = null;
                // A layout rectangle fits the box by the smaller ratio. Example: bounds of 500 by
                // 300 with a 400 by 300 box gives a width ratio of 1.25, but 375 overflows 300, so
                // the ratio 1.0 is used and the box stays 400 by 300.
                if (!AppState.IsResizing && ScreenLayout.IsSelected)
                {
                    double i7;
                    i7 = (double)ScreenLayout.Current.Bounds.Width / (double)AppState.MaxWidth;
                    if (AppState.MaxHeight * i7 > ScreenLayout.Current.Bounds.Height)
                    {
                        i7 = (double)ScreenLayout.Current.Bounds.Height / (double)AppState.MaxHeight;
                    }
                    AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight * i7);
                    AppState.MaxWidth = Convert.ToInt32(AppState.MaxWidth * i7);
                }
                AppState.Comment = AppState.CurrentDisplayDevice.Orientation;

                if (!AppState2.IsVideo)
                {
                    // A still image replaces any playing video, so the player is stopped, torn
                    // down and initialized again.
                    if (ArrayUtil.ToBoolean(Functions.IsPlaying()))
                    {
                        Functions.StopVideoWait();
                        Functions.UnInitializeVideoPlayer();
                        Functions.InitializeVideoPlayer();
                    }
                    if (!AppState2.UseBlankSnap)
                    {
                        if (!AppState.IsResizing)
                        {
                            int snapWidth = AppState.MaxWidth;
                            int snapHeight = AppState.MaxHeight;
                            snapCanvas.SetWidth(snapWidth);
                            snapCanvas.SetHeight(snapHeight);
                            if (img2 != null)
                            {
                                TempBitmap = new Bitmap(snapWidth, snapHeight);
                                iGraphics = Graphics.FromImage(TempBitmap);
                                iGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                iGraphics.CompositingQuality = CompositingQuality.HighQuality;
                                iGraphics.SmoothingMode = SmoothingMode.HighQuality;
                                iGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                            }
                            if (img2 != null)
                            {
                                iGraphics.DrawImage(img2, 0, 0, snapWidth, snapHeight);
                            }
                        }
                    }
                    ResourceReleaser.ReleaseImage(ref img2);
                }
                else
                {
                    ResourceReleaser.ReleaseImage(ref img2);
                    if (ArrayUtil.ToBoolean(Functions.IsPlaying()))
                    {
                        if (AppState.IsSyncBusy)
                        {
                            Functions.StopVideoWait();
                        }
                        Functions.UnInitializeVideoPlayer();
                        Functions.InitializeVideoPlayer();
                    }
                    // Audio starts only if AppState.UseDefaults is set and the Bass channel held
                    // in ItemCount is not already playing. Muted mode opens the video with audio
                    // off regardless.
                    bool playAudio = AppState.UseDefaults;
                    if (playAudio && AppState.ItemCount != 0 && Bass.ChannelIsActive(AppState.ItemCount) == Bass.PlayingMode.Playing)
                    {
                        playAudio = false;
                    }
                    if (AppState.IsMuted)
                    {
                        if (Functions.OpenVideo(AppState2.MediaFileName, DWndChanged, false, true) != 1)
                        {
                            AppState2.MediaFileName = "";
                            return false;
                        }
                    }
                    else
                    {
                        if (Functions.OpenVideo(AppState2.MediaFileName, DWndChanged, playAudio, true) != 1)
                        {
                            AppState2.MediaFileName = "";
                            return false;
                        }
                    }
                    // After opening an .m4v file, the code waits through Converter.Wait(20) before
                    // going on.
                    if (ArrayUtil.LCase(ArrayUtil.Replace(Path.GetExtension(AppState2.MediaFileName), ".", "")) == "m4v")
                    {
                        Converter.Wait(20);
                    }
                    // During a sync, an audio stream is created from the media name with ".mng"
                    // replaced by ".mp3". Names without ".mng" are used unchanged. A failure here
                    // is ignored.
                    if (AppState.IsSyncBusy)
                    {
                        if (playAudio)
                        {
                            try
                            {
                                AudioStream.Handle = Bass.BASS_StreamCreateFile(Bass.BassBool.BassFalse, ArrayUtil.Replace(AppState2.MediaFileName, ".mng", ".mp3"), 0L, 0L, Bass.StreamCreateFile.BASS_CREATEFILE_DEFAULT);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Any result other than 1 from StartVideo fails the call and clears the media
                    // name.
                    if (Functions.StartVideo() != 1)
                    {
                        AppState2.MediaFileName = "";
                        return false;
                    }
                    // For these ClipIndex values, a local file seeks to one fifteenth of its
                    // duration, so a 900 second video starts at 60. URLs starting with http or
                    // https are not seeked.
                    if (AppState.ClipIndex == 110 || AppState.ClipIndex == 40 || AppState.ClipIndex == 399 || AppState.ClipIndex == 410 || AppState.ClipIndex == 1005 || AppState.ClipIndex == 121 || AppState.ClipIndex == 2012)
                    {
                        if (!(ArrayUtil.InStr(ArrayUtil.LCase(AppState2.MediaFileName), "http:/") == 1) & !(ArrayUtil.InStr(ArrayUtil.LCase(AppState2.MediaFileName), "https:/") == 1))
                        {
                            Functions.SeekWait(Convert.ToInt64(Functions.GetVideoDuration() / 15d));
                        }
                    }
                    // All other ClipIndex values seek to AppState.ChunkSize, but only when it is
                    // positive.
                    if (AppState.ClipIndex != 110 && AppState.ClipIndex != 40 && AppState.ClipIndex != 399 && AppState.ClipIndex != 410 && AppState.ClipIndex != 1005 && AppState.ClipIndex != 121 && AppState.ClipIndex != 2012 && AppState.ClipIndex != 670 && AppState.ClipIndex != 671 && AppState.ClipIndex != 672 && AppState.ClipIndex != 4000 && AppState.ClipIndex != 4001 && AppState.ClipIndex != 4002 && AppState.ChunkSize > 0L)
                    {
                        Functions.Seek(AppState.ChunkSize);
                    }
                    string mediaExtension = ArrayUtil.LCase(ArrayUtil.Replace(Path.GetExtension(AppState2.MediaFileName), ".", ""));
                    // Karaoke-type files (kar, cdg, zip) also start the Bass stream and move it to
                    // one third of its length.
                    if (mediaExtension == "kar" || mediaExtension == "cdg" || mediaExtension == "zip")
                    {
                        if (playAudio)
                        {
                            Bass.BASS_ChannelPlay(AudioStream.Handle, 0);
                            Bass.BASS_ChannelSetPosition(AudioStream.Handle, Convert.ToInt64(Bass.BASS_ChannelGetLength(AudioStream.Handle, 0) / 3d), 0);
                        }
                    }
                    if (AppState.IsSyncBusy)
                    {
                        if (playAudio)
                        {
                            try
                            {
                                Bass.BASS_ChannelPlay(AudioStream.Handle, 1);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                if (AppState.IsResizing)
                {
                    if (MediaExtensions.VideoFlagC)
                    {
                        // The byte cast of an int wraps, so SpacingX must stay within 0 to 255 for
                        // the result to mean 255 - SpacingX. For example, SpacingX 55 gives an
                        // alpha of 200.
                        AppState.Alpha = (byte)(255 - AppState.SpacingX);
                    }
                    else
                    {
                        AppState.Alpha = 0;
                    }
                }
                snapCanvas.Reset();
                if (AppState2.IsVideo)
                {
                    // Alpha blending is turned on for the video canvas only when resizing with a
                    // nonzero alpha.
                    if (AppState.IsResizing && AppState.Alpha > 0)
                    {
                        snapCanvas.Settings.UseAlpha = true;
                    }
                    // The canvas takes the video's pixel size. That size is recorded in
                    // TrackNumber and DiscNumber, and the aspect size in Duration and Bitrate.
                    snapCanvas.SetWidth(Functions.GetVideoSize().width);
                    snapCanvas.SetHeight(Functions.GetVideoSize().height);
                    AppState.TrackNumber = snapCanvas.GetWidth();
                    AppState.DiscNumber = snapCanvas.GetHeight();
                    var videoAspect = Functions.GetVideoAspectSize();
                    AppState.Duration = videoAspect.width;
                    AppState.Bitrate = videoAspect.height;
                    if (!ScreenLayout.IsSelected)
                    {
                        string orientation = ArrayUtil.LCase(AppState.CurrentDisplayDevice.Orientation);
                        double widthRatio = (double)videoAspect.width / (double)videoAspect.height;
                        if (orientation != "v" & orientation != "h" & orientation != "hh" & orientation != "hhh")
                        {
                            // Tall video under 190 wide that is not widescreen gets a landscape
                            // box of baseval by 0.75 × baseval. For example, 160 by 200 with
                            // baseval 400 gives 400 by 300.
                            if (videoAspect.height > videoAspect.width * 1.1 & videoAspect.width < 190 && !(widthRatio > 1.7 & widthRatio < 2.51))
                            {
                                AppState.MaxWidth = Convert.ToInt32(baseval);
                                AppState.MaxHeight = Convert.ToInt32(AppState.MaxWidth * 0.75);
                            }
                            else if (widthRatio > 1.7 & widthRatio < 2.51 & !ScreenLayout.IsSelected)
                            {
                                AppState.MaxWidth = Convert.ToInt32(baseval);
                                AppState.MaxHeight = Convert.ToInt32(AppState.MaxWidth * ((double)videoAspect.height / (double)videoAspect.width));
                                if (AppState.ThresholdWidth < 289 && !AppState.IsInputEnabled)
                                {
                                    AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333));
                                    if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.MaxHeight + r.Y + 4 > AppState.ThresholdWidth)
                                    {
                                        AppState.MaxHeight = AppState.MaxHeight - (AppState.MaxHeight + r.Y - AppState.ThresholdWidth) - 4;
                                    }
                                }
                            }
                            else if ((double)videoAspect.height / (double)videoAspect.width > 1.138)
                            {
                                AppState.MaxHeight = Convert.ToInt32(baseval);
                                AppState.MaxWidth = Convert.ToInt32(AppState.MaxHeight * 0.75);
                                if (AppState.ThresholdWidth < 289 && !AppState.IsInputEnabled)
                                {
                                    AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333));
                                    if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.MaxHeight + r.Y + 4 > AppState.ThresholdWidth)
                                    {
                                        AppState.MaxHeight = AppState.MaxHeight - (AppState.MaxHeight + r.Y - AppState.ThresholdWidth) - 4;
                                    }
                                }
                            }
                        }
                        else if ((orientation == "v" | orientation == "hh") && widthRatio > 1.2)
                        {
                            AppState.MaxHeight = Convert.ToInt32(im * baseval);
                            AppState.MaxWidth = Convert.ToInt32(baseval);
                            if (AppState.ThresholdWidth < 289 && !AppState.IsInputEnabled)
                            {
                                AppState.MaxHeight = Convert.ToInt32(AppState.MaxHeight / ((double)AppState.ThresholdHeight / (double)AppState.ThresholdWidth / 1.333333333));
                                if (!AppState.IsResizing && AppState.ClipIndex != 8 && !(AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500) && AppState.ClipIndex != 229 && AppState.ClipIndex != 800 && AppState.ClipIndex != 801 && AppState.MaxHeight + r.Y + 4 > AppState.ThresholdWidth)
                                {
                                    AppState.MaxHeight = AppState.MaxHeight - (AppState.MaxHeight + r.Y - AppState.ThresholdWidth) - 4;
                                }
                            }
                        }
                    }
                }
                // The final box is recorded here for use outside this method.
                AppState.GridColumns = AppState.MaxWidth;
                AppState.GridRows = AppState.MaxHeight;

                // AppState.PanelColumns picks the slot. Values 2 or 1 fill Surfsnap1 and reset it
                // to 0; any other value fills Surfsnap2 and sets it to 1. Starting from 0, calls
                // go to slot 2, slot 1, slot 2 and so on. The other slot is left untouched while
                // the new one is built.
                if (AppState.PanelColumns == 2)
                {
                    AppState.PanelColumns = 0;
                    Surfsnap1bakRotated = false;
                    // The slot's fade starts from SyncCount, truncated to a byte. Devices tagged
                    // "||TEXT||" or "---TEXT---" keep SyncCount and the theme fade value. All
                    // other devices reset both to 0.
                    AppState2.Snap1Fade = (byte)AppState.SyncCount;
                    AppState2.Snap1FadeStart = AppState2.Snap1Fade;
                    if (AppState.CurrentDisplayDevice.Tag != "||TEXT||" && AppState.CurrentDisplayDevice.Tag != "---TEXT---")
                    {
                        AppState.SyncCount = 0;
                        AppState.MainWindow.FadeAlphaBlendValueTheme = 0;
                    }
                    if (AppState2.IsVideo)
                    {
                        // The current theme is kept when the video sits in the same folder as the
                        // Daphne folder (for ClipIndex 9, 1002 or the [DAPHNE] emulator).
                        // Otherwise it is kept when the folder matches the selected launcher
                        // entry's media folder or the last video folder. Folder names are compared
                        // without regard to case.
                        if (AppState.ClipIndex == 9 || AppState.ClipIndex == 1002 || AppState.CurrentDisplayDevice.Emulator == "[DAPHNE]")
                        {
                            if (!string.IsNullOrEmpty(AppState2.DaphneFolder) && AppState2.DaphneFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                        }
                        else
                        {
                            if (LauncherState.Height >= 0 & LauncherState.Height <= ArrayUtil.UpperBound(LauncherState.Entries) && !string.IsNullOrEmpty(LauncherState.Entries[LauncherState.Height].MediaFolder) && LauncherState.Entries[LauncherState.Height].MediaFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                            // An empty name fails here, after the folder comparison above, and the
                            // name is not cleared.
                            if (string.IsNullOrEmpty(AppState2.MediaFileName))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(AppState2.LastVideoFolder) && AppState2.LastVideoFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                        }
                        Surfsnap1bakRotated = false;
                        // A new dynamic theme is attempted only when no folder match kept the old
                        // one. Success marks the slot as having a theme layout and records the
                        // media name in CurrentStatus.
                        if (!keepTheme && MeCreatedynamicTheme())
                        {
                            AppState.CurrentStatus = AppState2.MediaFileName;
                            keepTheme = true;
                            AppState2.Snap1HasThemeLayout = true;
                        }
                        // SurfsnapVideo is built while the canvas still has the video's pixel
                        // size. The canvas is then resized to full screen, so the slot surface
                        // below gets screen size while SurfsnapVideo keeps video size.
                        if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                        {
                            DisposeSurface(ref SurfsnapVideo);
                            SurfsnapVideo = new ImageView(snapCanvas, RenderState.ActiveView);
                        }
                        if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                        {
                            snapCanvas.SetWidth(AppState.ThresholdHeight);
                            snapCanvas.SetHeight(AppState.ThresholdWidth);
                            // In regex mode the two screen dimensions are swapped and the rotated
                            // flag is set for slot 1.
                            if (AppState.IsRegexMode)
                            {
                                snapCanvas.SetWidth(AppState.ThresholdWidth);
                                snapCanvas.SetHeight(AppState.ThresholdHeight);
                                Surfsnap1bakRotated = true;
                            }
                        }
                        lock (synclockSurfSnap1)
                        {
                            // Both old surfaces are released before the new ones are made. The
                            // backup is always built from the new surface's drawState with flags
                            // false,true.
                            DisposeSurface(ref Surfsnap1bak);
                            DisposeSurface(ref Surfsnap1);
                            if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                            {
                                if (AppState2.Snap1HasThemeLayout)
                                {
                                    Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView, false, true);
                                    Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                                }
                                else
                                {
                                    Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView);
                                    Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                                }
                            }
                            else
                            {
                                Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView);
                                Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                            }
                            // In this branch the texture is validated inside the lock. The
                            // PanelColumns == 1 branch does it after leaving the lock.
                            Surfsnap1.ValidateTexture(0);
                        }
                        // PanelRows 0 and SelectedSurfsnap record slot 1 as current. During a
                        // sync, IsSyncFailed is set, while slot 2 sets IsSyncDone instead.
                        AppState.PanelRows = 0;
                        SelectedSurfsnap = Surfsnap1;
                        AppState2.Snap1IsVideo = true;
                        AppState2.Snap1KeepsTheme = keepTheme;
                        if (AppState.IsSyncBusy)
                        {
                            AppState.IsSyncFailed = true;
                        }
                    }
                    else if (!AppState2.UseBlankSnap)
                    {
                        if (AppState.IsResizing)
                        {
                            snapCanvas.FillScreen = true;
                        }
                        lock (synclockSurfSnap1)
                        {
                            DisposeSurface(ref Surfsnap1bak);
                            DisposeSurface(ref Surfsnap1);
                            // The loaded aimage becomes the slot surface itself, and this slot now
                            // owns it. If nothing was preloaded, the file is loaded again with
                            // flags false,true.
                            if (aimage != null)
                            {
                                Surfsnap1 = aimage;
                            }
                            else
                            {
                                Surfsnap1 = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, false, true);
                            }
                            if (Surfsnap1 != null)
                            {
                                Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                            }
                        }
                        AppState.PanelRows = 0;
                        SelectedSurfsnap = Surfsnap1;
                        ResourceReleaser.ReleaseBitmap(ref TempBitmap);
                        ResourceReleaser.ReleaseGraphics(ref iGraphics);
                    }
                    else
                    {
                        // A blank snap fills no slot. It only marks slot 1 as skipped, and the
                        // method still returns true.
                        AppState2.Snap1Skipped = true;
                    }
                    // The color key is applied only to a loaded still image that was not blank,
                    // outside the last-game themes, for the listed ClipIndex values or "[\] "
                    // titles, and not while resizing.
                    if (!AppState2.UseBlankSnap & !AppState2.IsVideo && AppState.CurrentDisplayDevice.Theme != "-|-LASTGAME-|-" && AppState.CurrentDisplayDevice.Theme != "-|-Last-|-" && AppState.CurrentDisplayDevice.Special != "-|-Last-|-" && (AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 221 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 227 || AppState.ClipIndex == 223 || AppState.ClipIndex == 225 || AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5 || AppState.ClipIndex == 2010 || AppState.ClipIndex == 8 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 229 || ArrayUtil.InStr(AppState.CurrentDisplayDevice.Title, "[\\] ") == 1) && (!AppState.IsResizing && !AppState2.IsVideo))
                    {
                        Surfsnap1.SetStyle(8, colorKey);
                        AppState2.Snap1ColorKeyed = true;
                    }
                }
                else if (AppState.PanelColumns == 1)
                {
                    // Second path into slot 1, followed when PanelColumns is 1. The steps match
                    // the branch above, except the non-theme, inactive case passes true to the
                    // canvas constructor, and ValidateTexture runs after the lock is released.
                    AppState.PanelColumns = 0;
                    Surfsnap1bakRotated = false;
                    AppState2.Snap1Fade = (byte)AppState.SyncCount;
                    AppState2.Snap1FadeStart = AppState2.Snap1Fade;
                    if (AppState.CurrentDisplayDevice.Tag != "||TEXT||" && AppState.CurrentDisplayDevice.Tag != "---TEXT---")
                    {
                        AppState.SyncCount = 0;
                        AppState.MainWindow.FadeAlphaBlendValueTheme = 0;
                    }
                    if (AppState2.IsVideo)
                    {
                        if (AppState.ClipIndex == 9 || AppState.ClipIndex == 1002 || AppState.CurrentDisplayDevice.Emulator == "[DAPHNE]")
                        {
                            if (!string.IsNullOrEmpty(AppState2.DaphneFolder) && AppState2.DaphneFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                        }
                        else
                        {
                            if (LauncherState.Height >= 0 & LauncherState.Height <= ArrayUtil.UpperBound(LauncherState.Entries) && !string.IsNullOrEmpty(LauncherState.Entries[LauncherState.Height].MediaFolder) && LauncherState.Entries[LauncherState.Height].MediaFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                            if (string.IsNullOrEmpty(AppState2.MediaFileName))
                            {
                                return false;
                            }
                            // The & operator evaluates both sides, and the compared folder is
                            // lower-cased with ArrayUtil.LCase rather than ToLower.
                            if (!string.IsNullOrEmpty(AppState2.LastVideoFolder) & !string.IsNullOrEmpty(AppState2.MediaFileName) && AppState2.LastVideoFolder.ToLower() == ArrayUtil.LCase(Path.GetDirectoryName(AppState2.MediaFileName)))
                            {
                                keepTheme = true;
                            }
                        }
                        Surfsnap1bakRotated = false;
                        if (!keepTheme && MeCreatedynamicTheme())
                        {
                            AppState.CurrentStatus = AppState2.MediaFileName;
                            keepTheme = true;
                            AppState2.Snap1HasThemeLayout = true;
                        }
                        if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                        {
                            DisposeSurface(ref SurfsnapVideo);
                            SurfsnapVideo = new ImageView(snapCanvas, RenderState.ActiveView);
                        }
                        if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                        {
                            snapCanvas.SetWidth(AppState.ThresholdHeight);
                            snapCanvas.SetHeight(AppState.ThresholdWidth);
                            if (AppState.IsRegexMode)
                            {
                                snapCanvas.SetWidth(AppState.ThresholdWidth);
                                snapCanvas.SetHeight(AppState.ThresholdHeight);
                                Surfsnap1bakRotated = true;
                            }
                        }
                        lock (synclockSurfSnap1)
                        {
                            DisposeSurface(ref Surfsnap1bak);
                            DisposeSurface(ref Surfsnap1);
                            if (AppState2.Snap1HasThemeLayout | RenderState.IsActive)
                            {
                                if (AppState2.Snap1HasThemeLayout)
                                {
                                    Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView, false, true);
                                    Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                                }
                                else
                                {
                                    Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView);
                                    Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                                }
                            }
                            else
                            {
                                // Neither a theme layout nor an active render state: the surface
                                // is built with the single true flag, the same as in slot 2.
                                Surfsnap1 = new ImageView(snapCanvas, RenderState.ActiveView, true);
                                Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                            }
                        }
                        AppState.PanelRows = 0;
                        SelectedSurfsnap = Surfsnap1;
                        Surfsnap1.ValidateTexture(0);
                        AppState2.Snap1IsVideo = true;
                        AppState2.Snap1KeepsTheme = keepTheme;
                        if (AppState.IsSyncBusy)
                        {
                            AppState.IsSyncFailed = true;
                        }
                    }
                    else if (!AppState2.UseBlankSnap)
                    {
                        if (AppState.IsResizing)
                        {
                            snapCanvas.FillScreen = true;
                        }
                        lock (synclockSurfSnap1)
                        {
                            DisposeSurface(ref Surfsnap1bak);
                            DisposeSurface(ref Surfsnap1);
                            if (aimage != null)
                            {
                                Surfsnap1 = aimage;
                            }
                            else
                            {
                                Surfsnap1 = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, false, true);
                            }
                            if (Surfsnap1 != null)
                            {
                                Surfsnap1bak = new ImageView(Surfsnap1.drawState, RenderState.ActiveView, false, true);
                            }
                        }
                        AppState.PanelRows = 0;
                        SelectedSurfsnap = Surfsnap1;
                        ResourceReleaser.ReleaseBitmap(ref TempBitmap);
                        ResourceReleaser.ReleaseGraphics(ref iGraphics);
                    }
                    else
                    {
                        AppState2.Snap1Skipped = true;
                    }
                    if (!AppState2.UseBlankSnap & !AppState2.IsVideo && AppState.CurrentDisplayDevice.Theme != "-|-LASTGAME-|-" && AppState.CurrentDisplayDevice.Theme != "-|-Last-|-" && AppState.CurrentDisplayDevice.Special != "-|-Last-|-" && (AppState.ClipIndex == 221 || AppState.ClipIndex == 223 || AppState.ClipIndex == 225 || AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 227 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5 || AppState.ClipIndex == 2010 || AppState.ClipIndex == 8 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 229 || ArrayUtil.InStr(AppState.CurrentDisplayDevice.Title, "[\\] ") == 1) && (!AppState.IsResizing && !AppState2.IsVideo))
                    {
                        Surfsnap1.SetStyle(8, colorKey);
                        AppState2.Snap1ColorKeyed = true;
                    }
                }
                else
                {
                    // Slot 2 path. Setting PanelColumns to 1 sends the next call to slot 1. The
                    // rest mirrors slot 1 but uses synclockSurfSnap2 and the Snap2 flags.
                    AppState.PanelColumns = 1;
                    Surfsnap2bakRotated = false;
                    AppState2.Snap2Fade = (byte)AppState.SyncCount;
                    AppState2.Snap2FadeStart = AppState2.Snap2Fade;
                    if (AppState.CurrentDisplayDevice.Tag != "||TEXT||" && AppState.CurrentDisplayDevice.Tag != "---TEXT---")
                    {
                        AppState.SyncCount = 0;
                        AppState.MainWindow.FadeAlphaBlendValueTheme = 0;
                    }
                    if (AppState2.IsVideo)
                    {
                        if (AppState.ClipIndex == 9 || AppState.ClipIndex == 1002 || AppState.CurrentDisplayDevice.Emulator == "[DAPHNE]")
                        {
                            if (!string.IsNullOrEmpty(AppState2.DaphneFolder) && AppState2.DaphneFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                        }
                        else
                        {
                            if (LauncherState.Height >= 0 & LauncherState.Height <= ArrayUtil.UpperBound(LauncherState.Entries) && !string.IsNullOrEmpty(LauncherState.Entries[LauncherState.Height].MediaFolder) && LauncherState.Entries[LauncherState.Height].MediaFolder.ToLower() == Path.GetDirectoryName(AppState2.MediaFileName).ToLower())
                            {
                                keepTheme = true;
                            }
                            if (string.IsNullOrEmpty(AppState2.MediaFileName))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(AppState2.LastVideoFolder) & !string.IsNullOrEmpty(AppState2.MediaFileName) && AppState2.LastVideoFolder.ToLower() == ArrayUtil.LCase(Path.GetDirectoryName(AppState2.MediaFileName)))
                            {
                                keepTheme = true;
                            }
                        }
                        Surfsnap2bakRotated = false;
                        if (!keepTheme && MeCreatedynamicTheme())
                        {
                            AppState.CurrentStatus = AppState2.MediaFileName;
                            keepTheme = true;
                            AppState2.Snap2HasThemeLayout = true;
                        }
                        if (AppState2.Snap2HasThemeLayout | RenderState.IsActive)
                        {
                            DisposeSurface(ref SurfsnapVideo);
                            SurfsnapVideo = new ImageView(snapCanvas, RenderState.ActiveView);
                        }
                        if (AppState2.Snap2HasThemeLayout | RenderState.IsActive)
                        {
                            snapCanvas.SetWidth(AppState.ThresholdHeight);
                            snapCanvas.SetHeight(AppState.ThresholdWidth);
                            if (AppState.IsRegexMode)
                            {
                                snapCanvas.SetWidth(AppState.ThresholdWidth);
                                snapCanvas.SetHeight(AppState.ThresholdHeight);
                                Surfsnap2bakRotated = true;
                            }
                        }
                        lock (synclockSurfSnap2)
                        {
                            DisposeSurface(ref Surfsnap2bak);
                            DisposeSurface(ref Surfsnap2);
                            if (AppState2.Snap2HasThemeLayout | RenderState.IsActive)
                            {
                                if (AppState2.Snap2HasThemeLayout)
                                {
                                    Surfsnap2 = new ImageView(snapCanvas, RenderState.ActiveView, false, true);
                                    Surfsnap2bak = new ImageView(Surfsnap2.drawState, RenderState.ActiveView, false, true);
                                }
                                else
                                {
                                    Surfsnap2 = new ImageView(snapCanvas, RenderState.ActiveView);
                                    Surfsnap2bak = new ImageView(Surfsnap2.drawState, RenderState.ActiveView, false, true);
                                }
                            }
                            else
                            {
                                Surfsnap2 = new ImageView(snapCanvas, RenderState.ActiveView, true);
                                Surfsnap2bak = new ImageView(Surfsnap2.drawState, RenderState.ActiveView, false, true);
                            }
                            Surfsnap2.ValidateTexture(0);
                        }
                        // PanelRows 1 marks slot 2 as current. A sync in progress is marked done
                        // here.
                        AppState.PanelRows = 1;
                        SelectedSurfsnap = Surfsnap2;
                        AppState2.Snap2IsVideo = true;
                        AppState2.Snap2KeepsTheme = keepTheme;
                        if (AppState.IsSyncBusy)
                        {
                            AppState.IsSyncDone = true;
                        }
                    }
                    else if (!AppState2.UseBlankSnap)
                    {
                        // Unlike slot 1, this image path never sets FillScreen on the canvas when
                        // resizing.
                        lock (synclockSurfSnap2)
                        {
                            DisposeSurface(ref Surfsnap2bak);
                            DisposeSurface(ref Surfsnap2);
                            if (aimage != null)
                            {
                                Surfsnap2 = aimage;
                            }
                            else
                            {
                                Surfsnap2 = new ImageView(AppState2.MediaFileName, RenderState.ActiveView, false, true);
                            }
                            if (Surfsnap2 != null)
                            {
                                Surfsnap2bak = new ImageView(Surfsnap2.drawState, RenderState.ActiveView, false, true);
                            }
                        }
                        AppState.PanelRows = 1;
                        SelectedSurfsnap = Surfsnap2;
                        ResourceReleaser.ReleaseBitmap(ref TempBitmap);
                        ResourceReleaser.ReleaseGraphics(ref iGraphics);
                    }
                    else
                    {
                        AppState2.Snap2Skipped = true;
                    }
                    // Same color-key rule as slot 1, split into nested checks. The flag is set
                    // before SetStyle runs.
                    if (!AppState2.UseBlankSnap & !AppState2.IsVideo && AppState.CurrentDisplayDevice.Theme != "-|-LASTGAME-|-" && AppState.CurrentDisplayDevice.Theme != "-|-Last-|-" && AppState.CurrentDisplayDevice.Special != "-|-Last-|-")
                    {
                        if (AppState.ClipIndex == 221 || AppState.ClipIndex == 223 || AppState.ClipIndex == 225 || AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 227 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5 || AppState.ClipIndex == 2010 || AppState.ClipIndex == 8 || AppState.ClipIndex >= 3200 & AppState.ClipIndex <= 3500 || AppState.ClipIndex == 229 || ArrayUtil.InStr(AppState.CurrentDisplayDevice.Title, "[\\] ") == 1)
                        {
                            if (!AppState.IsResizing && !AppState2.IsVideo)
                            {
                                AppState2.Snap2ColorKeyed = true;
                                Surfsnap2.SetStyle(8, colorKey);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                try
                {
                    // An unexpected exception anywhere above releases the primary renderer and
                    // nulls it. Each step has its own catch so the second runs even if the first
                    // throws.
                    if (MediaExtensions.PrimaryRenderer != null)
                    {
                        MediaExtensions.PrimaryRenderer.Dispose();
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    MediaExtensions.PrimaryRenderer = null;
                }
                catch (Exception)
                {
                }
                AppState2.MediaFileName = "";
                return false;
            }
        }

        /// <summary>
        /// Releases a surface and nulls the caller's reference. A null reference is left alone. If
        /// ReleaseResources throws, the reference is still set to null, so callers can always
        /// allocate a replacement afterwards.
        /// </summary>
        public static void DisposeSurface(ref ImageView Surf)
        {
            if (Surf != null)
            {
                try
                {
                    Surf.ReleaseResources();
                    Surf = null;
                }
                catch (Exception)
                {
                    try
                    {
                        Surf = null;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of b in which pixels matching the key color Color.FromArgb(0) are
        /// transparent, and disposes b. It returns b unchanged when thumbnails are visible or when
        /// its top-left pixel is already fully transparent, so callers must not use b afterwards
        /// unless the same object came back.
        /// </summary>
        public static Bitmap GetBlackFreeBitmap(Bitmap b)
        {
            Bitmap Bit;
            if (AppState.IsThumbsVisible)
            {
                return b;
            }
            bool noAlpha = false;
            try
            {
                // Only the top-left pixel is tested. If GetPixel throws, the conversion path is
                // taken.
                if (b.GetPixel(0, 0).A == 0)
                {
                    noAlpha = true;
                }
            }
            catch (Exception)
            {
            }
            if (noAlpha)
            {
                return b;
            }
            Bitmap tempb = new Bitmap(b.Width, b.Height);
            Graphics iGraphics = Graphics.FromImage(tempb);
            iGraphics.CompositingQuality = CompositingQuality.HighSpeed;
            iGraphics.SmoothingMode = SmoothingMode.HighSpeed;
            if (blackKeyAttributes == null)
            {
                blackKeyAttributes = new ImageAttributes();
                blackKeyAttributes.SetColorKey(Color.FromArgb(0), Color.FromArgb(0));
            }
            // The draw copies the full bitmap one to one in pixels. The cached attributes make
            // every pixel matching the key transparent.
            iGraphics.DrawImage(b, new Rectangle(0, 0, b.Width, b.Height), 0, 0, b.Width, b.Height, GraphicsUnit.Pixel, blackKeyAttributes);
            ResourceReleaser.ReleaseBitmap(ref b);
            ResourceReleaser.ReleaseGraphics(ref iGraphics);
            Bit = tempb;
            return Bit;
        }

        /// <summary>
        /// Same conversion as GetBlackFreeBitmap. The difference is the transparent-corner case:
        /// there b is disposed and null is returned, so null tells the caller the image needed no
        /// work.
        /// </summary>
        public static Bitmap GetBlackFreeBitmapNothingOkay2(Bitmap b)
        {
            Bitmap Bit;
            if (AppState.IsThumbsVisible)
            {
                return b;
            }
            bool noAlpha = false;
            try
            {
                if (b.GetPixel(0, 0).A == 0)
                {
                    noAlpha = true;
                }
            }
            catch (Exception)
            {
            }
            if (noAlpha)
            {
                ResourceReleaser.ReleaseBitmap(ref b);
                return null;
            }
            Bitmap tempb = new Bitmap(b.Width, b.Height);
            Graphics iGraphics = Graphics.FromImage(tempb);
            iGraphics.CompositingQuality = CompositingQuality.HighSpeed;
            iGraphics.SmoothingMode = SmoothingMode.HighSpeed;
            if (blackKeyAttributes == null)
            {
                blackKeyAttributes = new ImageAttributes();
                blackKeyAttributes.SetColorKey(Color.FromArgb(0), Color.FromArgb(0));
            }
            iGraphics.DrawImage(b, new Rectangle(0, 0, b.Width, b.Height), 0, 0, b.Width, b.Height, GraphicsUnit.Pixel, blackKeyAttributes);
            ResourceReleaser.ReleaseBitmap(ref b);
            ResourceReleaser.ReleaseGraphics(ref iGraphics);
            Bit = tempb;
            return Bit;
        }

        /// <summary>
        /// Reports without converting: it returns -1 when thumbnails are visible and leaves b
        /// alone, 0 when the top-left pixel is fully transparent, and 1 otherwise. In the 0 and 1
        /// cases b is disposed, including after a GetPixel failure.
        /// </summary>
        public static int GetBlackFreeBitmapNothingOkay(Bitmap b)
        {
            if (AppState.IsThumbsVisible)
            {
                return -1;
            }
            try
            {
                if (b.GetPixel(0, 0).A == 0)
                {
                    ResourceReleaser.ReleaseBitmap(ref b);
                    return 0;
                }
            }
            catch (Exception)
            {
            }
            ResourceReleaser.ReleaseBitmap(ref b);
            return 1;
        }

        /// <summary>
        /// Like GetBlackFreeBitmap but without the thumbnail check. With NoDispose set, b is never
        /// disposed, and the transparent-corner case returns a new copy instead of b itself. With
        /// NoDispose clear, b is either returned or disposed.
        /// </summary>
        public static Bitmap GetBlackFreeBitmap2(Bitmap b, bool NoDispose = false)
        {
            bool noAlpha = false;
            try
            {
                if (b.GetPixel(0, 0).A == 0)
                {
                    noAlpha = true;
                }
            }
            catch (Exception)
            {
            }
            if (noAlpha)
            {
                if (!NoDispose)
                {
                    return b;
                }
                else
                {
                    Bitmap cb = new Bitmap(b);
                    return cb;
                }
            }
            Bitmap tempb = new Bitmap(b.Width, b.Height);
            Graphics iGraphics = Graphics.FromImage(tempb);
            iGraphics.CompositingQuality = CompositingQuality.HighSpeed;
            iGraphics.SmoothingMode = SmoothingMode.HighSpeed;
            // A fresh ImageAttributes is built and disposed per call here, instead of using the
            // shared blackKeyAttributes.
            ImageAttributes ImgAttributes = new ImageAttributes();
            ImgAttributes.SetColorKey(Color.FromArgb(0), Color.FromArgb(0));
            iGraphics.DrawImage(b, new Rectangle(0, 0, b.Width, b.Height), 0, 0, b.Width, b.Height, GraphicsUnit.Pixel, ImgAttributes);
            ImgAttributes.Dispose();
            if (!NoDispose)
                ResourceReleaser.ReleaseBitmap(ref b);
            ResourceReleaser.ReleaseGraphics(ref iGraphics);
            return tempb;
        }

        /// <summary>
        /// Type-ahead search over PlaylistData.ItemBuffer. Keys arriving within 1900 ticks of the
        /// last accepted key extend the search text, and otherwise start a new one. The banner is
        /// updated, then the first row whose name starts with the text becomes the menu and grid
        /// step. An empty S does nothing.
        /// </summary>
        public static void FindInListByString(string S)
        {
            int NowCount;

            int RowCounter;

            if (!string.IsNullOrEmpty(S))
            {
                NowCount = AppState.MainWindow.EnvironmentTickdCount();
                // Example: typing "s" then "o" within 1900 ticks searches "so". A pause longer
                // than that makes the next key start over.
                if (lastKeyTick == 0 | NowCount - lastKeyTick > 1900)
                {
                    searchText = S;
                }
                else
                {
                    // Once the text holds more than 10 characters, further keys are ignored.
                    // lastKeyTick is not updated, so after the timeout the next key starts a new
                    // search.
                    if (ArrayUtil.Len(searchText) > 10)
                        return;
                    searchText = searchText + S;
                }
                searchText = ArrayUtil.LCase(searchText);
                SmallFindInList(ArrayUtil.Trim(searchText));

                int lastRow = ArrayUtil.UpperBound(PlaylistData.ItemBuffer);
                // Row 0 is never searched. A name also matches when it starts with "[\] " followed
                // by the text. InStr returning 1 means a match at the start.
                for (RowCounter = 1; RowCounter <= lastRow; RowCounter++)
                {
                    if (!string.IsNullOrEmpty(PlaylistData.ItemBuffer[RowCounter].Name))
                    {
                        if (ArrayUtil.InStr(ArrayUtil.LCase(PlaylistData.ItemBuffer[RowCounter].Name), ArrayUtil.LCase(searchText)) == 1 || ArrayUtil.InStr(ArrayUtil.LCase(PlaylistData.ItemBuffer[RowCounter].Name), "[\\] " + ArrayUtil.LCase(searchText)) == 1)
                        {
                            AppState.MenuStep = RowCounter;
                            AppState.GridStep = RowCounter;
                            // The expanded-row selection also moves only when both clip flags are
                            // set and ExpandedRows covers that index and is true there.
                            if ((AppState.IsClipDone & AppState.IsClipDirty) && ArrayUtil.UpperBound(Geometry.Layout.ExpandedRows) >= AppState.GridStep && Geometry.Layout.ExpandedRows[AppState.GridStep])
                            {
                                Geometry.Layout.SelectedRow = AppState.GridStep;
                            }
                            break;
                        }
                    }
                }
                // The tick is taken after the search, so the 1900 window counts from the end of
                // the previous search.
                lastKeyTick = AppState.MainWindow.EnvironmentTickdCount();
            }
        }

        /// <summary>
        /// Always requests drawing. The fade state advances the same way in either overload.
        /// </summary>
        private static void SmallFindInList(string S)
        {
            SmallFindInList(S, true);
        }

        /// <summary>
        /// Drives the search banner. A new non-empty text, or any text while hidden, restarts the
        /// fade-in: alpha starts at 50 when a different text was fading in, and at 0 otherwise.
        /// Each call then moves alpha by 2, up to 170 during fade-in and down to 0 during fade-out.
        /// The banner is drawn only when every resource is ready and the converter is idle.
        /// </summary>
        private static void SmallFindInList(string S, bool DoIt)
        {
            try
            {
                // Regex, multiline and ignore-case modes show no banner. The fade state is left
                // unchanged.
                if (AppState.IsRegexMode | AppState.IsMultiline | AppState.IsIgnoreCase)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(S) & (S != statusText | statusState == 0))
                {
                    if (!string.IsNullOrEmpty(statusText) & S != statusText & statusState == 1)
                    {
                        statusAlpha = 50;
                    }
                    else
                    {
                        statusAlpha = 0;
                    }
                    statusState = 1;
                    statusText = S;
                    statusX = AppState.ThresholdHeight - 100;
                }
                else if (statusState == 0)
                {
                    return;
                }
                if (statusState == 1)
                {
                    // Example: from 0, alpha reaches 170 after 85 calls, and the 86th call
                    // switches to fade-out. Fading back down to 0 then takes another 85 calls
                    // before the banner hides.
                    if (statusAlpha + 2 > 170)
                    {
                        statusAlpha = 170;
                        statusState = 2;
                    }
                    else
                    {
                        statusAlpha = (byte)(statusAlpha + 2);
                    }
                }
                else if (statusAlpha - 2 < 0)
                {
                    statusAlpha = 0;
                    statusState = 0;
                }
                else
                {
                    statusAlpha = (byte)(statusAlpha - 2);
                }
                // Example: ThresholdHeight 1920 moves statusX left by 15 per call. When
                // ThresholdHeight / 320 rounds below 1, one more pixel is subtracted.
                statusX = statusX - Convert.ToInt32(AppState.ThresholdHeight / 130d);
                if (Convert.ToInt32(AppState.ThresholdHeight / 320d) < 1)
                {
                    statusX = statusX - 1;
                }
                if (!DoIt)
                    return;
                if (RenderState.ActiveView == null)
                    return;
                if (SurfVolGrey == null)
                    return;
                if (Font_Status == null)
                    return;
                if (!Converter.IsBusy())
                {
                    // Example: with ThresholdWidth 1080, the strip starts at y = 1080 - 110 - 7 =
                    // 963 and is 216 high. It runs 80 pixels past each side. Its alpha is
                    // statusAlpha + 25, at most 195, so the byte never overflows.
                    SurfVolGrey.DrawRegionF((RectangleF)new Rectangle(-80, AppState.ThresholdWidth - Convert.ToInt32(AppState.ThresholdWidth / 10d * 1.02) - 7, AppState.ThresholdHeight + 160, Convert.ToInt32(AppState.ThresholdWidth / 5d)), (RectangleF)new Rectangle(0, 0, SurfVolGrey.drawState.GetWidth(), SurfVolGrey.drawState.GetHeight()), (byte)(statusAlpha + 25));
                    // The text is drawn at x = 7 and y = ThresholdWidth - round(ThresholdWidth /
                    // 10) - 7, which is 965 for a width of 1080, using AppState.Alpha rather than
                    // the banner alpha.
                    Font_Status.DrawText(statusText, 7f, (float)(AppState.ThresholdWidth - Convert.ToInt32(AppState.ThresholdWidth / 10d) - 7), AppState.Alpha);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Shows a folder of numbered page images as a scrollable document, and rebuilds the game list from
 * the recently played table. RenderPdfPages draws at most one frame per call. The first call after
 * activation counts the tmppdf-N.png files and loads a window of up to six of them. The form's
 * pdf* fields carry scroll position, visible range and view mode from call to call, until a close
 * runs the cleanup that stops the extraction thread, frees the pages and deletes the files.
 * LoadGameList keeps only rows whose game can still be launched, then renumbers and trims them,
 * and ScaleRect converts screen-width rectangles back to image pixels for drawing.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

public partial class MainForm : Form
{
    /// <summary>
    /// Draws one frame of the page viewer for the image folder in a and handles that frame's input,
    /// so it has to be called again for every frame while pdfViewerActive is true. A call that
    /// slides the loaded window of pages returns without drawing, and the next call lays out the
    /// new window. Exit keys, ShouldExitViewer, app shutdown, a maximized window, a load that added
    /// no page and any exception all lead to the same cleanup at the end.
    /// </summary>
    private void RenderPdfPages(string a)
    {
        // totalHeight, pageTop and pageRemaining are locals reset on every call, so only the pdf*
        // fields survive between frames. pageTop and pageRemaining therefore hold values only
        // after this call's draw loop has run.
        float totalHeight = 0f;
        double scale = 0.0;
        float pageTop = 0f;
        float pageRemaining = 0f;
        bool closeViewer = false;
        // Separators are normalised once, so every path built from a below starts from the same
        // folder string.
        a = StringUtil.Replace(a, "\\", FileHelper.PathSeparator);
        // Initialisation runs once per viewing session, because pdfViewerActive stays true across
        // calls and only the cleanup at the end clears it.
        if (!this.pdfViewerActive)
        {
            this.pdfViewerActive = true;
            try
            {
                // A failure in PrepareScreen is ignored, so the viewer still opens.
                this.PrepareScreen(true, false);
            }
            catch (Exception)
            {
            }
            this.firstVisiblePage = 0;
            this.previousFirstVisiblePage = 0;
            this.lastVisiblePage = 0;
            // The view mode is kept in the settings: 0 scrolls a continuous strip, 1 fits one page
            // on screen, 2 shows two pages side by side. ENTER cycles through them further down.
            this.pdfViewMode = AppState.Settings.GetInt("Internal", "eBookView", 0);
            this.pendingPageKey = "";
            this.pageDrawY = 0f;
            AppState.ExitRequested = false;
            this.pdfLastPageIndex = -1;
            this.pdfScrollOffset = 0f;
            string text = ".png";
            this.pdfPageIndex = 0;
            // Counts existing tmppdf-N.png files for N from 0 up to 2000, tolerating gaps only
            // among 0 to 2, so the first missing number above 2 ends the scan. pdfLastPageIndex
            // starts at -1, so with files 1 to 10 present it ends at 9, one less than the file
            // count.
            do
            {
                if (FileHelper.Exists(a + "\\tmppdf-" + Conversions.ToString(this.pdfPageIndex) + text))
                {
                    int num = this.pdfLastPageIndex;
                    this.pdfLastPageIndex = num + 1;
                }
                else if (this.pdfPageIndex > 2)
                {
                    break;
                }
                this.pdfPageIndex++;
            }
            while (this.pdfPageIndex <= 2000);
            try
            {
                // Releases pages left over from an earlier session, and any error is swallowed so
                // that a stale entry cannot block opening.
                if (this.pdfPages != null)
                {
                    IEnumerator enumerator = this.pdfPages.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            PageImage image = (PageImage)enumerator.Current;
                            AssetCache.Release(ref image);
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable)
                        {
                            (enumerator as IDisposable).Dispose();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            this.pdfPages.Clear();
            this.pdfPageIndex = -1;
            // Loads the first window. Files are numbered from 1, so list index k holds file k+1.
            // The loop tests the index before incrementing it against both pdfLastPageIndex and 5,
            // so it loads at most six files: with files 1 to 10 it loads files 1 to 6, and with
            // files 1 to 3 (last index 2) it loads all three.
            while (this.pdfPageIndex < this.pdfLastPageIndex && this.pdfPageIndex < 5)
            {
                int num2 = this.pdfPageIndex;
                this.pdfPageIndex = num2 + 1;
                this.pdfPages.Add(this.LoadPageImage(a + "\\tmppdf-" + Conversions.ToString(this.pdfPageIndex + 1) + ".png"));
            }
            // An empty list means no page was added, so the viewer closes on this same call.
            if (this.pdfPages.Count < 1)
            {
                closeViewer = true;
            }
            else
            {
                // scale maps image pixels to screen pixels so that every page is laid out at full
                // screen width. For example, a 1600-pixel-wide page on an 800-pixel screen gives
                // 0.5.
                scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[0]).Surface.Width();
                this.firstPageVisibleHeight = 0f;
                // firstLoadedPage is the file number held at pdfPages[0], and it changes each time
                // the window slides.
                this.firstLoadedPage = 1;
                AppState.ListOffset = 0;
                this.pdfScrollOffset = 0f;
            }
        }
        if (!closeViewer)
        {
            try
            {
                // Loops only while the window is minimized in windowed mode and the app is not
                // closing, pausing 60 ms per pass. Any other state breaks out at once to draw a
                // frame.
                while (true)
                {
                    // Moves the panel by 3 pixels per pass. While PanelState is 1 it slides back
                    // to 0; otherwise it slides out toward one less than the panel image height.
                    if (InputState2.PanelState == 1)
                    {
                        if (AppState.PanelOffset > 0)
                        {
                            AppState.PanelOffset -= 3;
                        }
                        if (AppState.PanelOffset < 0)
                        {
                            AppState.PanelOffset = 0;
                        }
                    }
                    else if (AppState.PanelOffset < AssetCache.PanelImage.Surface.Height() - 1)
                    {
                        AppState.PanelOffset += 3;
                    }
                    // The check runs before events are pumped, so an exit request ends the viewer
                    // without drawing another frame.
                    if (this.ShouldExitViewer())
                    {
                        closeViewer = true;
                        break;
                    }
                    this.PumpEvents();
                    if (!AppState.Windowed || AppState.Closing || base.WindowState != FormWindowState.Minimized)
                    {
                        break;
                    }
                    this.Pause(60);
                    this.PumpEvents();
                }
                if (!closeViewer)
                {
                    // BeginFrame opens the frame that EndFrame closes further down. If the app has
                    // stopped running in between, the viewer marks the app as closing and skips
                    // drawing.
                    this.Pause(4);
                    this.BeginFrame();
                    if (!AppState.IsRunning())
                    {
                        AppState.Closing = true;
                        closeViewer = true;
                    }
                }
                if (!closeViewer)
                {
                    // Keeps last frame's top page so the window slide below can tell when the
                    // reader has moved upward.
                    this.previousFirstVisiblePage = this.firstVisiblePage;
                    this.firstVisiblePage = 0;
                    this.lastVisiblePage = 0;
                    this.pdfPageIndex = 0;
                    // Lays the loaded pages end to end at screen width, with totalHeight holding
                    // each page's top edge. lastVisiblePage becomes the last page that starts at
                    // or above the screen bottom, and firstVisiblePage the last page that starts
                    // at or above the offset. Example: two pages with scaled height 1000, offset
                    // 700 and screen height 600. Both pages start at or above 1300, so pages 0 and
                    // 1 are visible, page 0 is the first, and 300 pixels of it show.
                    while (this.pdfPageIndex <= this.pdfPages.Count - 1)
                    {
                        if (this.pdfScrollOffset + AppState.ScreenHeight >= totalHeight)
                        {
                            this.lastVisiblePage = this.pdfPageIndex;
                        }
                        if (this.pdfScrollOffset >= totalHeight)
                        {
                            this.firstVisiblePage = this.pdfPageIndex;
                        }
                        scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width();
                        totalHeight += Convert.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                        if (this.firstVisiblePage == this.pdfPageIndex)
                        {
                            this.firstPageVisibleHeight = totalHeight - this.pdfScrollOffset;
                        }
                        this.pdfPageIndex++;
                    }
                    // Keeps the bottom of the strip on screen. When the screen would reach past
                    // the last loaded page, the offset is pulled back so the screen ends 6 pixels
                    // above the end of the strip. Example: total 2000, screen 600, offset 1500
                    // becomes 1394. A strip shorter than the screen gives a negative offset here,
                    // which the input step later clamps to 0.
                    if (this.pdfScrollOffset + AppState.ScreenHeight >= totalHeight)
                    {
                        this.pdfScrollOffset = totalHeight - 6f - AppState.ScreenHeight;
                    }
                    if (this.pdfScrollOffset >= totalHeight)
                    {
                        this.firstVisiblePage = this.pdfPageIndex;
                    }
                    this.pageDrawY = 0f;
                    if (this.firstVisiblePage == this.pdfPageIndex)
                    {
                        this.firstPageVisibleHeight = totalHeight - this.pdfScrollOffset;
                    }
                    // Makes the draw loop below run at least once, for the first visible page.
                    if (this.lastVisiblePage < this.firstVisiblePage)
                    {
                        this.lastVisiblePage = this.firstVisiblePage;
                    }
                    // The window slides only when the last index is above 5, that is, when there
                    // are more files than the six-page window holds.
                    if (this.pdfLastPageIndex > 5)
                    {
                        // When the third loaded page or a later one is at the top, the window
                        // moves forward. It drops the first page, appends the next file, and
                        // subtracts the dropped page's scaled height from the offset so the view
                        // does not jump.
                        if (this.firstVisiblePage > 1)
                        {
                            // The guard keeps the appended file number, firstLoadedPage + 5 after
                            // the increment, within the counted files. With 10 files (last index
                            // 9), the window can move from 1 to 6 up to 5 to 10, and then stops.
                            if (this.firstLoadedPage + 4 < this.pdfLastPageIndex)
                            {
                                int num3 = this.firstLoadedPage;
                                this.firstLoadedPage = num3 + 1;
                                scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[0]).Surface.Width();
                                this.pdfScrollOffset -= Convert.ToSingle((double)((PageImage)this.pdfPages[0]).Surface.Height() * scale);
                                PageImage page = (PageImage)this.pdfPages[0];
                                AssetCache.Release(ref page);
                                this.pdfPages.RemoveAt(0);
                                ArrayList arrayList = this.pdfPages;
                                string prompt = a + "\\tmppdf-";
                                num3 = this.firstLoadedPage + 5;
                                arrayList.Add(this.LoadPageImage(prompt + Conversions.ToString(num3) + ".png"));
                                // The top page has moved down one slot in the list, so its index
                                // follows it. Returning skips drawing until the next call lays out
                                // the new window.
                                int num4 = this.firstVisiblePage;
                                this.firstVisiblePage = num4 - 1;
                                return;
                            }
                        }
                        else if (this.firstVisiblePage < this.previousFirstVisiblePage && this.firstLoadedPage > 1)
                        {
                            // Reached only when the top page is index 0 or 1. If the reader has
                            // moved up since the last frame and earlier files exist, the last page
                            // is dropped and the previous file is inserted at the front. Its
                            // scaled height is added to the offset so the same content stays at
                            // the top.
                            PageImage page = (PageImage)this.pdfPages[this.pdfPages.Count - 1];
                            AssetCache.Release(ref page);
                            this.pdfPages.RemoveAt(this.pdfPages.Count - 1);
                            int num3 = this.firstLoadedPage;
                            this.firstLoadedPage = num3 - 1;
                            this.pdfPages.Insert(0, this.LoadPageImage(a + "\\tmppdf-" + Conversions.ToString(this.firstLoadedPage) + ".png"));
                            scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[0]).Surface.Width();
                            this.pdfScrollOffset += Convert.ToSingle((double)((PageImage)this.pdfPages[0]).Surface.Height() * scale);
                            return;
                        }
                    }
                    // Draws each visible page as a horizontal band. The rectangles are in
                    // screen-width units, and ScaleRect divides them by scale to get image pixels
                    // when drawing.
                    this.pdfPageIndex = this.firstVisiblePage;
                    while (this.pdfPageIndex <= this.lastVisiblePage)
                    {
                        // Both rectangles are reset on every pass so nothing from the previous
                        // page carries over. The destination is copied before the source gets its
                        // width, and then gets the same screen width.
                        this.pdfSourceRect.X = 0f;
                        this.pdfSourceRect.Y = 0f;
                        this.pdfSourceRect.Width = 0f;
                        this.pdfSourceRect.Height = 0f;
                        this.pdfDestRect = this.pdfSourceRect;
                        this.pdfSourceRect.Width = Conversions.ToSingle(AppState.ScreenWidth);
                        this.pdfDestRect.Width = (float)AppState.ScreenWidth;
                        // For the first visible page, source Y skips the part scrolled above the
                        // screen. In the example, a 1000-high page with 300 pixels visible gives Y
                        // 700 and height 300. pageTop (700) and pageRemaining (300) are kept for
                        // the page keys: subtracting pageTop + 5 lands 5 pixels above this page's
                        // top, and adding pageRemaining + 5 lands 5 pixels inside the next page.
                        if (this.pdfPageIndex == this.firstVisiblePage)
                        {
                            scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width();
                            this.pdfSourceRect.Y = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale) - this.firstPageVisibleHeight;
                            pageTop = this.pdfSourceRect.Y;
                            // The band height is capped at the screen height when the rest of the
                            // page is taller than the screen.
                            if ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale - (double)this.pdfSourceRect.Y > AppState.ScreenHeight)
                            {
                                this.pdfSourceRect.Height = Conversions.ToSingle(AppState.ScreenHeight);
                            }
                            else
                            {
                                this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale - (double)this.pdfSourceRect.Y);
                            }
                            pageRemaining = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale - (double)this.pdfSourceRect.Y);
                        }
                        else
                        {
                            scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width();
                            // The last visible page is cut off at the screen bottom, and pages in
                            // between are drawn whole. In the example, the second page starts at
                            // pageDrawY 300 and gets 600 minus 300, that is 300 pixels.
                            if (this.pdfPageIndex == this.lastVisiblePage)
                            {
                                if ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale + (double)this.pageDrawY > AppState.ScreenHeight)
                                {
                                    this.pdfSourceRect.Height = Conversions.ToSingle((double)AppState.ScreenHeight - (double)this.pageDrawY);
                                }
                                else
                                {
                                    this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                                }
                            }
                            else
                            {
                                this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                            }
                        }
                        // pageDrawY stacks the bands from top to bottom, so each band starts where
                        // the previous one ended.
                        this.pdfDestRect.Y = this.pageDrawY;
                        this.pdfDestRect.Height = this.pdfSourceRect.Height;
                        this.pageDrawY += this.pdfDestRect.Height;
                        scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width();
                        // Skips empty bands and any band whose rounded bottom would pass the
                        // screen edge. In modes 1 and 2 the layout above still runs to set pageTop
                        // and pageRemaining, but nothing is drawn here.
                        if (this.pdfDestRect.Height > 0f && Convert.ToInt32(this.pdfDestRect.Y + this.pdfDestRect.Height) <= AppState.ScreenHeight)
                        {
                            if (this.pdfViewMode <= 0)
                            {
                                ((PageImage)this.pdfPages[this.pdfPageIndex]).Draw(this.pdfDestRect, this.ScaleRect(this.pdfSourceRect, scale), byte.MaxValue);
                            }
                        }
                        this.pdfPageIndex++;
                    }
                    // The mode is read once here, so if the two-page drawing below fails and falls
                    // back to mode 1, the single-page view appears from the next frame on.
                    int viewMode = this.pdfViewMode;
                    if (viewMode == 2)
                    {
                        this.pdfPageIndex = this.firstVisiblePage;
                        scale = (double)AppState.ScreenWidth / (double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width();
                        // Two-page mode fits the top page into the left half of the screen.
                        // Because its width times scale equals the screen width, the factor starts
                        // at 0.5, and it is reduced further if the page would be taller than the
                        // screen. Example: screen 800x600 and scaled page 800x1000. A factor of
                        // 0.5 gives a height of 500, which fits, so the page is drawn at 400x500.
                        double num6 = ((double)AppState.ScreenWidth - 0.0) / 2.0 / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                        if ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale * num6 > AppState.ScreenHeight)
                        {
                            num6 = (double)AppState.ScreenHeight / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                        }
                        this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                        this.pdfSourceRect.Width = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                        this.pdfSourceRect.X = 0f;
                        this.pdfSourceRect.Y = 0f;
                        this.pdfDestRect.Width = Conversions.ToSingle((double)this.pdfSourceRect.Width * num6);
                        this.pdfDestRect.Height = Conversions.ToSingle((double)this.pdfSourceRect.Height * num6);
                        // Right-aligns the left page against the screen centre and centres it
                        // vertically. In the example that gives X 0 and Y 50.
                        this.pdfDestRect.X = Conversions.ToSingle((double)AppState.ScreenWidth / 2.0 - (double)this.pdfDestRect.Width);
                        this.pdfDestRect.Y = Conversions.ToSingle(((double)AppState.ScreenHeight - (double)this.pdfDestRect.Height) / 2.0);
                        // Nothing is drawn here during the replay half of a two-step page turn,
                        // matching the skipped Present below.
                        if (StringCompare.Compare(this.pendingPageKey, "", false) == 0)
                        {
                            ((PageImage)this.pdfPages[this.pdfPageIndex]).Draw(this.pdfDestRect, this.ScaleRect(this.pdfSourceRect, scale), byte.MaxValue);
                        }
                        // The right-hand page is the next loaded page, placed with its left edge
                        // on the screen centre. Any exception while drawing it switches the viewer
                        // to single-page mode.
                        if (this.pdfPages.Count > this.pdfPageIndex + 1)
                        {
                            try
                            {
                                if ((PageImage)this.pdfPages[this.pdfPageIndex + 1] != null & this.pdfPages[this.pdfPageIndex + 1] != null)
                                {
                                    int num7 = this.pdfPageIndex;
                                    this.pdfPageIndex = num7 + 1;
                                    num6 = ((double)AppState.ScreenWidth - 0.0) / 2.0 / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                                    if ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale * num6 > AppState.ScreenHeight)
                                    {
                                        num6 = (double)AppState.ScreenHeight / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                                    }
                                    this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                                    this.pdfSourceRect.Width = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                                    this.pdfSourceRect.X = 0f;
                                    this.pdfSourceRect.Y = 0f;
                                    this.pdfDestRect.Width = Conversions.ToSingle((double)this.pdfSourceRect.Width * num6);
                                    this.pdfDestRect.Height = Conversions.ToSingle((double)this.pdfSourceRect.Height * num6);
                                    this.pdfDestRect.X = Conversions.ToSingle((double)AppState.ScreenWidth / 2.0);
                                    this.pdfDestRect.Y = Conversions.ToSingle(((double)AppState.ScreenHeight - (double)this.pdfDestRect.Height) / 2.0);
                                    if (StringCompare.Compare(this.pendingPageKey, "", false) == 0)
                                    {
                                        ((PageImage)this.pdfPages[this.pdfPageIndex]).Draw(this.pdfDestRect, this.ScaleRect(this.pdfSourceRect, scale), byte.MaxValue);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                this.pdfViewMode = 1;
                            }
                        }
                    }
                    if (viewMode == 1)
                    {
                        this.pdfPageIndex = this.firstVisiblePage;
                        // Single-page mode uses the same fit starting at factor 1 (full width),
                        // reduced when the page is taller than the screen, and then centres the
                        // page both ways. Example: a scaled page of 800x1000 on an 800x600 screen
                        // gives factor 0.6, so the page is drawn at 480x600 with X 160.
                        double num8 = (double)AppState.ScreenWidth / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                        if ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale * num8 > AppState.ScreenHeight)
                        {
                            num8 = (double)AppState.ScreenHeight / ((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                        }
                        this.pdfSourceRect.Height = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Height() * scale);
                        this.pdfSourceRect.Width = Conversions.ToSingle((double)((PageImage)this.pdfPages[this.pdfPageIndex]).Surface.Width() * scale);
                        this.pdfSourceRect.X = 0f;
                        this.pdfSourceRect.Y = 0f;
                        this.pdfDestRect.Width = Conversions.ToSingle((double)this.pdfSourceRect.Width * num8);
                        this.pdfDestRect.Height = Conversions.ToSingle((double)this.pdfSourceRect.Height * num8);
                        this.pdfDestRect.X = Conversions.ToSingle(((double)AppState.ScreenWidth - (double)this.pdfDestRect.Width) / 2.0);
                        this.pdfDestRect.Y = Conversions.ToSingle(((double)AppState.ScreenHeight - (double)this.pdfDestRect.Height) / 2.0);
                        ((PageImage)this.pdfPages[this.pdfPageIndex]).Draw(this.pdfDestRect, this.ScaleRect(this.pdfSourceRect, scale), byte.MaxValue);
                    }
                    // The overlay and controls are drawn only while the panel is open or in layout
                    // modes 3 and 4, and the status line is always drawn after them.
                    if (InputState2.PanelState == 1 || AppState.LayoutMode == 3 || AppState.LayoutMode == 4)
                    {
                        AppState.OverlayVisible = false;
                        this.DrawOverlay(false, false);
                        this.DrawControls(false, false, false, 0, 0);
                    }
                    AppState.OverlayVisible = false;
                    this.DrawStatus(false, false, false, true);
                    // A key containing "vol" is cleared before this frame's key handling, so it
                    // never moves the page.
                    if (StringUtil.InStr(StringUtil.Lower(InputState2.Key), "vol") > 0)
                    {
                        InputState2.Key = "";
                    }
                    this.ShowMessage("");
                    this.Pause(5);
                    // EndFrame closes the frame opened by BeginFrame. Present is skipped while
                    // suspended or while a two-step page turn is pending, so the hidden middle
                    // frame of a turn is never shown.
                    this.EndFrame(true);
                    AppState.FrameDrawn = true;
                    if (!AppState.Suspended && StringCompare.Compare(this.pendingPageKey, "", false) == 0)
                    {
                        this.Present(true, true, false);
                    }
                    // Maximizing the window in windowed mode closes the viewer.
                    if (AppState.Windowed & base.WindowState == FormWindowState.Maximized)
                    {
                        closeViewer = true;
                    }
                }
                if (!closeViewer)
                {
                    // In fullscreen, with screensaver or attract mode enabled and nothing playing
                    // or blocking idle, an exit is requested. The exit check at the end of this
                    // step then closes the viewer on the first frame where all of these conditions
                    // hold.
                    if (!AppState.Windowed && !this.suppressAutoExit && (AppState.ScreenSaverEnabled | AppState.AttractModeEnabled) && !AppState.MediaPlaying && !BoolParser.IdleBlocked && !this.IsPlayingMedia())
                    {
                        AppState.ExitRequested = true;
                    }
                    // A key queued in ArtworkSlots is handed to the viewer only while no overlay
                    // is showing.
                    if (StringCompare.Compare(ArtworkSlots.PendingKey, "", false) != 0 && !AppState.OverlayVisible)
                    {
                        InputState2.Key = ArtworkSlots.PendingKey;
                        ArtworkSlots.PendingKey = "";
                    }
                    try
                    {
                        // Polling errors are ignored. Polling is also skipped during the replay
                        // half of a two-page turn, so the stored key cannot be overwritten before
                        // it is applied.
                        if (!AppState.Suspended && StringCompare.Compare(this.pendingPageKey, "", false) == 0)
                        {
                            this.PollInput(true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    JoystickInput.Poll();
                    // Adds half a second of run time whenever FrameTime is at least 100.
                    if (AppState.FrameTime >= 100)
                    {
                        AppState.RunTime += 0.5;
                        this.elapsedSeconds += 0.5;
                    }
                    // Handles a pending audio toggle. Action 2 turns audio on and action 1 turns
                    // it off; each shows its message, reapplies the volume when no radio station
                    // is set, and resets the action to 0.
                    if (InputState2.AudioEventPending)
                    {
                        HudOverlay.Refresh();
                        if (AppState.PendingAudioAction == 2)
                        {
                            AppState.AudioOn = true;
                            this.ShowMessage(Resources.DefaultStrings.AudioOnText);
                            if (StringCompare.Compare(RadioState.CurrentStation, "", false) == 0)
                            {
                                AudioHelper.SetVolume(ref AppState.Volume);
                            }
                            AppState.PendingAudioAction = 0;
                        }
                        if (AppState.PendingAudioAction == 1)
                        {
                            AppState.AudioOff = true;
                            this.ShowMessage(Resources.DefaultStrings.AudioOffText);
                            if (StringCompare.Compare(RadioState.CurrentStation, "", false) == 0)
                            {
                                AudioHelper.SetVolume(ref AppState.Volume);
                            }
                            AppState.PendingAudioAction = 0;
                        }
                    }
                    // Because | binds tighter than &&, this reads as (held key or key) and a
                    // larger PageCounter count. While any key is active, pdfLastPageIndex grows to
                    // PageCounter.Count minus 1, so later pages become reachable by the window
                    // slide.
                    if (StringCompare.Compare(InputState2.HeldKey, "", false) != 0 | StringCompare.Compare(InputState2.Key, "", false) != 0 && PageCounter.Count - 1 > this.pdfLastPageIndex)
                    {
                        this.pdfLastPageIndex = PageCounter.Count - 1;
                    }
                    // This keeps the mode from before a possible ENTER toggle, and the choice of
                    // two-step turn below follows it.
                    int viewMode = this.pdfViewMode;
                    // ENTER cycles the mode 0 to 1 to 2 and back to 0, saves it, records a
                    // navigation event and cancels any pending turn.
                    if (StringCompare.Compare(InputState2.Key, "ENTER", false) == 0)
                    {
                        this.pdfViewMode++;
                        if (this.pdfViewMode > 2)
                        {
                            this.pdfViewMode = 0;
                        }
                        NavigationHistory.Push(ref NavigationHistory.ModeChanged);
                        AppState.Settings.SetInt("Internal", "eBookView", this.pdfViewMode);
                        InputState2.Key = "";
                        this.pendingPageKey = "";
                    }
                    // Continuous mode: held UP and DOWN scroll 3 pixels per frame, FineScroll taps
                    // scroll 38, and wheel steps scroll 26. The page keys jump by this frame's
                    // pageTop or pageRemaining plus 5.
                    if (this.pdfViewMode <= 0)
                    {
                        if (StringCompare.Compare(InputState2.HeldKey, "DOWN", false) == 0)
                        {
                            this.pdfScrollOffset += 3f;
                        }
                        if (StringCompare.Compare(InputState2.HeldKey, "UP", false) == 0)
                        {
                            this.pdfScrollOffset -= 3f;
                        }
                        if (InputState2.FineScroll)
                        {
                            if (StringCompare.Compare(InputState2.Key, "DOWN", false) == 0)
                            {
                                this.pdfScrollOffset += 38f;
                                InputState2.Key = "";
                            }
                            if (StringCompare.Compare(InputState2.Key, "UP", false) == 0)
                            {
                                this.pdfScrollOffset -= 38f;
                                InputState2.Key = "";
                            }
                        }
                        if (StringCompare.Compare(InputState2.Key, "PAGEUP", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                            InputState2.Key = "";
                        }
                        if (StringCompare.Compare(InputState2.Key, "PAGEDOWN", false) == 0)
                        {
                            this.pdfScrollOffset += pageRemaining + 5f;
                            InputState2.Key = "";
                        }
                        if (StringCompare.Compare(InputState2.Key, "LEFT", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                            InputState2.Key = "";
                        }
                        if (StringCompare.Compare(InputState2.Key, "RIGHT", false) == 0)
                        {
                            this.pdfScrollOffset += pageRemaining + 5f;
                            InputState2.Key = "";
                        }
                        if (StringCompare.Compare(InputState2.Key, "MOUSEDOWN", false) == 0)
                        {
                            this.pdfScrollOffset += 26f;
                        }
                        if (StringCompare.Compare(InputState2.Key, "MOUSEUP", false) == 0)
                        {
                            this.pdfScrollOffset -= 26f;
                        }
                        this.pendingPageKey = "";
                    }
                    else
                    {
                        // Page modes move by whole pages. Forward keys add pageRemaining + 5 to
                        // land just inside the next page, and backward keys subtract pageTop + 5.
                        // Keys are not cleared here, because the Redraw below reacts to them.
                        float num9 = pageRemaining + 5f;
                        // In two-page mode a turn takes two calls. The first call stores the key
                        // and also applies it. The next call skips polling, drawing and Present,
                        // then replays the stored key and clears it. So one press of DOWN advances
                        // two pages, and the frame in between is hidden.
                        if (viewMode == 2)
                        {
                            if (StringCompare.Compare(this.pendingPageKey, "", false) == 0)
                            {
                                this.pendingPageKey = InputState2.Key;
                            }
                            else
                            {
                                InputState2.Key = this.pendingPageKey;
                                this.pendingPageKey = "";
                            }
                        }
                        else
                        {
                            this.pendingPageKey = "";
                        }
                        if (StringCompare.Compare(InputState2.Key, "DOWN", false) == 0)
                        {
                            this.pdfScrollOffset += num9;
                        }
                        if (StringCompare.Compare(InputState2.Key, "UP", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                        }
                        if (StringCompare.Compare(InputState2.Key, "PAGEUP", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                        }
                        if (StringCompare.Compare(InputState2.Key, "PAGEDOWN", false) == 0)
                        {
                            this.pdfScrollOffset += num9;
                        }
                        if (StringCompare.Compare(InputState2.Key, "LEFT", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                        }
                        if (StringCompare.Compare(InputState2.Key, "RIGHT", false) == 0)
                        {
                            this.pdfScrollOffset += num9;
                        }
                        if (StringCompare.Compare(InputState2.Key, "MOUSEDOWN", false) == 0)
                        {
                            this.pdfScrollOffset += num9;
                        }
                        if (StringCompare.Compare(InputState2.Key, "MOUSEUP", false) == 0)
                        {
                            this.pdfScrollOffset -= pageTop + 5f;
                        }
                    }
                    if (StringCompare.Compare(InputState2.HeldKey, "", false) != 0 | StringCompare.Compare(InputState2.Key, "", false) != 0 && PageCounter.Count - 1 > this.pdfLastPageIndex)
                    {
                        this.pdfLastPageIndex = PageCounter.Count - 1;
                    }
                    // Clamps the offset at the top of the strip. This also catches the negative
                    // offset left by a strip shorter than the screen.
                    if (this.pdfScrollOffset < 0f)
                    {
                        this.pdfScrollOffset = 0f;
                    }
                    // Exit keys, shutdown, an exit request or a stopped app all close the viewer
                    // and record a back navigation. ExitRequested is reset so the request is not
                    // acted on again after the viewer closes.
                    if (StringCompare.Compare(InputState2.Key, "BACK", false) == 0 || StringCompare.Compare(InputState2.Key, "HOME", false) == 0 || StringCompare.Compare(InputState2.Key, "PREVLIST", false) == 0 || StringCompare.Compare(InputState2.Key, "NEXTLIST", false) == 0 || StringCompare.Compare(InputState2.Key, "GLAUNCHBACK", false) == 0 || AppState.Closing || AppState.ExitRequested || !AppState.IsRunning())
                    {
                        AppState.ExitRequested = false;
                        NavigationHistory.Push(ref NavigationHistory.Back);
                        closeViewer = true;
                    }
                    else if (StringCompare.Compare(InputState2.Key, "", false) != 0 & this.pdfViewMode > 0)
                    {
                        // In page modes, any key still set forces a full redraw.
                        this.Redraw();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error in the frame is logged with its message and stack trace, and the
                // viewer closes.
                AppState.ExitRequested = false;
                FileHelper.Log("Error viewing ebooks/comics");
                FileHelper.Log(ex.Message);
                FileHelper.Log(ex.StackTrace);
                closeViewer = true;
            }
        }
        // The viewer is still open, so its state stays in the fields for the next call.
        if (!closeViewer)
        {
            return;
        }
        // Cleanup begins here. Clearing the flag makes the next call start a new session.
        this.pdfViewerActive = false;
        if (this.extractThread != null && this.extractThread.IsAlive)
        {
            // A running extraction thread is told to stop through PageCounter.Cancel. The viewer
            // then waits in 20 ms steps until the thread has ended, before any page file is
            // deleted.
            PageCounter.Cancel = true;
            while (this.extractThread.IsAlive)
            {
                this.Pause(20);
            }
        }
        try
        {
            // Frees every loaded page, and a failure on one page does not stop the rest.
            this.pdfPageIndex = 0;
            while (this.pdfPageIndex <= this.pdfPages.Count - 1)
            {
                try
                {
                    PageImage page = (PageImage)this.pdfPages[this.pdfPageIndex];
                    AssetCache.Release(ref page);
                }
                catch (Exception)
                {
                }
                this.pdfPageIndex++;
            }
        }
        catch (Exception)
        {
        }
        // Deletes the tmppdf-N.png files using the same stopping rule as the first count, that is,
        // gaps are tolerated only up to number 2, but the scan now reaches number 4000.
        this.pdfPageIndex = 0;
        do
        {
            if (FileHelper.Exists(a + "\\tmppdf-" + Conversions.ToString(this.pdfPageIndex) + ".png"))
            {
                FileHelper.Delete(StringUtil.Replace(a + "\\tmppdf-" + Conversions.ToString(this.pdfPageIndex) + ".png", "\\", FileHelper.PathSeparator));
            }
            else if (this.pdfPageIndex > 2)
            {
                break;
            }
            this.pdfPageIndex++;
        }
        while (this.pdfPageIndex <= 4000);
        try
        {
            // Sets the working directory back to the app folder before removing DATA\TMPEXTRACT,
            // and ignores any error.
            Directory.SetCurrentDirectory(AppState.AppPath);
            FileUtil.DeleteFolder(AppState.AppPath + "\\DATA\\TMPEXTRACT");
        }
        catch (Exception)
        {
        }
        // Hands control back to the menu with state -20, clears the selected game's ExtraPath, and
        // redraws.
        AppState.MenuState = -20;
        GameList.Items[AppState.SelectedIndex].ExtraPath = "";
        this.Redraw();
    }

    /// <summary>
    /// Rebuilds GameList.Items from the recently played table, keeping only games that can still be
    /// launched. Passing true limits the result to six entries and sets their r field to the
    /// LastConsole marker. Rows are written at slot num, which advances only when the entry got a
    /// non-empty title.
    /// </summary>
    private void LoadGameList(bool a)
    {
        this.ShowLoading(true);
        this.ResetSelection(false);
        GameList.Clear();
        // num is the next free slot and starts at 1, because GameList.Items is used from index 1.
        int num = 1;
        int num2 = 1;
        this.BeginListLoad();
        DataTable dataTable;
        if (a)
        {
            dataTable = DatabaseQuery.GetRecentlyPlayed();
        }
        else
        {
            dataTable = DatabaseQuery.GetRecentlyPlayed();
        }
        IEnumerator enumerator = null;
        try
        {
            enumerator = dataTable.Rows.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DataRow dataRow = (DataRow)enumerator.Current;
                // EmuNumber decides how availability is checked: 1000 is always available, 0 is
                // looked up with FindMameGame, and other numbers go through EmulatorRegistry.
                int emuNumber = Conversions.ToInteger(dataRow["EmuNumber"]);
                string text = dataRow["RomFile"].ToString();
                GameList.GameEntry olist = default(GameList.GameEntry);
                olist.d = "";
                bool flag = false;
                if (emuNumber == 1000)
                {
                    flag = true;
                }
                else if (emuNumber == 0)
                {
                    // Number 0 counts as available only if the lookup returns an entry with a
                    // non-empty d. That entry is then reused to fill the slot.
                    olist = this.FindMameGame(text);
                    if (StringCompare.Compare(olist.d, "", false) != 0)
                    {
                        flag = true;
                    }
                }
                else
                {
                    // Other numbers are checked in order. Launcher emulators use
                    // IsLauncherGameAvailable and 1002 uses IsSpecialGameAvailable. Numbers 1003
                    // to 1005 are available, but 1005 only when IsServiceAvailable is true. Any
                    // other emulator must be enabled, have CheckFiles on, and have the file in its
                    // RomPath, in GetRomFolder's folder, or found by FindRomFile. Any exception
                    // leaves the row unavailable.
                    try
                    {
                        if (EmulatorRegistry.Emulators[emuNumber].UsesLauncher)
                        {
                            if (this.IsLauncherGameAvailable(emuNumber, text))
                            {
                                flag = true;
                            }
                        }
                        else if (emuNumber == 1002)
                        {
                            if (this.IsSpecialGameAvailable(emuNumber, text))
                            {
                                flag = true;
                            }
                        }
                        else if (emuNumber == 1003 | emuNumber == 1004 || emuNumber == 1005)
                        {
                            flag = true;
                            if (emuNumber == 1005 & !this.IsServiceAvailable())
                            {
                                flag = false;
                            }
                        }
                        else if (EmulatorRegistry.Emulators[emuNumber].Enabled && EmulatorRegistry.Emulators[emuNumber].CheckFiles)
                        {
                            if (FileHelper.Exists(EmulatorRegistry.Emulators[emuNumber].RomPath + "\\" + text) || (emuNumber == 1002 & this.IsAlternateSourceAvailable()))
                            {
                                flag = true;
                            }
                            else if (FileHelper.Exists(this.GetRomFolder(text, emuNumber) + "\\" + text))
                            {
                                flag = true;
                            }
                            else if (StringCompare.Compare(this.FindRomFile(text, emuNumber), "", false) != 0)
                            {
                                flag = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (flag)
                {
                    // An available row gets the "-|-Last-|-" marker in r, unless the app was
                    // started from a shortcut or the command line.
                    if (!LaunchFlags.FromShortcut & !LaunchFlags.FromCommandLine)
                    {
                        GameList.Items[num].r = "-|-Last-|-";
                    }
                    // For number 0, the entry found earlier replaces the whole slot, which then
                    // gets its tag, play count and, when the setting is on, a cleaned title.
                    if (emuNumber == 0)
                    {
                        GameList.Items[num].z = "ISLIST";
                        GameList.Items[num] = olist;
                        GameList.Items[num].s = "[MAME]";
                        GameList.Items[num].TimesPlayed = Conversions.ToInteger(dataRow["TimesPlayed"]);
                        if (AppState.CleanMameNames)
                        {
                            this.CleanTitle(ref GameList.Items[num].e);
                        }
                    }
                    else if (emuNumber == 1000)
                    {
                        // Number 1000 is filled from its config section, keyed by the rom file,
                        // only when that emulator is enabled and not hidden. Otherwise no field
                        // other than r is written to the slot here.
                        if (EmulatorRegistry.DaphneEnabled && !EmulatorRegistry.DaphneHidden)
                        {
                            GameList.Items[num].s = "[DAPHNE]";
                            GameList.Items[num].d = ConfigReader.Read("daphne", "RomName_" + text, "");
                            GameList.Items[num].e = ConfigReader.Read("daphne", "GameName_" + text, "");
                            GameList.Items[num].i = ConfigReader.Read("daphne", "GameOptions_" + text, "");
                            GameList.Items[num].p = text;
                            GameList.Items[num].TimesPlayed = Conversions.ToInteger(dataRow["TimesPlayed"]);
                            GameList.Items[num].u = emuNumber;
                            GameList.Items[num].ac = emuNumber;
                            if (AppState.CleanEmuNames)
                            {
                                this.CleanTitle(ref GameList.Items[num].e);
                            }
                        }
                    }
                    else
                    {
                        GameList.Items[num].e = "";
                        GameList.Items[num].e = this.GetGameTitle(emuNumber, text, false);
                        GameList.Items[num].s = "[EMU]";
                        GameList.Items[num].p = text;
                        // d is the file name without its last extension, using 1-based positions.
                        // In "game.zip" the last dot is at position 5, so d is the first 4
                        // characters, "game". A name whose only dot is the first character, such
                        // as ".zip", is kept whole.
                        if (StringUtil.InStrRev(text, ".") > 1)
                        {
                            GameList.Items[num].d = StringUtil.Mid(text, 1, StringUtil.InStrRev(text, ".") - 1);
                        }
                        else
                        {
                            GameList.Items[num].d = text;
                        }
                        GameList.Items[num].TimesPlayed = Conversions.ToInteger(dataRow["TimesPlayed"]);
                        GameList.Items[num].u = emuNumber;
                        GameList.Items[num].ac = emuNumber;
                        // Titles are cleaned only when the emulator does not take its names from
                        // its own name file.
                        if (!EmulatorRegistry.Emulators[emuNumber].UseCustomNames || StringCompare.Compare(EmulatorRegistry.Emulators[emuNumber].NameFile, "", false) == 0)
                        {
                            if (AppState.CleanEmuNames)
                            {
                                this.CleanTitle(ref GameList.Items[num].e);
                            }
                        }
                    }
                    // oo follows the slot just written. Since num advances only for a non-empty
                    // title, a row that yields no title is overwritten by the next available row.
                    AppState.oo = num;
                    if (StringCompare.Compare(GameList.Items[num].e, "", false) != 0)
                    {
                        num++;
                    }
                }
            }
        }
        finally
        {
            if (enumerator is IDisposable)
            {
                (enumerator as IDisposable).Dispose();
            }
        }
        BitmapHelper.Free(ref dataTable);
        this.EndListLoad();
        // If no row was usable, the list is reset to a single entry that shows the hs text and has
        // an empty d.
        if (StringCompare.Compare(GameList.Items[1].e, "", false) == 0)
        {
            GameList.Clear();
            GameList.Items[1].e = Resources.DefaultStrings.hs;
            GameList.Items[1].d = "";
            AppState.oo = 1;
        }
        else
        {
            // Renumbering pass into a 201-slot buffer, with entries numbered from 1. It keeps at
            // most 199 entries, or 6 when a is true. Each kept entry's title gets a "n. " prefix,
            // so the third entry becomes "3. " followed by its title.
            int num3 = 1;
            GameList.GameEntry[] array2 = new GameList.GameEntry[201];
            int cp = StringUtil.UBound(GameList.Items);
            num = 1;

            while (num <= cp)
            {
                // The loop stops at the first slot past the limit. Slots with empty titles are
                // skipped without using up a number.
                if (num3 <= 199 && (!a || num3 <= 6))
                {
                    if (StringCompare.Compare(GameList.Items[num].e, "", false) != 0)
                    {
                        // Entries tagged for number 0 are replaced by the matching entry in
                        // GameList.k, compared on d without regard to case. The scan of k stops at
                        // the first entry with an empty title. If there is no match, the entry is
                        // dropped and its number is given to the next one.
                        if (StringCompare.Compare(GameList.Items[num].s, "[MAME]", false) == 0)
                        {
                            int cp2 = StringUtil.UBound(GameList.k);
                            num2 = 1;
                            while (num2 <= cp2)
                            {
                                if (StringCompare.Compare(GameList.k[num2].e, "", false) == 0)
                                {
                                    break;
                                }
                                if (StringCompare.Compare(StringUtil.Lower(GameList.k[num2].d), StringUtil.Lower(GameList.Items[num].d), false) == 0)
                                {
                                    array2[num3] = GameList.k[num2];
                                    array2[num3].e = num3.ToString() + ". " + array2[num3].e;
                                    if (a)
                                    {
                                        array2[num3].r = "-|-LastConsole-|-";
                                    }
                                    array2[num3].s = "[MAME]";
                                    num3++;
                                    break;
                                }
                                num2++;
                            }
                        }
                        else
                        {
                            // Other entries are copied as they are, so their play counts and
                            // emulator numbers are kept.
                            array2[num3] = GameList.Items[num];
                            array2[num3].e = num3.ToString() + ". " + array2[num3].e;
                            if (a)
                            {
                                array2[num3].r = "-|-LastConsole-|-";
                            }
                            num3++;
                        }
                    }
                }
                else
                {
                    break;
                }
                num++;
            }
            // Clears the list and copies the numbered entries back into slots 1 to num3 minus 1,
            // leaving oo on the last slot written.
            GameList.Clear();
            int num4 = num3 - 1;
            num = 1;
            while (num <= num4)
            {
                AppState.oo = num;
                GameList.Items[num] = array2[num];
                num++;
            }
        }
    }

    /// <summary>A rectangle in screen-scaled units back in image pixels (scale = screen width / image width).</summary>
    private System.Drawing.RectangleF ScaleRect(System.Drawing.RectangleF rect, double scale) => new System.Drawing.RectangleF((float)(rect.X / scale), (float)(rect.Y / scale), (float)(rect.Width / scale), (float)(rect.Height / scale));
}

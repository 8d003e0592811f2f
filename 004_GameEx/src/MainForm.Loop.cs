using System;
using System.Drawing;
using System.Windows.Forms;

// MainForm methods that each RunLoop pass (MainForm.RunLoop.cs) reaches, written from their callers (the start path's loop).
public partial class MainForm
{
    // The short message ld shows over the frame (favourite added or removed, playing, paused, muted) and when it was set.
    private string loopMessage = "";
    private int loopMessageShownAt;

    /// <summary>
    /// Lets other windows come in front of this one: the counterpart of c()'s TopMost (set only off Wine), called
    /// when the window loses the focus, before a launched program (Steam and the other stores) shows, and while a
    /// game runs.
    /// </summary>
    private void mu()
    {
        if (TopMost)
        {
            TopMost = false;
        }
    }

    /// <summary>Called once a pass after the background is changed; the job is not known from its one caller.</summary>
    private void tl(bool arg0)
    {
    }

    /// <summary>
    /// The caption row (UpdateLayout): RunLoop draws it each pass of the menu levels 5, 10, 15 and 16, and
    /// UpdateMediaDisplay (MainForm.UpdateMediaDisplay.cs) runs it measuring only. Launch-list mode advances only its highlight frame
    /// counter AppState.ok, which UpdateLayout otherwise advances itself.
    /// </summary>
    private void kc(bool measureOnly)
    {
        UpdateLayout(measureOnly);
    }

    /// <summary>
    /// The list canvas's destination scaled about its centre by factor: RunLoop's azw grows and shrinks by 0.012 a
    /// pass while the list fades between 0.3 and 0.7 and is 1 otherwise, so the list zooms while it fades.
    /// </summary>
    private RectangleF vu(RectangleF destination, double factor)
    {
        float width = (float)(destination.Width * factor);
        float height = (float)(destination.Height * factor);
        return new RectangleF(destination.X + (destination.Width - width) / 2f, destination.Y + (destination.Height - height) / 2f, width, height);
    }

    /// <summary>Drawn each pass after the list, before the foreground when ForeGroundTopMost is off; not known from its callers.</summary>
    private void lw()
    {
    }

    /// <summary>Drawn each pass of a list view (not on the start page's list, nor the full screen video); not known from its callers.</summary>
    private void lb(bool arg0, bool arg1)
    {
    }

    /// <summary>Drawn each pass of a list view, offset by auo (AppState.pr in arcade mode); not known from its callers.</summary>
    private void kb()
    {
    }

    /// <summary>
    /// The controls drawn with the list (the eBook viewer's DrawControls, MainForm.PdfPages.cs, drawn after the list overlay),
    /// each pass of a list view when not in arcade mode or DisplayTitle is on; what they are is not known from the callers.
    /// </summary>
    private void kj(bool arg0, bool arg1, bool arg2, int arg3, int arg4)
    {
    }

    /// <summary>Drawn each pass for themes of VERSION other than 2 (AppState.dz; kg for VERSION 2); not known from its callers.</summary>
    private void kf()
    {
    }

    /// <summary>A's name of ProcessNavigation (build B): each pass after the input is acted on and pz takes py, outside
    /// arcade mode and the full screen views, the caption row's confirm (pz 1: the row has the focus).</summary>
    private void il()
    {
        ProcessNavigation();
    }

    /// <summary>
    /// The intro (AppState.oh below 180): the splash image af, its source avu shrunk about its centre by na, drawn over
    /// the screen (avt), and the theme's logo ep (avs, all of it) zoomed by mz about the screen's centre (avr). After the
    /// intro (oh from 4900 to 5000) the logo fades out where the intro left it.
    /// </summary>
    private void kp()
    {
        if (AppState.oh < 180d)
        {
            if (AssetCache.af != null)
            {
                AssetCache.af.m(avt, avu, 255);
            }
            if (AssetCache.ep != null && avr.Width > 0 && avr.Height > 0)
            {
                AssetCache.ep.m(avr, avs, 255);
            }
        }
        else if (AssetCache.ep != null && avr.Width > 0 && avr.Height > 0)
        {
            int alpha = Convert.ToInt32((5000d - AppState.oh) * 2.55);
            if (alpha > 0)
            {
                AssetCache.ep.m(avr, avs, Math.Min(alpha, 255));
            }
        }
    }

    /// <summary>
    /// A short message over the frame: a text (favourite added or removed, game removed, play, pause, mute, unmute)
    /// is shown from now; ld("") each pass of RunLoop draws the one shown, centred at the bottom of the screen, for
    /// 2 seconds. The eBook viewer's ShowMessage (MainForm.PdfPages.cs) is the same: ShowMessage("") each frame, and the
    /// audio on and off texts.
    /// </summary>
    private void ld(string message)
    {
        if (HasText(message))
        {
            loopMessage = message;
            loopMessageShownAt = cm();
            return;
        }
        if (!HasText(loopMessage))
        {
            return;
        }
        if (cm() - loopMessageShownAt > 2000)
        {
            loopMessage = "";
            return;
        }
        int width = DrawTextWidth(0, 0, loopMessage, 0, byte.MaxValue, true);
        vj(Math.Max(0, (AppState.fd - width) / 2), AppState.fc - AppState.fc / 8, loopMessage);
    }

    /// <summary>
    /// Ends the frame (the eBook viewer's EndFrame, MainForm.PdfPages.cs, at the same place: after ShowMessage, before Present):
    /// the scene ka began is ended; kv then shows it unless the pass skips showing it.
    /// </summary>
    private void lx(bool arg0)
    {
        if (CommandHub.c != null && CommandHub.c.ag())
        {
            CommandHub.c.ae().EndScene();
        }
    }

    /// <summary>
    /// RunLoop's recovery after 21 consecutive failed passes ("Trying reinitialising the display"): the renderer is
    /// made anew with the theme's images and the background (kk); an exception from it goes to the caller, which logs
    /// "Exception initializing display".
    /// </summary>
    private void jt(bool arg0, bool arg1, bool arg2, bool arg3)
    {
        kk(false, false);
    }

    /// <summary>
    /// The exit after the failed passes could not be recovered (RunLoop's handler, after "Exiting"): as the handler's
    /// own path for a failed test pass, the log viewer is opened, the renderer released, the taskbar shown again and
    /// the form closed.
    /// </summary>
    private void cp(Exception ex)
    {
        try
        {
            BoolParser.a("\"" + AppState.car + "\\showlog.exe\"", 3, false);
        }
        catch (Exception)
        {
        }
        ed();
        try
        {
            CommandHub.CommandSender.bf();
        }
        catch (Exception)
        {
        }
        ed();
        nb(true);
        AppState.lv = true;
        ed();
        vq(100);
        Close();
    }
}

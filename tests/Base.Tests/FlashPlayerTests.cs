/*
 * Runs the Flash player's Main in this process and inspects the window it opens. An Idle handler
 * captures the form and its non-public Flash control, then closes the form so that Main returns.
 * The tests run one at a time because they share Application's open forms and events.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using GameExFlashPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FlashPlayerTests
{
    [Fact]
    public void MovieArgumentOpensFullScreenBorderlessWindowAndPlaysIt()
    {
        Form1 form = null;
        AxShockwaveFlash flash = null;
        bool onForm = false;
        EventHandler idle = null;
        // The handler unhooks itself first, so it runs on the first idle only.
        idle = (s, e) =>
        {
            Application.Idle -= idle;
            form = (Form1)Application.OpenForms[0];
            flash = (AxShockwaveFlash)typeof(Form1).GetProperty("Flash", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            onForm = form.Controls.Contains(flash);
            form.Close();
        };
        Application.Idle += idle;
        Form1.Main(new[] { "/tmp/movie.swf" });

        Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
        Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
        Assert.Equal("/tmp/movie.swf", flash.Movie);
        Assert.True(flash.Playing);
        Assert.True(onForm);
    }

    [Fact]
    public void NoArgumentExitsWithoutAWindow()
    {
        Form1.Main(new string[0]);
        Assert.Empty(Application.OpenForms);
    }
}

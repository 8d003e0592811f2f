using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

public class CursorHiderTests
{
    private static Dictionary<int, Bitmap> SystemCursors => PluginHost.StandIn<Dictionary<int, Bitmap>>("User32Cursors", "User32", "SystemCursors");

    // True when all 14 system cursors were last set to a see-through image.
    private static bool AllHidden()
    {
        // A count other than 14 fails the test here instead of returning false.
        Assert.Equal(14, SystemCursors.Count);
        // An image counts as hidden only if every one of the 32×32 alphas read by Pixels is 0.
        return SystemCursors.Values.All(image => Pixels(image).All(a => a == 0));
    }

    // The arrow is back (Mono draws some cursors, such as UpArrow, blank).
    private static bool Shown() => Pixels(SystemCursors[32512]).Any(a => a != 0);

    /// <summary>
    /// Reads the top-left 32×32 pixels column by column; GetPixel would throw on a smaller bitmap.
    /// </summary>
    private static IEnumerable<int> Pixels(Bitmap image) => Enumerable.Range(0, 32).SelectMany(x => Enumerable.Range(0, 32).Select(y => (int)image.GetPixel(x, y).A));

    [Fact]
    public void HidesCursorsInFrontEndKeepsThemForListedEmulatorsAndRestoresThem()
    {
        using (var host = new PluginHost("[CursorHider]\r\nDoNotHideInGameEx=False\r\nDoNotHide=Daphne;ZiNc\r\n"))
        {
            host.Load("HideCursor.dll");
            Assert.True(host.Initialize());
            Assert.True(AllHidden());

            // For a listed emulator, Event_GameRun must also report true.
            Assert.True((bool)host.Call("Event_GameRun", host.Game("ZiNc", "Tekken 3", "tekken3.zip")));
            Assert.True(Shown());
            host.Call("Event_GameExit", host.Game("ZiNc", "Tekken 3", "tekken3.zip"));
            Assert.True(AllHidden());

            // The match is exact, case included.
            host.Call("Event_GameRun", host.Game("zinc", "Tekken 3", "tekken3.zip"));
            Assert.True(AllHidden());

            // Dispose must restore the cursors even while they are hidden.
            host.Call("Dispose");
            Assert.True(Shown());
        }
    }

    [Fact]
    public void DoNotHideInGameExShowsCursorsInFrontEndAndAfterAGame()
    {
        using (var host = new PluginHost("[CursorHider]\r\nDoNotHideInGameEx=True\r\n"))
        {
            host.Load("HideCursor.dll");
            Assert.True(host.Initialize());
            // The front end keeps its cursor, yet MAME, which isn't listed anywhere, still gets
            // them hidden for the game.
            Assert.True(Shown());
            host.Call("Event_GameRun", host.Game("MAME", "Pac-Man", "pacman.zip"));
            Assert.True(AllHidden());
            host.Call("Event_GameExit", host.Game("MAME", "Pac-Man", "pacman.zip"));
            Assert.True(Shown());
        }
    }
}

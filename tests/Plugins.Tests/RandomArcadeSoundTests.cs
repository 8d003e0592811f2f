/*
 * Checks the random arcade sound plug-in. Timer events must queue a clip from its
 * PlugIns/RandomArcadeSound folder, Initialize must fail without that folder, and the command line
 * must come back unchanged. Queued clips are read as pipe-separated commands through
 * PluginHost.Commands.
 */
using System.IO;
using System.Linq;
using Xunit;

public class RandomArcadeSoundTests
{
    [Fact]
    public void QueuesARandomClipFromItsFolderAtTheIniVolumeAfterElevenTicks()
    {
        using (var host = new PluginHost("[ArcadeSoundPlugin]\r\nVolume=4\r\n"))
        {
            string folder = Path.Combine(host.PlugInsDir, "RandomArcadeSound");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "coin.ogg"), "");
            // A second, non-clip file, so the expected command shows that only coin.ogg is chosen.
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "");
            host.Load("RandomArcadeSound.dll");
            Assert.True(host.Initialize());

            // Ten ticks must pass without queuing anything; the eleventh brings the first clip.
            for (int tick = 0; tick < 10; tick++) host.Call("Event_Timer", host.Game("MAME", "Pac-Man", "pacman.zip"));
            Assert.Empty(host.Commands());
            host.Call("Event_Timer", host.Game("MAME", "Pac-Man", "pacman.zip"));
            // Volume=4 from the INI appears as 50 in the queued command.
            Assert.Equal(new[] { "7|50|" + Path.Combine(folder, "coin.ogg") + "|" }, host.Commands());

            // The next clip comes within 11 to 41 ticks.
            for (int tick = 0; tick < 41; tick++) host.Call("Event_Timer", host.Game("MAME", "Pac-Man", "pacman.zip"));
            Assert.Contains("7|50|" + Path.Combine(folder, "coin.ogg") + "|", host.Commands());
        }
    }

    [Fact]
    public void WithoutItsFolderInitializeFails()
    {
        using (var host = new PluginHost())
        {
            // The PlugIns copy is shared across the run, so the folder may be left over from the
            // other test.
            if (Directory.Exists(Path.Combine(host.PlugInsDir, "RandomArcadeSound")))
                Directory.Delete(Path.Combine(host.PlugInsDir, "RandomArcadeSound"), true);
            host.Load("RandomArcadeSound.dll");
            Assert.False(host.Initialize());
        }
    }

    [Fact]
    public void PassesTheCommandLineThrough()
    {
        using (var host = new PluginHost())
        {
            host.Load("RandomArcadeSound.dll");
            Assert.Equal("mame pacman -skip_gameinfo", host.Call("Event_CommandLine", host.Game("MAME", "Pac-Man", "pacman.zip", cmdLine: "mame pacman -skip_gameinfo")));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class UltraStikTests
{
    /// <summary>
    /// Per-ROM values may carry a trailing # comment; entries ending in .um name files resolved
    /// under PlugIns/UltraStikMaps.
    /// </summary>
    private const string Ini = "[gameex]\nstart=joy8way\n\n[mame]\npause=pause.um\ndkong=joy4way.um  # a map file\nbosco=rotated\n\n[daphne]\ndefault=joy4way\n\n[mamemaps]\njoy2way=myjoy2way\n";

    private static Dictionary<int, string> Sticks => PluginHost.StandIn<Dictionary<int, string>>("UltraStik", "UltraStik", "LoadedMaps");

    private static PluginHost Start(string ini = Ini)
    {
        var host = new PluginHost();
        File.WriteAllText(Path.Combine(host.PlugInsDir, "PlugInUltraStik.ini"), ini);
        // Two devices, so indexes 0 and 1 must both receive each map.
        Environment.SetEnvironmentVariable("ULTRASTIK_DEVICES", "2");
        host.Load("PlugInUltraStik.dll");
        // Cleared after Load and before Initialize, so the start map is the first entry this test
        // sees.
        Sticks.Clear();
        Assert.True(host.Initialize());
        return host;
    }

    private static void AssertSticks(string map)
    {
        Assert.Equal(map, Sticks[0]);
        Assert.Equal(map, Sticks[1]);
    }

    [Fact]
    public void MapsTheSticksAtStartAfterAGameAndAtExit()
    {
        using (var host = Start())
        {
            AssertSticks("joy8way");
            host.Call("Event_GameExit", host.Game("MAME", "Pac-Man", "pacman.zip"));
            // After any game, joy4way is expected, not the start map.
            AssertSticks("joy4way");
            host.Call("Event_App_Exit");
            AssertSticks("mouse");
            host.Call("Dispose");
        }
    }

    [Fact]
    public void MapsTheSticksPerGameByRomParentControlTypeAndEmulatorDefault()
    {
        using (var host = Start())
        {
            // The ROM DKong matches the lower-case dkong key, and the comment is cut off the file
            // name.
            host.Call("Event_GameRun", host.Game("MAME", "Donkey Kong", "DKong"));
            AssertSticks(Path.Combine(host.PlugInsDir, "UltraStikMaps", "joy4way.um"));
            // boscoo has no entry, so its parent bosco's map applies.
            host.Call("Event_GameRun", host.Game("MAME", "Bosconian (older)", "boscoo", parent: "bosco"));
            AssertSticks("rotated");
            // The control type is looked up in [mamemaps], which turns joy2way into myjoy2way.
            host.Call("Event_GameRun", host.Game("MAME", "Joust", "joust", control: "joy2way;joy2way"));
            AssertSticks("myjoy2way");
            // Control types with no alias have built-in maps: trackball gives analog, and unknown
            // ones such as pedal give joy8way.
            host.Call("Event_GameRun", host.Game("MAME", "Centipede", "centiped", control: "trackball"));
            AssertSticks("analog");
            host.Call("Event_GameRun", host.Game("MAME", "Unknown", "unknown", control: "pedal"));
            AssertSticks("joy8way");
            host.Call("Event_GameRun", host.Game("Daphne", "Dragon's Lair", "lair"));
            AssertSticks("joy4way");
            // ZiNc has no section and gets analog.
            host.Call("Event_GameRun", host.Game("ZiNc", "Tekken 3", "tekken3"));
            AssertSticks("analog");
            host.Call("Dispose");
        }
    }

    [Fact]
    public void MapsTheSticksByAGameConfigurationFile()
    {
        // A .ugc game configuration file resolves under UltraStikMaps just like a .um map.
        using (var host = Start(Ini.Replace("bosco=rotated\n", "bosco=rotated\ngalaga=galaga.ugc\n")))
        {
            host.Call("Event_GameRun", host.Game("MAME", "Galaga", "galaga"));
            AssertSticks(Path.Combine(host.PlugInsDir, "UltraStikMaps", "galaga.ugc"));
            host.Call("Dispose");
        }
    }

    [Fact]
    public void MapsTheSticksByAControlTypeMameGivesInUpperCase()
    {
        using (var host = Start())
        {
            host.Call("Event_GameRun", host.Game("MAME", "Joust", "joust", control: "JOY2WAY;JOY2WAY"));
            AssertSticks("myjoy2way");
            host.Call("Dispose");
        }
    }

    [Fact]
    public void MapsThePauseMapWhileMameIsPausedAndTheGameMapAfter()
    {
        // Port 0 lets the system choose a free port, which MAME_OUTPUT then passes to the plug-in.
        var mame = new TcpListener(IPAddress.Loopback, 0);
        mame.Start();
        Environment.SetEnvironmentVariable("MAME_OUTPUT", "localhost:" + ((IPEndPoint)mame.LocalEndpoint).Port);
        try
        {
            using (var host = Start())
            {
                host.Call("Event_GameRun", host.Game("MAME", "Bosconian", "bosco"));
                // Blocks until the plug-in connects; it is expected to do so after Event_GameRun.
                using (var client = mame.AcceptTcpClient())
                using (var output = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r" })
                {
                    output.WriteLine("mame_start = bosco");
                    output.WriteLine("pause = 1");
                    // Polled because the plug-in applies the pause map on its own schedule after
                    // reading the line.
                    Assert.True(SpinWait.SpinUntil(() => Sticks[1].EndsWith("pause.um"), 5000));
                    output.WriteLine("pause = 0");
                    Assert.True(SpinWait.SpinUntil(() => Sticks[1] == "rotated", 5000));
                }
                host.Call("Dispose");
            }
        }
        finally
        {
            // Cleared so later tests' plug-ins don't try to connect to a stopped listener.
            Environment.SetEnvironmentVariable("MAME_OUTPUT", null);
            mame.Stop();
        }
    }
}

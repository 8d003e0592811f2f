using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class SpeakGameNameTests
{
    [Fact]
    public void SpeaksGameInfoLaunchGameOverAttractModeAndGoodbyeThroughEspeak()
    {
        using (var host = new PluginHost())
        {
            // espeak-ng's place is taken by a recorder of what it was asked to say.
            string said = Path.Combine(PluginHost.ProgramDir, "said.txt"), recorder = Path.Combine(PluginHost.ProgramDir, "espeak-ng");
            // Appends each call's arguments as one line to said.txt.
            File.WriteAllText(recorder, "#!/bin/sh\necho \"$@\" >> \"" + said + "\"\n");
            // Without the execute bit the script could not be started as a program.
            System.Diagnostics.Process.Start("chmod", "+x " + recorder).WaitForExit();
            Environment.SetEnvironmentVariable("ESPEAK_NG", recorder);
            host.Load("SpeakGameName.dll");
            // Static across tests, so it is cleared before Initialize to count only this test's
            // phrases.
            var spoken = PluginHost.StandIn<List<string>>("Interop.SpeechLib", "SpeechLib.SpVoiceClass", "Spoken");
            spoken.Clear();
            Assert.True(host.Initialize());

            host.Call("Event_GameShowInfo", host.Game("MAME", "Pac-Man", "pacman.zip", description: "Eat the dots"));
            host.Call("Event_GameRun", host.Game("MAME", "Pac-Man", "pacman.zip"));
            host.Call("Event_GameExit", host.Game("MAME", "Pac-Man", "pacman.zip"));
            // Three screen-saver calls yield two phrases in the expected list.
            host.Call("Event_ScreenSaver", 1);
            host.Call("Event_ScreenSaver", 2);
            host.Call("Event_ScreenSaver", 0);
            host.Call("Event_App_Exit");

            // The info phrase joins name and description with two spaces.
            Assert.Equal(new[] { "Pac-Man  Eat the dots", "Launching Pac-Man", "Game Over", "Entering Attract Mode", "Welcome Back", "Goodbye" }, spoken);
            // The farewell is spoken asynchronously: its process may still be starting.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => File.Exists(said) && File.ReadAllText(said).EndsWith("-v en -s 175 -a 200 Goodbye\n"), 5000));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

/// <summary>
/// The LCD/LED plug-in driven as the front end drives it: loaded from the PlugIns folder,
/// Initialize with an info block, the Event_* calls with Game_Info blocks, Dispose. The lights,
/// LCD texts and speech are read back from the device stand-ins.
/// </summary>
public class LcdLedPluginTests : IDisposable
{
    /// <summary>
    /// Owns the plug-ins folder and the loaded plug-in; every file below is written into its
    /// PlugInsDir before Load.
    /// </summary>
    private readonly PluginHost host = new PluginHost();
    /// <summary>
    /// The plug-in assembly's GameEx.Global type, looked up at run time; its static fields hold the
    /// device objects that Device reads.
    /// </summary>
    private Type global;

    public LcdLedPluginTests()
    {
        string dir = host.PlugInsDir;
        // The BPP440 LCD is on port 7, which is why Shown looks for the "COM7:" prefix. Only the
        // LWAX attract show is on, and RandomLCD sends "Insert Coin" every second.
        File.WriteAllText(Path.Combine(dir, "LcdLedPlugin.ini"), "[BPP440]\nEnabled=True\nPortNum=7\n[LED]\nLEDsOffGameRun=False\n[LEDWiz]\nPulseSpeed=7\n"
            + "[AttractMode]\nLWAXAttract=True\nDemoAttract=False\nAudioAttract=False\nPlasmaAttract=False\n"
            + "[RandomSpeech]\nEnabled=False\n[RandomSample]\nEnabled=False\n[RandomLCD]\nEnabled=True\nSecs=1\nItems=Insert Coin\n");
        // The tests read P1_START at LEDWiz index 0, P1_BUTTON1's RGB outputs at indices 1 to 3
        // and P1_BUTTON2 at PACDrive index 4, one below the port numbers given here.
        File.WriteAllText(Path.Combine(dir, "LEDInputMap.ini"), "[InputMap]\n"
            + "P1_START=True,LEDWiz,1,Single,1,1,1,1,KEYCODE_1\n"
            + "P1_BUTTON1=True,LEDWiz,1,RGB,1,2,3,4,KEYCODE_LCONTROL\n"
            + "P1_BUTTON2=True,PACDrive,1,Single,5,1,1,1,KEYCODE_LALT\n"
            + "P2_START=True,LEDWiz,1,Single,9,1,1,1,KEYCODE_2\n");
        Directory.CreateDirectory(Path.Combine(dir, "LWAX"));
        // Two 50 ms frames for LEDWiz 1 that turn on its last state characters; the screen-saver
        // test reads the final character as light 30.
        File.WriteAllText(Path.Combine(dir, "LWAX", "Chase.lwax"), "<lwax><frame delay=\"50\"><device type=\"LEDWiz\" id=\"1\" state=\"0000000000000000000000000000001\"/></frame>"
            + "<frame delay=\"50\"><device type=\"LEDWiz\" id=\"1\" state=\"0000000000000000000000000000011\"/></frame></lwax>");
        // The Game Select LCD text; the ordering test expects it filled in as "Now: Pac-Man,
        // 1980".
        File.WriteAllText(Path.Combine(dir, "GameExEvents.ini"), "[LCD]\nGame Select=True,<All>,Now: <GameName>, <Year>\n");
        Directory.CreateDirectory(Path.Combine(dir, "Profiles"));
        // Base labels: the Configure test expects the profile editor to open on this P1_START
        // "Start" row.
        File.WriteAllText(Path.Combine(dir, "Profiles", "GameEx.ini"), "[Default]\nP1_START=Start,True,49,49,49,49,False\n");
        // The MAME default labels P1_BUTTON2 "Coin", and the pacman section labels P1_BUTTON1
        // "Fire" with intensities 10, 20, 30, 40. The game-events test expects 20, 30, 40 on
        // LEDWiz lights 1 to 3.
        File.WriteAllText(Path.Combine(dir, "Profiles", "MAME.ini"), "[Default]\nP1_BUTTON2=Coin,True,49,49,49,49,False\n"
            + "[pacman]\nP1_BUTTON1=Fire,True,10,20,30,40,False\n");
        // Gives pacman's P1_BUTTON2 the label "Turbo", which the control panel test expects to be
        // shown as "Button2:Turbo".
        File.WriteAllText(Path.Combine(dir, "controls.dat"), "[pacman]\nP1_BUTTON2=Turbo\n");
        Directory.CreateDirectory(Path.Combine(dir, "InputCodes"));
        // Maps P1_BUTTON2 to KEYCODE_LALT, the same code as its input map row, so the layout label
        // can be matched by input code.
        File.WriteAllText(Path.Combine(dir, "InputCodes", "codes.mame.ini"), "[MameDefault]\nP1_BUTTON2=KEYCODE_LALT\n");
        host.Load("LcdLedPlugin.dll");
        global = host.Plugin.GetType().Assembly.GetType("GameEx.Global");
        // Sent is a static list, so texts from earlier tests or from loading are cleared before
        // any test looks at it.
        Sent().Clear();
    }

    public void Dispose()
    {
        ((IDisposable)host.Plugin).Dispose();
        host.Dispose();
    }

    private object Device(string name) => global.GetField(name).GetValue(null);
    /// <summary>
    /// State is indexed by device and then output; device id 1 is index 0.
    /// </summary>
    private bool[][] Lights(string board) => (bool[][])Device(board).GetType().GetField("State").GetValue(Device(board));
    private byte[][] Intensity() => (byte[][])Device("LEDWiz").GetType().GetField("Intensity").GetValue(Device("LEDWiz"));
    private List<string> Sent() => (List<string>)host.Plugin.GetType().Assembly.GetType("GameEx.SerialPort").GetField("Sent").GetValue(null);
    private List<string> Spoken() => PluginHost.StandIn<List<string>>("Interop.SpeechLib", "SpeechLib.SpVoiceClass", "Spoken");

    private static void WaitFor(Func<bool> condition)
    {
        // Polls up to 200 times at 50 ms, about 10 seconds, then asserts once more so a timeout
        // fails the test.
        for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
        Assert.True(condition());
    }

    /// <summary>
    /// Locked because plug-in threads add to the list while it is read.
    /// </summary>
    private bool Shown(string text) { lock (Sent()) return Sent().Any(s => s.StartsWith("COM7:") && s.EndsWith(text)); }

    [Fact]
    public void Initialize_plays_Start_and_lights_the_default_controls_Dispose_turns_them_off()
    {
        Assert.True(host.Initialize());
        WaitFor(() => Shown("Welcome to GameEx!"));
        // P1_START comes from the GameEx default profile; P1_BUTTON1 has no label there and stays
        // off.
        WaitFor(() => Lights("LEDWiz")[0][0]);
        Assert.False(Lights("LEDWiz")[0][1]);

        ((IDisposable)host.Plugin).Dispose();
        // Once the plug-in is disposed, every LEDWiz output is expected to be off and the log to
        // record the stop.
        Assert.All(Lights("LEDWiz")[0], Assert.False);
        Assert.Contains("Plugin stopped", File.ReadAllText(Path.Combine(host.PlugInsDir, "LcdLedPlugin.log")));
    }

    [Fact]
    public void Favourites_system_lists_the_favourites_the_front_end_saved_in_data_db3()
    {
        // DATA\data.db3 with table [DATA] as the front end (004) creates and fills it
        Directory.CreateDirectory(Path.Combine(PluginHost.ProgramDir, "DATA"));
        // Builds DATA\data.db3 with one favourite (pacman.zip, Favorite 1) and one other row
        // (galaga.zip, Favorite 0).
        using (var db = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(PluginHost.ProgramDir, "DATA", "data.db3")))
        {
            db.Open();
            var command = db.CreateCommand();
            command.CommandText = "CREATE TABLE IF NOT EXISTS [DATA] (EmuNumber INTEGER NOT NULL, RomFile TEXT NOT NULL, Favorite INTEGER DEFAULT 0, TimesPlayed INTEGER DEFAULT 0, MinutesPlayed REAL DEFAULT 0, LastPlayed DATETIME, Video_Position INTEGER, Video_Aspect INTEGER);"
                + "DELETE FROM [DATA]; INSERT INTO [DATA] (EmuNumber, RomFile, Favorite, TimesPlayed, LastPlayed) VALUES (0, @favourite, 1, 3, @played), (0, @other, 0, 1, @played)";
            command.Parameters.AddWithValue("@favourite", "pacman.zip");
            command.Parameters.AddWithValue("@other", "galaga.zip");
            command.Parameters.AddWithValue("@played", "2026-01-02 10:00:00");
            command.ExecuteNonQuery();
        }
        Assert.True(host.Initialize());
        object functions = global.GetField("GameExFunctions").GetValue(null);
        // GetGameList with 1 is expected to return only the favourite, named without its .zip
        // extension.
        Assert.Equal(new[] { "pacman" }, (string[])functions.GetType().GetMethod("GetGameList").Invoke(functions, new object[] { 1 }));
    }

    [Fact]
    public void Game_events_light_the_game_profile_over_the_layout_labels_system_and_default_profiles()
    {
        Assert.True(host.Initialize());
        // Loading MAME lights the MAME default P1_BUTTON2 "Coin" on PACDrive 4 alongside the
        // GameEx P1_START.
        host.Call("Event_EmulatorLoad", "MAME");
        WaitFor(() => Lights("PACDrive")[0][4] && Lights("LEDWiz")[0][0]);
        Assert.False(Lights("LEDWiz")[0][1]);

        host.Call("Event_GameSelect", host.Game("MAME", "Pac-Man", "pacman"));
        WaitFor(() => Lights("LEDWiz")[0][1] && Lights("LEDWiz")[0][2] && Lights("LEDWiz")[0][3]);
        Assert.Equal(new byte[] { 20, 30, 40 }, Intensity()[0].Skip(1).Take(3));
        // A named MAME game starts from its layout labels (matched by input code), not the default and system layers
        Assert.True(Lights("PACDrive")[0][4]);
        Assert.False(Lights("LEDWiz")[0][0]);

        host.Call("Event_GameRun", host.Game("MAME", "Pac-Man", "pacman"));
        WaitFor(() => Spoken().Contains("Pac-Man"));
        // Galaga has no section in MAME.ini or controls.dat, and the test expects pacman's button
        // light and PACDrive 4 to go out.
        host.Call("Event_GameSelect", host.Game("MAME", "Galaga", "galaga"));
        WaitFor(() => !Lights("LEDWiz")[0][1] && !Lights("PACDrive")[0][4]);
    }

    [Fact]
    public void Host_events_show_their_texts_in_order_with_the_game_filled_in()
    {
        Assert.True(host.Initialize());
        host.Call("Event_GameSelect", host.Game("MAME", "Pac-Man", "pacman"));
        host.Call("Event_Favourites", 0, host.Game("MAME", "Pac-Man", "pacman"));
        host.Call("Event_App_Exit");
        WaitFor(() => Shown("Shutting Down"));
        List<string> texts;
        lock (Sent()) texts = Sent().ToList();
        // Indices in the sent log; each later event's text must appear after the one before it.
        int select = texts.FindIndex(s => s.EndsWith("Now: Pac-Man, 1980"));
        int favourite = texts.FindIndex(s => s.EndsWith("Adding Pac-Man to Favourites..."));
        Assert.True(select >= 0 && favourite > select && texts.FindIndex(s => s.EndsWith("Shutting Down")) > favourite);
    }

    [Fact]
    public void Screen_saver_plays_the_light_show_and_its_end_restores_the_lighting()
    {
        Assert.True(host.Initialize());
        WaitFor(() => Lights("LEDWiz")[0][0]);
        // 1 starts the screen saver and 2 ends it; the test expects the LWAX show to replace the
        // lighting and the lighting to return afterwards.
        host.Call("Event_ScreenSaver", 1);
        WaitFor(() => Lights("LEDWiz")[0][30] && !Lights("LEDWiz")[0][0]);
        host.Call("Event_ScreenSaver", 2);
        WaitFor(() => Lights("LEDWiz")[0][0] && !Lights("LEDWiz")[0][30]);
    }

    [Theory]
    [InlineData("DemoAttract")]
    [InlineData("AudioAttract")]
    [InlineData("PlasmaAttract")]
    public void Screen_saver_runs_the_demo_beat_and_plasma_shows_over_every_output(string show)
    {
        string ini = Path.Combine(host.PlugInsDir, "LcdLedPlugin.ini");
        // Swaps the LWAX show for the one under test before Initialize reads the file.
        File.WriteAllText(ini, File.ReadAllText(ini).Replace("LWAXAttract=True", "LWAXAttract=False").Replace(show + "=False", show + "=True"));
        Assert.True(host.Initialize());
        WaitFor(() => Lights("LEDWiz")[0][0]);
        host.Call("Event_ScreenSaver", 1);
        // No input map row uses LEDWiz index 9 or above, so any light lit there comes from the
        // show.
        WaitFor(() => Lights("LEDWiz")[0].Skip(9).Any(on => on));
        host.Call("Event_ScreenSaver", 2);
        WaitFor(() => Lights("LEDWiz")[0][0] && !Lights("LEDWiz")[0].Skip(9).Any(on => on));
    }

    [Fact]
    public void Random_LCD_messages_come_on_their_timer_and_stop_while_a_game_runs()
    {
        Assert.True(host.Initialize());
        WaitFor(() => Shown("Insert Coin"));
        host.Call("Event_GameRun", host.Game("MAME", "Pac-Man", "pacman"));
        // Lets a message already being sent arrive before the clear; the 1.5 s that follows spans
        // more than one RandomLCD interval.
        Thread.Sleep(300);
        lock (Sent()) Sent().Clear();
        Thread.Sleep(1500);
        Assert.False(Shown("Insert Coin"));
    }

    [Fact]
    public void Control_panel_view_announces_each_labelled_button_and_Back_stops_it()
    {
        Assert.True(host.Initialize());
        host.Call("Event_GameSelect", host.Game("MAME", "Pac-Man", "pacman"));
        WaitFor(() => Lights("LEDWiz")[0][1]);
        // A voice that takes a second to speak a label and then notes that it spoke to the end
        string voice = Path.Combine(host.PlugInsDir, "voice.sh"), ended = Path.Combine(host.PlugInsDir, "voice.ended");
        File.WriteAllText(voice, "#!/bin/sh\nsleep 1\necho \"$*\" >> '" + ended + "'\n");
        // The script needs its execute bit, so this test needs a Unix shell and chmod.
        System.Diagnostics.Process.Start("chmod", "+x \"" + voice + "\"").WaitForExit();
        var program = Type.GetType("SpeechLib.SpVoiceClass, Interop.SpeechLib").GetField("Program");
        object espeak = program.GetValue(null);
        program.SetValue(null, voice);
        try
        {
            // With pacman selected, the test expects this call to show "Button1:Fire" and speak
            // "Fire".
            host.Call("Event_MenuChange", 50);
            WaitFor(() => Shown("Button1:Fire"));
            Assert.Contains("Fire", Spoken());
            host.Call("Event_GameExControl", 5);
            // Waits longer than the voice's 1 s sleep, so an uninterrupted speech would have
            // written voice.ended by now.
            Thread.Sleep(1500);
        }
        finally
        {
            program.SetValue(null, espeak);
        }
        // No second label means the announcements stopped after the first.
        Assert.False(Shown("Button2:Turbo"));
        // Back cut the label's speech short
        Assert.False(File.Exists(ended) && File.ReadAllText(ended).Contains("Fire"));

        host.Call("Event_MenuChange", 50);
        // Run again without interruption, the sequence goes on to the second label.
        WaitFor(() => Shown("Button2:Turbo"));
    }

    [Fact]
    public void MAME_outputs_light_controls_show_digits_and_pause_announces_the_buttons()
    {
        // Port 0 takes any free loopback port; MAME_OUTPUT points the plug-in at it and the
        // plug-in connects as the client.
        var mame = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        mame.Start();
        Environment.SetEnvironmentVariable("MAME_OUTPUT", "localhost:" + ((System.Net.IPEndPoint)mame.LocalEndpoint).Port);
        try
        {
            Assert.True(host.Initialize());
            host.Call("Event_GameSelect", host.Game("MAME", "Pac-Man", "pacman"));
            WaitFor(() => Lights("LEDWiz")[0][1]);
            using (var client = mame.AcceptTcpClient())
            using (var output = new StreamWriter(client.GetStream()) { AutoFlush = true })
            {
                // Outputs are written as "name = value" lines ended by carriage returns.
                output.Write("led1 = 1\rdigit0 = 42\r");
                WaitFor(() => Lights("LEDWiz")[0][8] && Shown("42"));
                output.Write("pause = 1\r");
                WaitFor(() => Shown("Button1:Fire"));
                output.Write("pause = 0\r");
                WaitFor(() => !Lights("LEDWiz")[0][8]);
            }
        }
        finally
        {
            // Cleared so later tests do not try to connect to a stopped listener.
            Environment.SetEnvironmentVariable("MAME_OUTPUT", null);
            mame.Stop();
        }
    }

    [Fact]
    public void Configure_loads_the_tabs_captures_a_key_relights_live_and_Exit_writes_the_inis_back()
    {
        // The animation editor's file as an earlier save left it, with P1_BUTTON2 still enabled
        File.WriteAllText(Path.Combine(host.PlugInsDir, "AnimEditor.ini"), "[PACDrive-Device1]\nPort05=Player 1 Button 2,S,KEYCODE_LALT\n");
        // Failures inside the timer callback are collected here and asserted after Configure
        // returns, because an exception there would not reach the test.
        var errors = new List<string>();
        // Configure shows the window and returns only once it closes, so this timer is started
        // first and polls every 300 ms until frmConfig is open.
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "frmConfig");
            if (form == null) return;
            timer.Stop();
            try
            {
                // Reads the window's private control fields by name.
                T Field<T>(string name) => (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var inputMap = Field<System.Windows.Forms.ListView>("lvwLEDInputMap");
                var row = inputMap.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "P1_BUTTON1");
                if (row.SubItems[3].Text != "RGB" || !row.Checked) errors.Add("input map row: " + string.Join("|", row.SubItems.Cast<System.Windows.Forms.ListViewItem.ListViewSubItem>().Select(i => i.Text)));
                if (Field<System.Windows.Forms.ListView>("lvwProfileEditor").Items.Count != inputMap.Items.Count) errors.Add("profile editor rows");
                inputMap.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "P1_BUTTON2").Checked = false;
                // Unchecking P1_BUTTON2 is expected to put out PACDrive 4 at once while LEDWiz
                // light 1 stays lit.
                if (!Lights("LEDWiz")[0][1] || Lights("PACDrive")[0][4]) errors.Add("no live relighting");
                // The profile editor opens on the base profile; a new label is saved and lit at once
                var profiles = Field<System.Windows.Forms.ListView>("lvwProfileEditor");
                if (!profiles.Items[0].Checked || profiles.Items[0].SubItems[1].Text != "Start") errors.Add("profile row: " + profiles.Items[0].SubItems[1].Text);
                Field<System.Windows.Forms.TextBox>("txtControlLabel").Text = "Go";
                // The events tab lists the LCD texts; unchecking one disables it
                var events = Field<System.Windows.Forms.ListView>("lvwEvents");
                // The fifth events row is expected to hold the Game Select text.
                if (events.Items[4].SubItems[2].Text != "Now: <GameName>, <Year>") errors.Add("event row: " + events.Items[4].SubItems[2].Text);
                events.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "Exit").Checked = false;
                // The LCD tab opens the chosen display and its Test button writes to it
                Field<System.Windows.Forms.ComboBox>("cboLCDDevice").Text = "CrystalFontz 632/4";
                Field<System.Windows.Forms.CheckBox>("chkLCDEnabled").Checked = true;
                // Calls the private click handler directly, with no sender or arguments.
                form.GetType().GetMethod("butTestLCD_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                // The CrystalFontz display is expected to receive the test text on COM1.
                lock (Sent()) if (!Sent().Any(t => t.StartsWith("COM1:") && t.Contains("Game Name"))) errors.Add("no LCD test text");
                // The capture dialog takes a key for the selected control
                inputMap.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "P1_START").Selected = true;
                // The capture button opens frmInput and waits on it, so a second timer started
                // before the click finds that dialog and presses A on it.
                var keys = new System.Windows.Forms.Timer { Interval = 200 };
                keys.Tick += (s2, e2) =>
                {
                    var input = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "frmInput");
                    if (input == null) return;
                    keys.Stop();
                    typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(input, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.A) });
                };
                keys.Start();
                // Capturing A for P1_START is expected to append KEYCODE_A to its codes, giving
                // "KEYCODE_1|KEYCODE_A".
                form.GetType().GetMethod("butEnterInputCode_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                keys.Dispose();
                // Exit writes every ini back; the assertions after Configure read those files.
                Field<System.Windows.Forms.Button>("butExit").PerformClick();
            }
            catch (Exception ex)
            {
                errors.Add(ex.ToString());
                // Closing the window lets Configure return, so the recorded error is reported.
                form.Close();
            }
        };
        timer.Start();
        host.Call("Configure");
        timer.Dispose();
        Assert.Empty(errors);
        string dir = host.PlugInsDir;
        Assert.Contains("P1_BUTTON2=False,PACDrive,1,Single,5,1,1,1,KEYCODE_LALT", File.ReadAllText(Path.Combine(dir, "LEDInputMap.ini")));
        Assert.Contains("P1_START=True,LEDWiz,1,Single,1,1,1,1,KEYCODE_1|KEYCODE_A", File.ReadAllText(Path.Combine(dir, "LEDInputMap.ini")));
        // The animation editor file is rewritten from the input map: P1_BUTTON1 as an RGB row on
        // Port02, and unchecked P1_BUTTON2 dropped.
        Assert.Contains("Port02=Player 1 Button 1,R,KEYCODE_LCONTROL", File.ReadAllText(Path.Combine(dir, "AnimEditor.ini")));
        Assert.DoesNotContain("Player 1 Button 2", File.ReadAllText(Path.Combine(dir, "AnimEditor.ini")));
        Assert.Contains("Game Select=True,<All>,Now: <GameName>, <Year>", File.ReadAllText(Path.Combine(dir, "GameExEvents.ini")));
        Assert.Contains("P1_START=Go,True,49,49,49,49,False", File.ReadAllText(Path.Combine(dir, "Profiles", "GameEx.ini")));
        Assert.Contains("Exit=False,<All>,Shutting Down", File.ReadAllText(Path.Combine(dir, "GameExEvents.ini")));
        Assert.Contains("[CrystalFontz632]" + Environment.NewLine + "Enabled=True", File.ReadAllText(Path.Combine(dir, "LcdLedPlugin.ini")));
        // A setting that no tab changed must survive the rewrite.
        Assert.Contains("PulseSpeed=7", File.ReadAllText(Path.Combine(dir, "LcdLedPlugin.ini")));
    }

    /// <summary>Opens Configure, runs the step on its window, then leaves it by Exit (which writes the inis back).</summary>
    private void Configure(Action<Func<string, object>> step)
    {
        var errors = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "frmConfig");
            if (form == null) return;
            timer.Stop();
            try
            {
                // Reads a private field of frmConfig by name, for the step to use.
                Func<string, object> field = name => form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                step(field);
                ((System.Windows.Forms.Button)field("butExit")).PerformClick();
            }
            catch (Exception ex)
            {
                errors.Add(ex.ToString());
                form.Close();
            }
        };
        timer.Start();
        host.Call("Configure");
        timer.Dispose();
        Assert.Empty(errors);
    }

    [Fact]
    public void Showing_the_PJRC_display_in_Configure_keeps_its_saved_size()
    {
        string ini = Path.Combine(host.PlugInsDir, "LcdLedPlugin.ini");
        // The saved PJRC size is 2; choosing PJRC in the window must not overwrite it.
        File.AppendAllText(ini, "[PJRC]\nLCDSize=2\n");
        Configure(field => ((System.Windows.Forms.ComboBox)field("cboLCDDevice")).Text = "PJRC");
        string text = File.ReadAllText(ini);
        string pjrc = text.Substring(text.IndexOf("[PJRC]"));
        // Limits the search to the PJRC section: from "[PJRC]" up to the next '[' after it, or to
        // the end of the file if there is none.
        Assert.Contains("LCDSize=2", pjrc.Substring(0, pjrc.IndexOf('[', 1) > 0 ? pjrc.IndexOf('[', 1) : pjrc.Length));
    }

    [Fact]
    public void Exit_from_Configure_keeps_the_comment_lines_at_the_end_of_the_settings_file()
    {
        string ini = Path.Combine(host.PlugInsDir, "LcdLedPlugin.ini");
        // A comment line at the end of the file, which Exit must keep.
        File.AppendAllText(ini, "\n# Items are shown in turn\n");
        // An empty step, so Configure only opens the window and leaves by Exit.
        Configure(field => { });
        Assert.Contains("# Items are shown in turn", File.ReadAllText(ini));
    }
}

// The Daphne list: the laserdisc games of CONFIG\GameEx.ini [daphne] (Enabled_N, GameName_N, RomName_N,
// GameOptions_N for N 1 to 100, as RunGame and the last-played list read them).
public partial class MainForm
{
    /// <summary>
    /// The Daphne games into GameList.i (view 9, the video creation, ValidateEmulators' online list): each enabled
    /// game a row, its rom in d and RomName, its title in e, Description and Title, its options in i, its number in p
    /// and FileName (the Daphne game page, view 1002, reads its settings by that number), marked [DAPHNE].
    /// </summary>
    private void hm()
    {
        GameList.a();
        int rows = 0;
        for (int number = 1; number <= 100; number++)
        {
            string key = number.ToString();
            if (!BoolParser.dgx(ConfigReader.a("daphne", "Enabled_" + key, "False")) || StringCompare.a(ConfigReader.a("daphne", "RomName_" + key, ""), "", false) == 0)
            {
                continue;
            }
            rows++;
            GameList.i[rows].d = GameList.i[rows].RomName = ConfigReader.a("daphne", "RomName_" + key, "");
            GameList.i[rows].e = GameList.i[rows].Description = GameList.i[rows].Title = ConfigReader.a("daphne", "GameName_" + key, "");
            if (AppState.CleanEmuNames)
            {
                CleanTitle(ref GameList.i[rows].e);
            }
            GameList.i[rows].i = GameList.i[rows].Options = ConfigReader.a("daphne", "GameOptions_" + key, "");
            GameList.i[rows].p = GameList.i[rows].FileName = key;
            GameList.i[rows].s = "[DAPHNE]";
            GameList.i[rows].u = 1000;
        }
        if (rows == 0)
        {
            GameList.i[1].e = Resources.DefaultStrings.hs;
        }
        if (AppState.te == 9)
        {
            AppState.oo = System.Math.Max(1, rows); // the Daphne view's count (ValidateEmulators keeps the start page's)
        }
    }

    /// <summary>Whether videos can be recorded (the Daphne page's record row): ffmpeg.exe in the program folder, as c() asks.</summary>
    private bool xb() => FileHelper.dhm(AppState.car + "\\ffmpeg.exe");

    /// <summary>The emulator's database entries (EmulatorRegistry.bf[emulator].j) made the ones a game's page reads its
    /// details from (EmulatorRegistry.x: BuildDaphneMenu's description, category, rating, players of the rom).</summary>
    private void bv(int emulator) => EmulatorRegistry.x = EmulatorRegistry.bf[emulator].j;

    /// <summary>Daphne's line in DATA\runitgame.bat (RunGame, MainForm.RunGameBatch.cs): as the emulators' launch does, the
    /// command line handed to the plug-ins' Event_CommandLine, which may give another.</summary>
    private object rt(string commandLine, object romName, bool alternateEmulator) => Launcher.a(commandLine, alternateEmulator);

    /// <summary>After Daphne's game exit was handed to the plug-ins: the commands they queued (LaunchGame's rr).</summary>
    private void rs() => rr();
}

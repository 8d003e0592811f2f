/*
 * Launches the selected list entry GameList.i[AppState.oq] and stays with it until it ends.
 * LaunchGame is entered once per pass of its caller while LaunchFlags.w steps down by 0.06; only
 * after that value falls far enough does it prepare store-launcher commands, extract archives,
 * mount disc images and write runitgame.bat with the entry's placeholders filled, then start that
 * batch through cmd.exe. A wait loop watches keys, timers and processes and picks an ordinary or
 * advanced-settings close. The local FinishSession then undoes the launch's changes to priority,
 * timers, window, music and plug-ins.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NetVideoPlayer;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Runtime.InteropServices.ComTypes;


public partial class MainForm : Form
{
    /// <summary>
    /// KillCrashReporter kills any process whose name, passed through StringUtil.ak, equals one of
    /// these entries. Both the bare and the .EXE form are listed, so a match is found whichever
    /// form the name takes.
    /// </summary>
    private static readonly string[] CrashReporterNames =
    {
        "VPAUTO", "DWWIN", "DUMPREP", "WERFAULT", "DWWIN.EXE", "DUMPREP.EXE", "WERFAULT.EXE"
    };

    /// <summary>
    /// After a store launcher starts, the wait scan skips any new process named here, so it doesn't
    /// wait on the launcher's own helpers. IsIgnoredLauncherProcess compares each entry through
    /// StringUtil.aj against the candidate's name passed through the same call.
    /// </summary>
    private static readonly string[] IgnoredLauncherProcesses =
    {
        "EpicWebHelper", "EpicGamesLauncher", "EpicGamesUpdater", "GameInputRedistService", "XboxPcAppFT",
        "EdgeGameAssist", "XboxGameBarWidgets", "msedge", "GameBarFTServer", "GameBarPresenceWriter", "GameBar",
        "runtimebroker", "steamservice", "steamwebhelper", "steam", "GOG Galaxy Notifications Renderer",
        "GalaxyCommunication", "GalaxyClient Helper", "GalaxyClient", "msiexec", "msedgewebview2", "ctfmon",
        "hideos", "UplayService", "svchost", "uplay", "upc", "brave", "chrome", "edge", "UplayWebCore",
        "TeknoParrotUi", "taskhost", "WmiPrvSE", "conhost", "cmd", "dllhost", "BackgroundTaskHost", "origin",
        "SearchFilterHost", "SearchProtocolHost"
    };

    /// <summary>
    /// Returns false when a launch is still stepping the fade, was refused, or came back to the
    /// menu. Returns true for the browser and index-0 paths, when CategoryState.e is set, and in
    /// attract mode when the game ended by force rather than by a key. AttractModeTick keeps
    /// calling LaunchGame(true) with a new random entry for as long as it returns true, so in
    /// attract mode true means "launch another".
    /// </summary>
    private bool LaunchGame(bool attractMode = false)
    {
        DateTime attractStart = default;
        int attractMinutes = default;
        bool exitToMenu = false;
        // launchAfter is declared here because the local FinishSession reads it after the wait. It
        // is also read on the early return taken when a disc image can't be mounted, before it has
        // been built.
        string romPath = default, launchAfter = default;
        // Ids of processes started next to the game, a launch-before command and a per-game
        // wrapper. They are added to the snapshot of existing processes so the store-launcher scan
        // never takes them for the game.
        int beforePid = 0, wrapperPid = 0;

        // Ids 1002 to 1009 with AppState.tx set never launch here. Each call lowers the fade by
        // 0.06 while it is above -0.5 and returns false. Once it has fallen past -0.5, the call
        // clears kx and mr, sends command 15 and returns false.
        if (EmulatorRegistry.bl >= 1002 & EmulatorRegistry.bl <= 1009 & AppState.tx)
        {
            if (LaunchFlags.w > -0.5d & !attractMode & CommandLineFlags.c == 0)
            {
                LaunchFlags.w = LaunchFlags.w - 0.06d;
                return false;
            }

            AppState.kx = false;
            CommandHub.CommandSender.n(15, false);
            AppState.mr = false;
            return false;
        }

        try
        {
            // Saved so RestorePriority can put the front end's priority class and boost back after
            // the launch sets Idle. If the read throws, the field keeps whatever value it held
            // before.
            awl = Process.GetCurrentProcess().PriorityClass;
        }
        catch (Exception)
        {
        }

        try
        {
            awm = Process.GetCurrentProcess().PriorityBoostEnabled;
        }
        catch (Exception)
        {
        }

        // Prepared before any branch because both the Steam login command and FinishSession's
        // rebuilt login command decrypt the stored password with this instance.
        Cipher cipher = new Cipher();
        cipher.a(Cipher.CipherMode.b);
        // Taken before the archive and web paths can overwrite .d. The CategoryState.e video
        // inside the wait loop is named from this value, not from the rewritten one.
        string originalRomName = GameList.i[AppState.oq].d;

        // Entries flagged l are fetched web games. With BoolParser.h() set, the game is opened as
        // an address through the shell and this call returns true with no wait loop. Without it,
        // .d is turned into a full fetch address, which the later download step uses.
        if (EmulatorRegistry.bf[EmulatorRegistry.bl].l)
        {
            if (BoolParser.h())
            {
                // Only the first call sees exactly 1. It runs tg and restarts the fade at 0.91.
                // Each later call subtracts 0.06 while the value is above -1, so from 0.91 about
                // 32 calls return false (0.91 - 32 × 0.06 = -1.01) before the browser opens.
                if (LaunchFlags.w == 1d)
                {
                    tg();
                    LaunchFlags.w = 0.91d;
                }

                if (LaunchFlags.w > -1d & !attractMode & CommandLineFlags.c == 0)
                {
                    LaunchFlags.w = LaunchFlags.w - 0.06d;
                    return false;
                }

                // The count is read before DatabaseQuery.a records this play, so the notice field
                // ip.n shows the plays before this one.
                int flashPlayCount = DatabaseQuery.dhu(EmulatorRegistry.bl, GameList.i[AppState.oq].p);
                AppState.ip.n = flashPlayCount.ToString();
                DatabaseQuery.a(EmulatorRegistry.bl, GameList.i[AppState.oq].p, true, true);
                AppState.mr = false;
                WindowState = FormWindowState.Minimized;
                try
                {
                    Process.Start(new ProcessStartInfo("http://arcade.frontend.example/embed.php?mochi=" + GameList.i[AppState.oq].d)
                    {
                        UseShellExecute = true
                    });
                }
                catch (Exception)
                {
                }

                return true;
            }

            if (StringUtil.af(StringUtil.aj(GameList.i[AppState.oq].d), "https://") != 1)
            {
                GameList.i[AppState.oq].d = "https://arcade.frontend.example/getswf.php?mochi=" + GameList.i[AppState.oq].d;
            }
        }

        // Steps 0, 1, 2 and back to 0 in the wait loop. The idle check runs only on step 0 and the
        // time limit only on step 1, so each runs on one pass in three.
        int cycle = 0;
        AppState.ef = false;
        if (!ButtonState.b)
        {
            bf(false);
        }

        ControlsState.c = false;
        dd(false);
        AppState.ct = false;
        // forceExit closes the game whatever the emulator's close settings are. stopAttract makes
        // an attract session end after this game. attractInterrupted marks an attract game the
        // player took over: its deadline no longer applies and its minutes are recorded.
        bool forceExit = false;
        bool stopAttract = false;
        bool attractInterrupted = false;
        string processName = "";
        bool stopMusic = false;
        // The start of play. FinishSession hands it to tn, which adds the minutes between this
        // time and the return to the entry's row.
        DateTime startTime = StringUtil.bt();
        DateTime lastActivity;
        // Kept outside the Steam branch so the copy of the command passed to FileHelper.h can have
        // the password replaced by asterisks.
        string steamPassword = "";

        // The front-end preparation from here to the common launch code runs only when
        // CommandLineFlags.e is false. With it set, the launch goes straight to the process and
        // batch steps.
        if (!CommandLineFlags.e)
        {
            // On the first call of an interactive launch, this decides whether command 14 is sent.
            // It isn't sent when the emulator has artwork t or u that FindArtwork resolves, or
            // when a help notice will be shown instead.
            if (!attractMode & CommandLineFlags.c == 0 && LaunchFlags.w == 1d)
            {
                NavigationHistory.a(ref NavigationHistory.n);
                bool showLoadingScreen = true;
                if (!attractMode)
                {
                    if (FindArtwork(EmulatorRegistry.bf[EmulatorRegistry.bl].t) != null)
                    {
                        showLoadingScreen = false;
                    }

                    if (FindArtwork(EmulatorRegistry.bf[EmulatorRegistry.bl].u) != null)
                    {
                        showLoadingScreen = false;
                    }
                }

                if ((InputState2.ao || HasText(EmulatorHelpText())) & !attractMode & CommandLineFlags.c == 0)
                {
                    showLoadingScreen = false;
                }

                if (showLoadingScreen)
                {
                    CommandHub.CommandSender.o(14, true);
                }

                // The fade restarts at 0.89. Each later call subtracts 0.06 while the value is
                // above -0.5, so about 24 calls return false (0.89 - 24 × 0.06 = -0.55) before the
                // launch goes on.
                LaunchFlags.w = 0.89d;
            }

            // Entry index 0 hands the work to RunGame and reports success. This happens on the
            // first call, before any fade step, and any exception from RunGame is dropped.
            if (EmulatorRegistry.bl == 0)
            {
                try
                {
                    RunGame("");
                }
                catch (Exception)
                {
                }

                return true;
            }

            // Everything from here up to the fade gate runs again on every fade call. Timers e and
            // d are stopped, and AppState.oa, the count AttractModeTick compares with
            // AttractState.b, restarts at 0 so no attract tick fires during the launch.
            e.Enabled = false;
            d.Enabled = false;
            AppState.oa = 0;
            // Emulators without the ah flag stop the music. oj is set to 0 and ht raised.
            // FinishSession later sets oj back to 1 only if NavigationHistory.bzt is set and this
            // wasn't an attract launch.
            if (!EmulatorRegistry.bf[EmulatorRegistry.bl].ah)
            {
                stopMusic = true;
            }

            // Attract modes 1 and 3 also zero oj even when the emulator would keep the music.
            if (attractMode && (AttractState.e == 1 || AttractState.e == 3))
            {
                AppState.oj = 0;
            }

            if (stopMusic)
            {
                AppState.oj = 0;
                AppState.ht = true;
            }

            // The notice text is chosen only for interactive launches: DefaultStrings.ip for a
            // normal game, iq for an attract game.
            if (CommandLineFlags.c == 0)
            {
                if (!attractMode)
                {
                    AppState.ip.bwe = Resources.DefaultStrings.ip;
                }
                else
                {
                    AppState.ip.bwe = Resources.DefaultStrings.iq;
                }
            }

            // The fade gate. Everything above it repeats on each call while LaunchFlags.w is above
            // -0.5; everything below runs once, on the call that finds it at or below -0.5.
            if (LaunchFlags.w > -0.5d & !attractMode & CommandLineFlags.c == 0)
            {
                LaunchFlags.w = LaunchFlags.w - 0.06d;
                return false;
            }

            // The earlier temporary file is deleted, then the game is fetched to the same name
            // with vy. .d is pointed at the local file whether or not the delete or the fetch
            // succeeded.
            if (EmulatorRegistry.bf[EmulatorRegistry.bl].l)
            {
                try
                {
                    FileHelper.dhl(FileUtil.ab() + "\\gameextmp.swf");
                }
                catch (Exception)
                {
                }

                try
                {
                    vy(GameList.i[AppState.oq].d, FileUtil.ab() + "\\gameextmp.swf");
                }
                catch (Exception)
                {
                }

                GameList.i[AppState.oq].d = FileUtil.ab() + "\\gameextmp.swf";
            }

            // Each id in ButtonState.a goes to AudioHelper.bo. A failing entry is skipped, so one
            // bad value doesn't stop the rest.
            if (ButtonState.a != null)
            {
                int lastButton = ButtonState.a.Count - 1;
                for (int index = 0; index <= lastButton; index++)
                {
                    try
                    {
                        AudioHelper.bo(Convert.ToInt32(ButtonState.a[index]));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            CommandLineFlags.d = true;
            // The notice is built in a fixed order, each part separated by two StringUtil.cdt:
            // DefaultStrings.q when InputState2.@as is set, r when the emulator's i.k is set, s or
            // t (by i.c) when i.a or i.bvz is set, then the emulator's HelpText. Example: with
            // only @as set and HelpText "Press F1", vk receives q, two separators, then "Press
            // F1".
            if ((InputState2.ao || HasText(EmulatorHelpText())) & !attractMode & CommandLineFlags.c == 0)
            {
                string helpText = "";
                if (InputState2.@as)
                {
                    helpText = helpText + Resources.DefaultStrings.q;
                }

                if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.k)
                {
                    if (HasText(helpText))
                    {
                        helpText = helpText + StringUtil.cdt + StringUtil.cdt;
                    }

                    helpText = helpText + Resources.DefaultStrings.r;
                }

                if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.a || EmulatorRegistry.bf[EmulatorRegistry.bl].i.bvz)
                {
                    if (HasText(helpText))
                    {
                        helpText = helpText + StringUtil.cdt + StringUtil.cdt;
                    }

                    if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.c)
                    {
                        helpText = helpText + Resources.DefaultStrings.s;
                    }
                    else
                    {
                        helpText = helpText + Resources.DefaultStrings.t;
                    }
                }

                if (HasText(EmulatorHelpText()))
                {
                    if (HasText(helpText))
                    {
                        helpText = helpText + StringUtil.cdt + StringUtil.cdt;
                    }

                    helpText = helpText + EmulatorHelpText();
                }

                if (HasText(helpText))
                {
                    vk(helpText, 10);
                }
            }

            // For entry 1005 the command is rebuilt from .d. An entry "abc" gives
            // "teknoparrotui.exe --profile=abc.xml".
            if (EmulatorRegistry.bl == 1005)
            {
                EmulatorRegistry.bf[EmulatorRegistry.bl].cf = "teknoparrotui.exe --profile=" + GameList.i[AppState.oq].d + ".xml";
            }

            // For entry 1006, every EpicLaunchInfo whose a equals .d rewrites the command, and
            // there is no break, so the last match wins. The doubled percent signs are needed
            // because the command is written to a batch file, where %% stands for one %, so the
            // launched address carries %3A between c, d and e.
            if (EmulatorRegistry.bl == 1006)
            {
                foreach (object item in bll)
                {
                    EpicLaunchInfo epicGame = item == null ? default : (EpicLaunchInfo)item;
                    if (StringCompare.a(GameList.i[AppState.oq].d, epicGame.a, false) == 0)
                    {
                        EmulatorRegistry.bf[EmulatorRegistry.bl].cf = "start \"\" \"com.epicgames.launcher://apps/" + epicGame.c +
                                                                      "%%3A" + epicGame.d + "%%3A" + epicGame.e +
                                                                      "?action=launch&silent=true\"";
                    }
                }
            }

            if (EmulatorRegistry.bl == 1004)
            {
                IniFile2 uplayData = new IniFile2(AppState.car + "\\DATA\\uplaydata.ini");
                string installDir = AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "Software\\UBISOFT\\Launcher", "InstallDir", "").ToString();
                string uplayExe = installDir + "uplay.exe";

                if (!HasText(installDir))
                {
                    uplayExe = "C:\\Program Files (x86)\\Ubisoft\\Ubisoft Game Launcher\\upc.exe";
                }

                EmulatorRegistry.bf[EmulatorRegistry.bl].bk = uplayData.c(GameList.i[AppState.oq].d, "path");
                EmulatorRegistry.bf[EmulatorRegistry.bl].cf = uplayData.c(GameList.i[AppState.oq].d, "exe");

                if (HasText(installDir))
                {
                    // The launcher is started only when StringUtil.bl of the matching processes is
                    // negative. Thread.Sleep then holds this call for 14 seconds before the game's
                    // own command runs.
                    if (StringUtil.bl(Process.GetProcessesByName("Uplay")) < 0)
                    {
                        FileHelper.h("Launching: Uplay");
                        StringUtil.bk("\"" + uplayExe + "\"", 6, false, -1);
                        Thread.Sleep(14000);
                    }
                }
                else if (StringUtil.bl(Process.GetProcessesByName("Upc")) < 0)
                {
                    FileHelper.h("Launching: UBisoft Connect");
                    try
                    {
                        StringUtil.bk("\"" + uplayExe + "\"", 6, false, -1);
                    }
                    catch (Exception)
                    {
                    }

                    Thread.Sleep(14000);
                }
            }

            // This runs for every emulator, not only 1003. Any shortcut entry whose b equals .p
            // rewrites entry 1003's command from e, quoted when it holds no quote yet, and its
            // working folder from c with the quotes removed.
            foreach (object item in blk)
            {
                ShortcutEntry shortcut = item == null ? default : (ShortcutEntry)item;
                if (StringCompare.a(shortcut.b, GameList.i[AppState.oq].p, false) == 0)
                {
                    EmulatorRegistry.bf[1003].cf = shortcut.e;
                    EmulatorRegistry.bf[1003].cf = StringUtil.ba(EmulatorRegistry.bf[1003].cf);
                    if (!EmulatorRegistry.bf[1003].cf.Contains("\""))
                    {
                        EmulatorRegistry.bf[1003].cf = "\"" + EmulatorRegistry.bf[1003].cf + "\"";
                    }

                    EmulatorRegistry.bf[1003].bk = shortcut.c;
                    EmulatorRegistry.bf[1003].bk = StringUtil.ba(StringUtil.@as(EmulatorRegistry.bf[1003].bk, "\"", ""));
                }
            }

            // Entry 1002 is reset to its defaults on each launch, so changes made for the previous
            // game don't carry over. When StringUtil.ai of .d is above 12, the command becomes a
            // rungameid address started through "start".
            if (EmulatorRegistry.bl == 1002)
            {
                ResetSteamEmulator();

                if (StringUtil.ai(GameList.i[AppState.oq].d) > 12)
                {
                    EmulatorRegistry.bf[1002].cf = "start \"\" steam://rungameid/" + GameList.i[AppState.oq].d;
                }

                // With a login configured, the stored password is split with StringUtil.ax, its
                // first part is decrypted, and a running Steam client is closed. Only the first
                // Steam process found is handled. It gets CloseMainWindow, then after vq(2600) it
                // is killed if any Steam process is still listed.
                if (SteamLoginConfigured())
                {
                    steamPassword = LauncherSetting("pass");
                    steamPassword = StringUtil.ax(steamPassword, "")[0];
                    steamPassword = cipher.b(steamPassword, "STEAM_PASSWORD_KEY");

                    foreach (Process steamProcess in Process.GetProcesses())
                    {
                        if (IsSteamProcess(steamProcess))
                        {
                            steamProcess.CloseMainWindow();
                            vq(2600);
                            foreach (Process stillRunning in Process.GetProcesses())
                            {
                                if (IsSteamProcess(stillRunning))
                                {
                                    steamProcess.Kill();
                                    vq(2000);
                                    break;
                                }
                            }

                            break;
                        }
                    }

                    // Below 12, the client is started with the login and -applaunch for the game.
                    // At 12 or more, including exactly 12, the client is first started with the
                    // login alone from the registry's SteamExe, and the game is then opened by the
                    // rungameid address written to the batch.
                    if (StringUtil.ai(GameList.i[AppState.oq].d) < 12)
                    {
                        EmulatorRegistry.bf[1002].cf = "steam.exe -login \"" + LauncherSetting("SteamUser") +
                                                       "\" \"" + steamPassword +
                                                       "\" -silent -applaunch [ROM]";
                    }
                    else
                    {
                        try
                        {
                            EmulatorRegistry.bf[1002].cf = "start \"\" steam://rungameid/" + GameList.i[AppState.oq].d;
                            StringUtil.bk(StringUtil.@as(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\Valve\\Steam", "SteamExe", "").ToString(), "/", FileHelper.caz) +
                                          " -login \"" + LauncherSetting("SteamUser") +
                                          "\" \"" + steamPassword + "\"", 2, false, -1);
                            vq(4200);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // With flag w set and au refusing, the launch is dropped. The e timer is restored only
            // when AttractState.b is above 0, d is restored, oj is set to 1 and bx.b() is called.
            // The priority hasn't changed yet, so none is restored.
            if (EmulatorRegistry.bf[EmulatorRegistry.bl].w && !au(EmulatorRegistry.bf[EmulatorRegistry.bl].x, EmulatorRegistry.bf[EmulatorRegistry.bl].aj))
            {
                if (AttractState.b > 0)
                {
                    e.Enabled = true;
                }

                d.Enabled = true;
                AppState.mr = false;
                AppState.oj = 1;
                if (AppState.bx != null)
                {
                    AppState.bx.b();
                }

                return false;
            }

            // The attract deadline is read from GENERAL/AtractModeNewGameTimer, 3 when absent, and
            // both clocks start here. lastActivity is set again just before the wait loop, so the
            // idle count excludes the launch steps.
            attractMinutes = AppState.be.a("GENERAL", "AtractModeNewGameTimer", 3);
            attractStart = StringUtil.bt();
            lastActivity = StringUtil.bt();
            AppState.kx = true;
            if (CommandLineFlags.c == 0)
            {
                AppState.bw = false;
                AppState.ip.c = "";
                // When bdl or hu is set, or the view is 700, and the view isn't 8, the title comes
                // from the entry already held in GameList.q. Otherwise the selected list entry is
                // copied into GameList.q and AppState.er.
                if ((bdl || AppState.hu || AppState.te == 700) & !(AppState.te == 8))
                {
                    AppState.ip.b = GameList.q.e;
                    AppState.er = GameList.q;
                }
                else
                {
                    AppState.ip.b = GameList.i[AppState.oq].e;
                    GameList.q = GameList.i[AppState.oq];
                    AppState.er = GameList.i[AppState.oq];
                }

                if (!attractMode)
                {
                    // If the first assignment throws, all three are tried once more after vq(24).
                    // A second failure is not caught here.
                    try
                    {
                        AppState.ep = AppState.ip.b;
                        AppState.es = EmulatorRegistry.bf[EmulatorRegistry.bl].ai;
                        AppState.eq = AppState.ip.b;
                    }
                    catch (Exception)
                    {
                        vq(24);
                        AppState.ep = AppState.ip.b;
                        AppState.es = EmulatorRegistry.bf[EmulatorRegistry.bl].ai;
                        AppState.eq = AppState.ip.b;
                    }
                }

                AppState.jm = PathConstants.BakSelected.notselected;
                try
                {
                    // Any failure while the display updates is ignored so the launch still goes
                    // on.
                    UpdateMediaDisplay(false, true, false, false);
                }
                catch (Exception)
                {
                }

                if (!attractMode)
                {
                    // Artwork t and then u are each passed to rg when FindArtwork resolves them.
                    // When both exist, u is handed over last.
                    string artwork = FindArtwork(EmulatorRegistry.bf[EmulatorRegistry.bl].t);
                    if (artwork != null)
                    {
                        rg(false, true, artwork);
                    }

                    artwork = FindArtwork(EmulatorRegistry.bf[EmulatorRegistry.bl].u);
                    if (artwork != null)
                    {
                        rg(false, true, artwork);
                    }
                }
            }
        }

        // emulatorId is a copy of the index taken before the launch. From here on the batch and
        // close steps read it, while FinishSession's own checks read EmulatorRegistry.bl directly.
        int emulatorId = EmulatorRegistry.bl;
        x(emulatorId);
        // The store-launcher entries are always run under the advanced settings, because their
        // batch can end while the game goes on. 1005 also gets bsj.b, which lets Escape and the nv
        // combo close it.
        if (emulatorId == 1003 || emulatorId == 1002 || emulatorId == 1004 || emulatorId == 1005 || emulatorId == 1006)
        {
            AdvancedConfigState.bsj.bsk = true;
            if (emulatorId == 1005)
            {
                AdvancedConfigState.bsj.b = true;
            }
        }

        // bhb.a(true) is called only for advanced launches that have h set or entries in list s,
        // and only when InputState2.bze is off. FinishSession calls bhb.b(), and bhb.dgk(false)
        // when bze is set.
        if (AdvancedConfigState.bsj.bsk)
        {
            if (AdvancedConfigState.bsj.h || StringUtil.bl(AdvancedConfigState.bsj.s) >= 0)
            {
                if (!InputState2.bze)
                {
                    bhb.a(true);
                }
            }
        }

        // The keyboard hook is created once and kept in AppState.rf, so later launches reuse it
        // with the same four handlers. It is armed with rf.a() on each launch that has entries in
        // s or t. FinishSession calls rf.b() and np under the same list test.
        if ((StringUtil.bl(AdvancedConfigState.bsj.s) >= 0 || !(StringUtil.bl(AdvancedConfigState.bsj.t) < 0)) & AdvancedConfigState.bsj.bsk)
        {
            if (AppState.rf == null)
            {
                FileHelper.h("Creating instance of global keyboard hook");
                AppState.rf = new KeyboardHook();
                AppState.rf.a(new MouseEventHandler(z));
                AppState.rf.a(new KeyEventHandler(aa));
                AppState.rf.a(new KeyPressEventHandler(ab));
                AppState.rf.c(new KeyEventHandler(ac));
            }

            AppState.rf.a();
        }

        // Scratch string reused twice: as he's ref argument, and later as the ref path FileUtil.bc
        // receives while the mount target is chosen.
        string scratchPath = "";
        if (!CommandLineFlags.e && AppState.rg & CommandLineFlags.c == 0)
        {
            if (!bdl && AppState.te != 700)
            {
                scratchPath = "";
                he(GameList.i[AppState.oq].p, GameList.i[AppState.oq].e, false, true, false, ref scratchPath, false, false);
            }

            int lastSlot = StringUtil.bl(ArtworkSlots.i);
            // AppState.ha is a shared field used as the loop counter, so after the loop it holds
            // one more than the last slot index.
            for (AppState.ha = 0; AppState.ha <= lastSlot; AppState.ha++)
            {
                ArtworkSlots.i[AppState.ha].n = true;
            }
        }

        // The same codes are read again in the wait loop. The exit combos test ay(50), ay(52) and
        // ay(54) against the mask -268435456, and attract mode reads ax(51), ax(53) and ax(54).
        InputState.ay(50);
        InputState.ay(51);
        InputState.ay(52);
        InputState.ay(53);
        InputState.ay(54);
        InputState.ay(55);

        nr();
        sy();
        if (!CommandLineFlags.e & CommandLineFlags.c == 0)
        {
            if (SystemInfo2.d() == 1)
            {
                AppState.jm = PathConstants.BakSelected.notselected;
            }

            if (CommandLineFlags.c == 0)
            {
                AudioHelper.bb(ref NavigationHistory.h);
                ww(true, false);
            }
        }

        // With BoolParser.caf set, CommandLineFlags.c is forced to 0 here, so every later c == 0
        // test behaves as for an interactive launch.
        if (BoolParser.caf)
        {
            CommandLineFlags.c = 0;
        }

        if (!attractMode & CommandLineFlags.c == 0)
        {
            // Counts and minutes share one database key. GetStatsRomName names the row here, and
            // FinishSession passes the same name to tn.
            string statsName = GetStatsRomName();
            int playCount = DatabaseQuery.dhu(EmulatorRegistry.bl, statsName);
            AppState.ip.n = playCount.ToString();
            DatabaseQuery.a(EmulatorRegistry.bl, statsName, true, true);
        }

        ed();
        AppState.mr = false;
        // Every launch overwrites DATA\runitgame.bat using encoding asq. A first blank line is
        // written, and "chcp 65001" switches the console to UTF-8 when BoolParser.caj is set,
        // before any path is written.
        StreamWriter batch = new StreamWriter(File.Create(AppState.car + "\\DATA\\runitgame.bat"), asq);
        batch.WriteLine("");
        if (BoolParser.caj)
        {
            batch.WriteLine("chcp 65001");
        }

        if (!EmulatorRegistry.bf[EmulatorRegistry.bl].k)
        {
            romPath = dn(GameList.i[AppState.oq].p, EmulatorRegistry.bl);
        }

        // Archive entries (da) are probed in the order .7z, .zip, .rar. .gz is taken when none of
        // these exists, without checking it. Example: r = "sonic" with only sonic.zip in its
        // folder gives archiveName "sonic.zip".
        string archiveName = GameList.i[AppState.oq].r + ".7z";
        if (EmulatorRegistry.bf[EmulatorRegistry.bl].da)
        {
            romPath = dn(GameList.i[AppState.oq].r + ".7z", EmulatorRegistry.bl);
            if (!FileHelper.dhm(romPath + "\\" + archiveName))
            {
                archiveName = GameList.i[AppState.oq].r + ".zip";
                romPath = dn(GameList.i[AppState.oq].r + ".zip", EmulatorRegistry.bl);
                if (!FileHelper.dhm(romPath + "\\" + archiveName))
                {
                    archiveName = GameList.i[AppState.oq].r + ".rar";
                    romPath = dn(GameList.i[AppState.oq].r + ".rar", EmulatorRegistry.bl);
                    if (!FileHelper.dhm(romPath + "\\" + archiveName))
                    {
                        archiveName = GameList.i[AppState.oq].r + ".gz";
                        romPath = dn(GameList.i[AppState.oq].r + ".gz", EmulatorRegistry.bl);
                    }
                }
            }

            // From here romPath is the temporary Unzipped7-Zip folder. The folder is cleared
            // before 7za runs, and the current directory is moved into it so extraction lands
            // there.
            string archivePath = romPath + "\\" + archiveName;
            romPath = FileUtil.ab() + "Unzipped7-Zip";
            CommandHub.CommandSender.n(150, false);
            ll();
            Directory.SetCurrentDirectory(AppState.car);
            FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
            try
            {
                StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
            }
            catch (Exception)
            {
            }

            Directory.SetCurrentDirectory(FileUtil.ab() + "Unzipped7-Zip");
            // When aq is set and the extension list holds "*", the archive is extracted with its
            // folders (7-Zip's x). Each ";" pattern is then searched recursively, and the first
            // file found sets romPath to its folder and the entry's p and d to its name. When no
            // pattern matches, the folder is cleared and the archive extracted again without
            // folders (e).
            string extensions = StringUtil.@as(StringUtil.@as(EmulatorRegistry.bf[emulatorId].ap, " ", ""), StringUtil.cdv, "");
            if (EmulatorRegistry.bf[emulatorId].aq && HasText(extensions) && StringUtil.af(extensions, "*") > 0)
            {
                FileHelper.h("Extracting with sub folders: " + archivePath);
                BoolParser.a("\"" + AppState.car + "\\7za.exe\" x -y  \"" + StringUtil.@as(archivePath, StringUtil.v(133), "?") + "\"", 0, true);

                bool found = false;
                foreach (string pattern in StringUtil.ax(EmulatorRegistry.bf[emulatorId].ap, ";"))
                {
                    string[] files = FileUtil.ba(FileUtil.ab() + "Unzipped7-Zip", "*.*", pattern, true, false);
                    if (files.Length > 0)
                    {
                        romPath = Path.GetDirectoryName(files[0]);
                        GameList.i[AppState.oq].p = Path.GetFileName(files[0]);
                        GameList.i[AppState.oq].d = Path.GetFileNameWithoutExtension(files[0]);
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    FileHelper.h("Extracting flat: " + archivePath);
                    Directory.SetCurrentDirectory(AppState.car);
                    FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
                    try
                    {
                        StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
                    }
                    catch (Exception)
                    {
                    }

                    Directory.SetCurrentDirectory(FileUtil.ab() + "Unzipped7-Zip");
                    BoolParser.a("\"" + AppState.car + "\\7za.exe\" e -bd -y  \"" + StringUtil.@as(archivePath, StringUtil.v(133), "?") + "\"", 0, true);
                }
            }
            else
            {
                FileHelper.h("Extracting flat: " + archivePath);
                BoolParser.a("\"" + AppState.car + "\\7za.exe\" e -bd -y  \"" + StringUtil.@as(archivePath, StringUtil.v(133), "?") + "\"", 0, true);
            }

            // The current directory goes back to AppState.car before the batch is built, so later
            // relative paths don't resolve inside the extraction folder.
            ed();
            vq(100);
            ed();
            Directory.SetCurrentDirectory(AppState.car);
            vq(100);
            ed();
            lo();
        }

        // The default text stands in for [virtualdrive] when ButtonState.e holds no drive. A
        // command that needs a drive then receives this text in its place.
        string virtualDrive = "Install ISO Support";
        if (ButtonState.e != null)
        {
            virtualDrive = ButtonState.e[0].ToString();
        }

        string command;
        // Entries flagged k run through GBLAUNCHER.exe. The id is the part of .d before "--_S_--",
        // so "1234--_S_--x" gives id=1234. Entries of type "gamebaseextra" also pass their title
        // .e as Extras.
        if (EmulatorRegistry.bf[emulatorId].k)
        {
            string gameId = StringUtil.ax(GameList.i[AppState.oq].d, "--_S_--")[0];
            command = "GBLAUNCHER.exe db=\"" + EmulatorRegistry.bf[emulatorId].ai + "\" id=" + gameId + " wait=1";
            if (StringCompare.a(GameList.i[AppState.oq].t, "gamebaseextra", false) == 0)
            {
                command = "GBLAUNCHER.exe db=\"" + EmulatorRegistry.bf[emulatorId].ai + "\" id=" + gameId +
                          " Extras=\"" + GameList.i[AppState.oq].e + "\" wait=1";
            }
        }
        else
        {
            command = StringUtil.ba(EmulatorRegistry.bf[emulatorId].cf);
        }

        // Disc images are handled when .p is longer than four characters and holds a dot. A .cue
        // counts only when romPath also holds .bin or .iso files. Mounting happens only if the
        // command names [virtualdrive] or [-virtualdrive-].
        if (StringUtil.ai(GameList.i[AppState.oq].p) > 4 && StringUtil.af(GameList.i[AppState.oq].p, ".") > 0)
        {
            string extension = StringUtil.au(StringUtil.aj(GameList.i[AppState.oq].p), 4);
            bool isCue = StringCompare.a(extension, ".cue", false) == 0;
            if (StringCompare.a(extension, ".isz", false) == 0 ||
                StringCompare.a(extension, ".ccd", false) == 0 ||
                StringCompare.a(extension, ".mdx", false) == 0 ||
                StringCompare.a(extension, ".mdf", false) == 0 ||
                StringCompare.a(extension, ".nrg", false) == 0 ||
                StringCompare.a(extension, ".mds", false) == 0 ||
                StringCompare.a(extension, ".iso", false) == 0 ||
                StringCompare.a(extension, ".bin", false) == 0 ||
                (isCue && StringUtil.bl(FileHelper.a(romPath, "*.bin")) >= 0 ||
                 isCue && StringUtil.bl(FileHelper.a(romPath, "*.iso")) >= 0))
            {
                if (StringUtil.af(StringUtil.aj(command), "[virtualdrive]") > 0 |
                    StringUtil.af(StringUtil.aj(command), "[-virtualdrive-]") > 0)
                {
                    CommandHub.CommandSender.n(150, false);
                    ll();
                    // baseName is the entry's path without its last extension. A .cue with a
                    // matching .iso, or else a matching .bin, is mounted as the .cue. .mds, .nrg
                    // and .iso mount themselves, and anything else mounts the entry's own file.
                    // Example: game.cue beside game.bin gives game.cue.
                    string baseName = romPath + "\\" + StringUtil.aq(GameList.i[AppState.oq].p, 1, StringUtil.ac(GameList.i[AppState.oq].p, ".") - 1);
                    string imagePath = romPath + "\\" + GameList.i[AppState.oq].p;
                    scratchPath = baseName + ".iso";
                    if (isCue & FileUtil.bc(ref scratchPath))
                    {
                        imagePath = baseName + ".cue";
                    }
                    else
                    {
                        scratchPath = baseName + ".bin";
                        if (isCue & FileUtil.bc(ref scratchPath))
                        {
                            imagePath = baseName + ".cue";
                        }
                        else if (StringCompare.a(extension, ".mds", false) == 0)
                        {
                            imagePath = baseName + ".mds";
                        }
                        else if (StringCompare.a(extension, ".nrg", false) == 0)
                        {
                            imagePath = baseName + ".nrg";
                        }
                        else if (StringCompare.a(extension, ".iso", false) == 0)
                        {
                            imagePath = baseName + ".iso";
                        }
                        else if (isCue)
                        {
                            imagePath = baseName + ".cue";
                        }
                        else
                        {
                            imagePath = romPath + "\\" + GameList.i[AppState.oq].p;
                        }
                    }

                    FileHelper.h("Mounting: " + imagePath);
                    // When mounting fails, the batch is closed before anything runs and
                    // FinishSession still carries out the whole return, so plug-ins, timers and
                    // the window come back although no game started.
                    if (!bl(imagePath, false, false))
                    {
                        FileHelper.h("Unable to mount ISO. Did you install ISO Support when installing GameEx?");
                        lo();
                        batch.Close();
                        return FinishSession();
                    }

                    if (ButtonState.e != null)
                    {
                        virtualDrive = ButtonState.e[0].ToString();
                    }

                    lo();
                }
            }
        }

        // Placeholders are filled in this order. [-virtualdrive-] is removed while [virtualdrive]
        // receives the drive. Example: cf "mame.exe [rom]" with .d "pacman" gives "mame.exe
        // pacman".
        command = BoolParser.a(command, "[virtualdrive]", virtualDrive);
        command = BoolParser.a(command, "[-virtualdrive-]", "");
        command = BoolParser.a(command, "[romfile]", GameList.i[AppState.oq].p);
        command = BoolParser.a(command, "[rom]", GameList.i[AppState.oq].d);
        command = BoolParser.a(command, "[workingpath]", EmulatorRegistry.bf[emulatorId].bk);
        command = BoolParser.a(command, "[snappath]", EmulatorRegistry.bf[emulatorId].aw);
        command = BoolParser.a(command, "[videosnappath]", EmulatorRegistry.bf[emulatorId].ax);
        command = BoolParser.a(command, "[rompath]", romPath);
        command = BoolParser.a(command, "[app]", AppState.car);
        command = StringUtil.ba(command);
        bool isShortcut = false;
        // A command that names an existing .lnk file, once quotes are removed, is run from the
        // shortcut's target instead. The quotes must go first because the file test is made on the
        // unquoted path.
        if (StringCompare.a(StringUtil.aj(StringUtil.au(StringUtil.@as(command, "\"", ""), 4)), ".lnk", false) == 0)
        {
            try
            {
                if (FileHelper.dhm(StringUtil.@as(command, "\"", "")))
                {
                    command = StringUtil.@as(command, "\"", "");
                    isShortcut = true;
                }
            }
            catch (Exception)
            {
            }
        }

        // The value StringUtil.al takes from the folder with 2 goes on its own batch line before
        // CD, because cmd's CD doesn't change the current drive. Shortcuts use their target's
        // folder, k entries use GameBaseSettings.c, and others use the entry's bk.
        string drive;
        if (isShortcut)
        {
            avy = new ShortcutFile(command);
            batch.WriteLine(StringUtil.al(avy.c(), 2));
            drive = StringUtil.al(avy.c(), 2);
            batch.WriteLine("CD \"" + avy.c() + "\"");
        }
        else
        {
            batch.WriteLine(StringUtil.al(EmulatorRegistry.bf[emulatorId].bk, 2));
            drive = StringUtil.al(EmulatorRegistry.bf[emulatorId].bk, 2);
            if (EmulatorRegistry.bf[emulatorId].k)
            {
                batch.WriteLine("CD \"" + GameBaseSettings.c + "\"");
            }
            else
            {
                batch.WriteLine("CD \"" + EmulatorRegistry.bf[emulatorId].bk + "\"");
            }
        }

        // The pre-command (ch) and launch-before (bu) texts receive the same placeholders plus
        // [emu]. launchAfter (ci) gets neither [virtualdrive] nor [-virtualdrive-], so those stay
        // in it as written.
        string preCommand = StringUtil.ba(EmulatorRegistry.bf[emulatorId].ch);
        preCommand = BoolParser.a(preCommand, "[virtualdrive]", virtualDrive);
        preCommand = BoolParser.a(preCommand, "[-virtualdrive-]", "");
        preCommand = BoolParser.a(preCommand, "[romfile]", GameList.i[AppState.oq].p);
        preCommand = BoolParser.a(preCommand, "[rom]", GameList.i[AppState.oq].d);
        preCommand = BoolParser.a(preCommand, "[workingpath]", EmulatorRegistry.bf[emulatorId].bk);
        preCommand = BoolParser.a(preCommand, "[snappath]", EmulatorRegistry.bf[emulatorId].aw);
        preCommand = BoolParser.a(preCommand, "[videosnappath]", EmulatorRegistry.bf[emulatorId].ax);
        preCommand = BoolParser.a(preCommand, "[rompath]", romPath);
        preCommand = BoolParser.a(preCommand, "[emu]", StringUtil.ba(ObjectText.dnk(emulatorId)));
        preCommand = BoolParser.a(preCommand, "[app]", AppState.car);
        preCommand = StringUtil.ba(preCommand);
        string launchBefore = StringUtil.ba(EmulatorRegistry.bf[emulatorId].bu);
        launchBefore = BoolParser.a(launchBefore, "[virtualdrive]", virtualDrive);
        launchBefore = BoolParser.a(launchBefore, "[-virtualdrive-]", "");
        launchBefore = BoolParser.a(launchBefore, "[romfile]", GameList.i[AppState.oq].p);
        launchBefore = BoolParser.a(launchBefore, "[rom]", GameList.i[AppState.oq].d);
        launchBefore = BoolParser.a(launchBefore, "[workingpath]", EmulatorRegistry.bf[emulatorId].bk);
        launchBefore = BoolParser.a(launchBefore, "[snappath]", EmulatorRegistry.bf[emulatorId].aw);
        launchBefore = BoolParser.a(launchBefore, "[videosnappath]", EmulatorRegistry.bf[emulatorId].ax);
        launchBefore = BoolParser.a(launchBefore, "[rompath]", romPath);
        launchBefore = BoolParser.a(launchBefore, "[emu]", StringUtil.ba(ObjectText.dnk(emulatorId)));
        launchBefore = BoolParser.a(launchBefore, "[app]", AppState.car);
        launchBefore = StringUtil.ba(launchBefore);
        launchAfter = StringUtil.ba(EmulatorRegistry.bf[emulatorId].ci);
        launchAfter = BoolParser.a(launchAfter, "[romfile]", GameList.i[AppState.oq].p);
        launchAfter = BoolParser.a(launchAfter, "[rom]", GameList.i[AppState.oq].d);
        launchAfter = BoolParser.a(launchAfter, "[workingpath]", EmulatorRegistry.bf[emulatorId].bk);
        launchAfter = BoolParser.a(launchAfter, "[snappath]", EmulatorRegistry.bf[emulatorId].aw);
        launchAfter = BoolParser.a(launchAfter, "[videosnappath]", EmulatorRegistry.bf[emulatorId].ax);
        launchAfter = BoolParser.a(launchAfter, "[rompath]", romPath);
        launchAfter = BoolParser.a(launchAfter, "[emu]", StringUtil.ba(ObjectText.dnk(emulatorId)));
        launchAfter = BoolParser.a(launchAfter, "[app]", AppState.car);
        launchAfter = StringUtil.ba(launchAfter);
        // The command passes through Launcher.a, together with whether CommandLineFlags.c is
        // non-zero, after the placeholders are filled and before it is written, so the batch and
        // the process-name steps see its result.
        command = Launcher.a(command, CommandLineFlags.c != 0);
        // With bw set, each command is echoed and the batch waits on PAUSE before running them.
        // The batch is then started with mode 1 rather than 0.
        if (EmulatorRegistry.bf[emulatorId].bw)
        {
            batch.WriteLine("@echo.");
            batch.WriteLine("@echo " + preCommand);
            batch.WriteLine("@echo.");
            if (HasText(EmulatorRegistry.bf[emulatorId].bu))
            {
                batch.WriteLine("@echo.");
                batch.WriteLine("@echo " + launchBefore);
                batch.WriteLine("@echo.");
            }

            batch.WriteLine("@echo.");
            batch.WriteLine("@echo " + command);
            batch.WriteLine("@echo.");
            batch.WriteLine("@echo " + launchAfter);
            batch.WriteLine("@echo.");
        }

        if (EmulatorRegistry.bf[emulatorId].bw)
        {
            batch.WriteLine("PAUSE");
        }

        // The batch runs the pre-command, then the game, then launchAfter. The store-launcher ids
        // leave launchAfter out, because their batch can finish before the game does, and
        // FinishSession runs it after the wait instead.
        batch.WriteLine(preCommand);
        if (isShortcut)
        {
            if (HasText(avy.a().ToString()))
            {
                batch.WriteLine("\"" + avy.d() + "\" " + avy.a());
            }
            else
            {
                batch.WriteLine("\"" + avy.d() + "\"");
            }
        }
        else
        {
            batch.WriteLine(command);
        }

        if (!(emulatorId == 1002) & !(emulatorId == 1003) & !(emulatorId == 1004) & !(emulatorId == 1005) & !(emulatorId == 1006))
        {
            batch.WriteLine(launchAfter);
        }

        batch.Flush();
        batch.Close();
        string logCommand;
        if (!isShortcut)
        {
            logCommand = "cmd.exe /c " + drive + " " + command;
        }
        else
        {
            logCommand = "cmd.exe /c " + drive + " " + avy.d();
        }

        // The decrypted Steam password is replaced by eight asterisks in the copy passed to
        // FileHelper.h. The batch file itself is unchanged.
        if (HasText(steamPassword))
        {
            logCommand = logCommand.Replace(steamPassword, "********");
        }

        string batchPath = "\"" + AppState.car + "\\DATA\\runitgame.bat\"";
        FileHelper.h("Running: " + logCommand);
        // Every running process id is recorded as ";id;", for example ";42;". These tokens are
        // sorted before BinarySearch, and a process is only treated as new when its token is
        // absent.
        ArrayList existingProcesses = new ArrayList();
        foreach (Process running in Process.GetProcesses())
        {
            existingProcesses.Add(";" + running.Id + ";");
        }

        command = StringUtil.aj(command);
        e.Enabled = false;
        d.Enabled = false;
        AppState.oa = 0;
        ed();
        Thread.Sleep(50);
        // gk holds the music's position for FinishSession. It gets AudioHelper.hy(...) divided by
        // 1000 when hi reports zg.d or zg.b, and stays 0 otherwise.
        AppState.gk = 0L;
        if (!CommandLineFlags.e)
        {
            if (stopMusic)
            {
                if ((AudioHelper.hi(NavigationHistory.i) == AudioHelper.zg.d) | (AudioHelper.hi(NavigationHistory.i) == AudioHelper.zg.b))
                {
                    AppState.gk = Convert.ToInt64(AudioHelper.hy(NavigationHistory.i, 0) / 1000.0d);
                }

                tb();
            }
        }

        ed();
        vq(40);
        ed();
        ed();
        vq(40);
        ed();
        if (!CommandLineFlags.e && CommandLineFlags.c == 0)
        {
            // Advanced launches with bsj.g set turn both bezel flags off before the game starts.
            if (AdvancedConfigState.bsj.bsk & AdvancedConfigState.bsj.g)
            {
                BezelFlags.brn = false;
                BezelFlags.bro = false;
            }

            // ms sets TopMost only when it isn't set already and BoolParser.h() is false.
            ms(true, "");
            vq(150);
            ky(false);
        }

        // The f timer is stopped only when music is stopped, but FinishSession turns it back on in
        // each branch that reaches the window restore.
        if (stopMusic)
        {
            f.Enabled = false;
        }

        // eh and timer b stay off for the whole wait, and FinishSession restores both after the
        // graphics are rebuilt.
        AppState.eh = false;
        b.Enabled = false;
        ed();
        if (isShortcut)
        {
            // For a shortcut, the name used for the process becomes the part of the target after
            // its last FileHelper.caz separator. avy is disposed here, after its last use in the
            // batch and the log.
            if (StringUtil.af(avy.d(), FileHelper.caz) > 0)
            {
                command = StringUtil.ap(avy.d(), StringUtil.ac(avy.d(), FileHelper.caz) + 1);
            }
            else
            {
                command = avy.d();
            }

            avy.Dispose();
        }

        command = StringUtil.aj(command);
        // The process to watch is taken from the command's text before ".exe": separators are
        // unified, the last path part kept, quotes and slashes removed and leading spaces and dots
        // trimmed. A command starting c:\emus\mame.exe gives mame. k entries use the first
        // emulator listed in emulators.ini, or gblauncher.
        if (StringUtil.af(command, ".exe") > 0 | EmulatorRegistry.bf[emulatorId].k)
        {
            processName = command;
            if (EmulatorRegistry.bf[emulatorId].k)
            {
                IniFile emulatorsIni = new IniFile(EmulatorRegistry.bf[emulatorId].bk + "\\emulators.ini");
                string section = emulatorsIni.a("Emulators", "1", "");
                string emulatorPath = emulatorsIni.a(section, "EmulatorPathFile", "");
                if (HasText(emulatorPath))
                {
                    processName = StringUtil.aj(Path.GetFileName(emulatorPath));
                }
                else
                {
                    processName = "gblauncher.exe";
                }
            }

            processName = StringUtil.aq(processName, 1, StringUtil.af(processName, ".exe") - 1);
            processName = StringUtil.@as(processName, "/", FileHelper.caz);
            if (StringUtil.af(processName, FileHelper.caz) > 1)
            {
                processName = StringUtil.ap(processName, StringUtil.ac(processName, FileHelper.caz) + 1);
            }

            processName = StringUtil.@as(processName, "/", "");
            processName = StringUtil.@as(processName, @"\", "");
            processName = StringUtil.@as(processName, "\"", "");
            processName = TrimLeadingSpacesAndDots(processName);
        }
        else if (StringUtil.af(StringUtil.ba(command), " ") > 0)
        {
            processName = StringUtil.aq(StringUtil.ba(command), 1, StringUtil.af(StringUtil.ba(command), " ") - 1);
            processName = StringUtil.@as(processName, "/", @"\");
            processName = StringUtil.ap(processName, StringUtil.ac(processName, @"\") + 1);
            processName = TrimLeadingSpacesAndDots(processName);
        }

        // Any exception from here to the end of the close is handled by one catch. It decides
        // whether the game is killed and whether FinishSession runs.
        try
        {
            int processId;
            if (EmulatorRegistry.bf[emulatorId].bw)
            {
                processId = BoolParser.a("cmd.exe /c " + batchPath, 1, false);
            }
            else
            {
                processId = BoolParser.a("cmd.exe /c " + batchPath, 0, false);
            }

            // launchProcess is the cmd.exe running the batch, not the game. For ordinary emulators
            // its exit is what ends the wait, so a batch that returns before the game does ends
            // the wait early.
            Process launchProcess = Process.GetProcessById(processId);
            try
            {
                // The front end drops to Idle with no priority boost while the game runs. Each
                // return from here on restores awl and awm through RestorePriority.
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Idle;
            }
            catch (Exception)
            {
            }

            try
            {
                Process.GetCurrentProcess().PriorityBoostEnabled = false;
            }
            catch (Exception)
            {
            }

            AppState.em = StringUtil.bt();
            StringUtil.bl(Process.GetProcessesByName(Process.GetProcessById(processId).ProcessName));
            // launchBefore is started on its own. When filling placeholders changed the text, it
            // runs as filled. Otherwise the whole path is quoted, so "c:\tools\pad.exe" runs as a
            // quoted path. [apppath] is replaced only here.
            if (HasText(EmulatorRegistry.bf[emulatorId].bu))
            {
                string beforeCommand = BoolParser.a(launchBefore, "[apppath]", AppState.car);
                if (StringCompare.a(StringUtil.ba(StringUtil.aj(launchBefore)), StringUtil.ba(StringUtil.aj(EmulatorRegistry.bf[emulatorId].bu)), false) != 0)
                {
                    FileHelper.h("Also Launching: " + beforeCommand);
                    try
                    {
                        beforePid = BoolParser.a(StringUtil.ba(beforeCommand), 1, false);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    FileHelper.h("Also Launching: \"" + beforeCommand + "\"");
                    try
                    {
                        beforePid = BoolParser.a("\"" + StringUtil.ba(beforeCommand) + "\"", 1, false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            int shellWaitPid = 0;
            int shellNoWaitPid = 0;
            // Per-game wrappers live under MEDIA\GOG\WRAPPERS for 1003 and MEDIA\Uplay\WRAPPERS
            // for 1004. 1004 also marks the game's config as launched and applies its optional
            // Wait, sendkeys, shellwait and shellnowait.
            if (emulatorId == 1003)
            {
                wrapperPid = RunWrapper("\\MEDIA\\GOG\\WRAPPERS\\");
            }

            if (emulatorId == 1004)
            {
                wrapperPid = RunWrapper("\\MEDIA\\Uplay\\WRAPPERS\\");

                IniFile2 uplayConfig = new IniFile2(AppState.car + "\\MEDIA\\Uplay\\configs\\" + GameList.i[AppState.oq].d + ".ini");
                string section = GameList.i[AppState.oq].d ?? "";
                uplayConfig.b(section, "HasBeenLaunched", "true");
                uplayConfig.dft();
                int wait = uplayConfig.a(section, "Wait", 0);
                if (wait > 0)
                {
                    vq(wait);
                }

                if (HasText(uplayConfig.a(section, "sendkeys", "")))
                {
                    ss(uplayConfig.a(section, "sendkeys", ""), true);
                }

                if (HasText(uplayConfig.a(section, "shellwait", "")))
                {
                    try
                    {
                        shellWaitPid = StringUtil.bk(uplayConfig.a(section, "shellwait", ""), 1, true, -1);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (HasText(uplayConfig.a(section, "shellnowait", "")))
                {
                    try
                    {
                        shellNoWaitPid = StringUtil.bk(uplayConfig.a(section, "shellnowait", ""), 1, false, -1);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The extra process ids join the snapshot before it is sorted, so the new-process scan
            // can't take them for the game.
            if (beforePid != 0)
            {
                existingProcesses.Add(";" + beforePid + ";");
            }

            if (wrapperPid != 0)
            {
                existingProcesses.Add(";" + wrapperPid + ";");
            }

            if (shellWaitPid != 0)
            {
                existingProcesses.Add(";" + shellWaitPid + ";");
            }

            if (shellNoWaitPid != 0)
            {
                existingProcesses.Add(";" + shellNoWaitPid + ";");
            }

            // Sorting is required because the scan uses ArrayList.BinarySearch with the same
            // default comparer. On an unsorted list it could miss ids that are present.
            existingProcesses.Sort();
            if (emulatorId == 1003 | emulatorId == 1004 | emulatorId == 1002 | emulatorId == 1006)
            {
                mu();
                if (!AppState.jc)
                {
                    nb(true);
                }
            }

            // After vq(18500), store launchers take up to five new processes outside the ignore
            // list as the game, filling bsj.j to bsj.n in the order found. The scan stops once a
            // sixth one is counted.
            if (emulatorId == 1003 || emulatorId == 1004 || emulatorId == 1005 || emulatorId == 1002 || emulatorId == 1006)
            {
                vq(18500);

                int waitCount = 0;
                foreach (Process candidate in Process.GetProcesses())
                {
                    if (existingProcesses.BinarySearch(";" + candidate.Id + ";") < 0 &&
                        !IsIgnoredLauncherProcess(candidate.ProcessName))
                    {
                        waitCount++;
                        if (waitCount > 6)
                        {
                            break;
                        }

                        FileHelper.h("Adding process to wait for: " + candidate.ProcessName);
                        string waitName = StringUtil.@as(StringUtil.aj(candidate.ProcessName), ".exe", "");
                        switch (waitCount)
                        {
                            case 1:
                                AdvancedConfigState.bsj.j = waitName;
                                break;
                            case 2:
                                AdvancedConfigState.bsj.k = waitName;
                                break;
                            case 3:
                                AdvancedConfigState.bsj.l = waitName;
                                break;
                            case 4:
                                AdvancedConfigState.bsj.m = waitName;
                                break;
                            case 5:
                                AdvancedConfigState.bsj.n = waitName;
                                break;
                        }
                    }
                }
            }

            // Emulators with a bm above 0, no bn keys and no bw get vq(bm). Entry 1002 always
            // enters and instead applies its config file MEDIA\steam\configs\<d>.ini, section
            // AppID_<d>.
            if (EmulatorRegistry.bf[emulatorId].bm > 0 & !HasText(EmulatorRegistry.bf[emulatorId].bn) && !EmulatorRegistry.bf[emulatorId].bw ||
                emulatorId == 1002)
            {
                if (emulatorId == 1002)
                {
                    mu();
                    vq(1500);
                    string appSection = "AppID_" + GameList.i[AppState.oq].d;
                    IniFile2 steamConfig = new IniFile2(AppState.car + "\\MEDIA\\steam\\configs\\" + GameList.i[AppState.oq].d + ".ini");
                    steamConfig.b(appSection, "HasBeenLaunched", "true");
                    steamConfig.dft();
                    int wait = steamConfig.a(appSection, "Wait", 0);
                    if (wait > 0)
                    {
                        vq(wait);
                    }

                    if (HasText(steamConfig.a(appSection, "sendkeys", "")))
                    {
                        ss(steamConfig.a(appSection, "sendkeys", ""), true);
                    }

                    if (HasText(steamConfig.a(appSection, "shellwait", "")))
                    {
                        try
                        {
                            StringUtil.bk(steamConfig.a(appSection, "shellwait", ""), 1, true, -1);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (HasText(steamConfig.a(appSection, "shellnowait", "")))
                    {
                        try
                        {
                            StringUtil.bk(steamConfig.a(appSection, "shellnowait", ""), 1, false, -1);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // An overidewaitprocess value replaces the first wait slot, so the wait
                    // follows that name rather than the first process the scan found.
                    if (HasText(steamConfig.a(appSection, "overidewaitprocess", "")))
                    {
                        AdvancedConfigState.bsj.j = steamConfig.a(appSection, "overidewaitprocess", "");
                    }

                    RunWrapper("\\MEDIA\\STEAM\\WRAPPERS\\");
                    RunWrapper("\\MEDIA\\STEAM\\WRAPPERS2\\");

                    steamConfig.dfu();
                    // In the advanced case, each try runs vq(1000) and looks for a login, cd-key
                    // or "<title> - steam" window. The first one found gets StringUtil.i once. A
                    // match sets the counter to 5, so one that stays open keeps it at 6, and the
                    // loop ends only when a game overlay process appears, cm() has advanced past
                    // 40000, or the count passes 40.
                    if (AdvancedConfigState.bsj.bsk)
                    {
                        bool focused = false;
                        int waitStart = cm();
                        int attempts = 0;
                        do
                        {
                            if (StringUtil.bl(Process.GetProcessesByName("gameoverlayui")) >= 0 ||
                                StringUtil.bl(Process.GetProcessesByName("gameoverlayui64")) >= 0 ||
                                cm() - waitStart > 40000)
                            {
                                break;
                            }

                            vq(1000);
                            foreach (Process candidate in Process.GetProcesses())
                            {
                                string title = StringUtil.ba(StringUtil.aj(candidate.MainWindowTitle));
                                if ((StringCompare.a(title, "steam login", false) == 0 || StringUtil.af(title, "cd key") > 0) |
                                    StringCompare.a(title, StringUtil.aj(StringUtil.ba(GameList.i[AppState.oq].e)) + " - steam", false) == 0 ||
                                    StringCompare.a(title, StringUtil.aj(StringUtil.ba(GameList.q.e)) + " - steam", false) == 0)
                                {
                                    if (!focused)
                                    {
                                        StringUtil.i(candidate.MainWindowHandle);
                                        focused = true;
                                    }

                                    attempts = 5;
                                    break;
                                }
                            }

                            attempts = attempts + 1;
                        } while (attempts <= 40);
                    }
                }
                else
                {
                    vq(EmulatorRegistry.bf[emulatorId].bm);
                }

                ed();
                nr();
            }

            // Keys in bn are sent with ss after vq(bm), and only when bw is off. Failures are
            // ignored so the wait still begins.
            if (HasText(EmulatorRegistry.bf[emulatorId].bn) && !EmulatorRegistry.bf[emulatorId].bw)
            {
                ed();
                try
                {
                    vq(EmulatorRegistry.bf[emulatorId].bm);
                    ed();
                    ss(EmulatorRegistry.bf[emulatorId].bn, true);
                    ed();
                    vq(100);
                    ed();
                    nr();
                }
                catch (Exception)
                {
                }
            }

            AppState.ip.c = "";
            vq(600);
            int refreshStart = 0;
            // With bw or bv set, mu() is called once, when cm() has advanced more than 6000 past
            // this point. A failing cm() leaves refreshStart at 0, and the call is skipped.
            if (EmulatorRegistry.bf[emulatorId].bw || EmulatorRegistry.bf[emulatorId].bv)
            {
                try
                {
                    refreshStart = cm();
                }
                catch (Exception)
                {
                }
            }

            // With HideGameExtenderViewer set, ArtworkSlots.x is 1 during the game and 2 after it.
            if (HideGameViewer())
            {
                ArtworkSlots.x = 1;
            }

            nx();
            lastActivity = StringUtil.bt();

            bool closeGame = false;
            bool closeAdvanced = false;
            // The wait loop ends on a break, or on the return when AppState.a() fails. Advanced
            // launches skip the ordinary exit checks by continuing at the end of their own checks.
            while (true)
            {
                // With CategoryState.e set, the entry's mp4 from the video folder is handed to
                // MediaPlayer after vq(10000), and the game is closed. FinishSession then waits
                // for the player thread and returns true.
                if (CategoryState.e)
                {
                    vq(10000);
                    MediaPlayer.a(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + "\\" + originalRomName + ".mp4", true);
                    closeGame = true;
                    break;
                }

                if (refreshStart != 0 && cm() - refreshStart > 6000)
                {
                    refreshStart = 0;
                    mu();
                }

                // The remote's exitgame ends the game (s), as MAME's wait takes it.
                EmulatorRegistry.s |= CheckExitMessage();
                // A command left in ArtworkSlots.s is moved into InputState2.bf and cleared, so it
                // is seen on one pass only.
                if (HasText(ArtworkSlots.s))
                {
                    InputState2.bf = ArtworkSlots.s;
                    ArtworkSlots.s = "";
                }

                // nq is true only while every key in the in-game combo is held. Its choice dj 0
                // calls br and 1 returns to the menu. Other values do nothing.
                if (nq() || StringCompare.a(StringUtil.aj(InputState2.bf), "i", false) == 0 || bha.c())
                {
                    switch (EmulatorRegistry.bf[EmulatorRegistry.bl].dj)
                    {
                        case 0:
                            br(processName, false, false, false, "");
                            break;
                        case 1:
                            exitToMenu = true;
                            break;
                    }
                }

                if (cycle < 2)
                {
                    cycle = cycle + 1;
                }
                else
                {
                    cycle = 0;
                }

                // When AppState.a() fails, and neither CommandLineFlags.e nor BoolParser.caf is
                // set, the wait ends at once: lv is set and the priority restored. The game is not
                // closed and FinishSession doesn't run.
                if (!CommandLineFlags.e && !AppState.a() & !BoolParser.caf)
                {
                    AppState.lv = true;
                    RestorePriority();
                    return false;
                }

                if (attractMode)
                {
                    // The deadline is attractMinutes added to attractStart through StringUtil.bo.
                    // With 3 minutes and a start at t, the first pass after t + 3 minutes sets
                    // forceExit, unless the player has taken over.
                    if (DateTime.Compare(StringUtil.bo(8, attractMinutes, attractStart), StringUtil.bt()) < 0 & attractMode & !attractInterrupted)
                    {
                        forceExit = true;
                    }

                    if (AppState.ef)
                    {
                        AppState.ef = false;
                        forceExit = true;
                    }

                    // With no time limit (ev at or below 0), codes 53, 54 and 51, or bha.g(), hand
                    // the attract game to the player. The deadline and the any-key check then
                    // stop, the minutes are recorded, and attract mode ends when this game does.
                    if (InputState.ax(53) != 0 || InputState.ax(54) != 0 || InputState.ax(51) != 0)
                    {
                        if (AppState.ev <= 0)
                        {
                            attractInterrupted = true;
                            stopAttract = true;
                        }
                    }

                    if (bha.g() & AppState.ev <= 0)
                    {
                        attractInterrupted = true;
                        stopAttract = true;
                    }

                    // Until the player takes over, any of codes 1 to 240, bha.a(), 166 or oi()
                    // ends both the game and attract mode.
                    if (!attractInterrupted)
                    {
                        for (int key = 1; key <= 240; key++)
                        {
                            if (InputState.ax(key) != 0)
                            {
                                stopAttract = true;
                                forceExit = true;
                                break;
                            }
                        }

                        if (bha.a() || InputState.ax(166) != 0 || oi())
                        {
                            stopAttract = true;
                            forceExit = true;
                        }
                    }

                    if (EmulatorRegistry.s)
                    {
                        stopAttract = true;
                        forceExit = true;
                    }
                }
                else if (cycle == 0 && AppState.bu > 0 & !(emulatorId == 1002))
                {
                    if (nw())
                    {
                        lastActivity = StringUtil.bt();
                    }

                    if (StringUtil.bp(8, lastActivity, StringUtil.bt(), 1, 1) >= AppState.bu)
                    {
                        if (AdvancedConfigState.bsj.bsk)
                        {
                            closeAdvanced = true;
                        }
                        else
                        {
                            closeGame = true;
                        }

                        break;
                    }
                }

                pd();
                // The time limit runs on step 1 of the cycle, except for 1002. It is measured from
                // AppState.em, set when the batch started, not from any activity.
                if (cycle == 1 & !(emulatorId == 1002) && AppState.ev > 0 &&
                    StringUtil.bp(8, AppState.em, StringUtil.bt(), 1, 1) >= AppState.ev)
                {
                    if (AdvancedConfigState.bsj.bsk)
                    {
                        closeAdvanced = true;
                    }
                    else
                    {
                        closeGame = true;
                    }

                    break;
                }

                // While the music is kept, code 178 or 179 sets oj to 0 when hi(dq) is non-zero
                // and oj is neither 0 nor 6, and otherwise to 1. Codes 177 and 176 set kv or kw,
                // and call AudioHelper.bb only when no radio station is set.
                if (!stopMusic & !CommandLineFlags.e)
                {
                    if (InputState.ax(178) != 0 || InputState.ax(179) != 0)
                    {
                        if (AudioHelper.hi(AppState.dq) != 0 && AppState.oj != 0 && AppState.oj != 6)
                        {
                            AppState.oj = 0;
                            NavigationHistory.bzt = false;
                        }
                        else
                        {
                            NavigationHistory.bzt = true;
                            if (AppState.oj != 1)
                            {
                                AppState.oj = 1;
                            }
                        }
                    }

                    if (InputState.ax(177) != 0)
                    {
                        AppState.kv = true;
                        if (!HasText(RadioState.e))
                        {
                            AudioHelper.bb(ref AppState.dq);
                        }
                    }

                    if (InputState.ax(176) != 0)
                    {
                        AppState.kw = true;
                        if (!HasText(RadioState.e))
                        {
                            AudioHelper.bb(ref AppState.dq);
                        }
                    }
                }

                // Advanced launches with input lists or pad emulation (g or h) spend vq(11) per
                // pass and call nt() when g or h is set. InputState2.am launches spend vq(30).
                // Others run three rounds of vq(30), each refreshing lastActivity through nw(), so
                // activity is sampled three times a pass.
                if (AdvancedConfigState.bsj.bsk &&
                    (StringUtil.bl(AdvancedConfigState.bsj.t) >= 0 || StringUtil.bl(AdvancedConfigState.bsj.s) >= 0 ||
                     AdvancedConfigState.bsj.g || AdvancedConfigState.bsj.h))
                {
                    if (!ControlsState.c)
                    {
                        vq(11);
                    }

                    ed();
                    if (AdvancedConfigState.bsj.g || AdvancedConfigState.bsj.h)
                    {
                        nt();
                    }

                    if (InputState2.am && st(EmulatorRegistry.bl))
                    {
                        exitToMenu = true;
                    }
                }
                else if (InputState2.am)
                {
                    if (st(EmulatorRegistry.bl))
                    {
                        exitToMenu = true;
                    }

                    if (AppState.bu > 0 && nw())
                    {
                        lastActivity = StringUtil.bt();
                    }

                    ed();
                    if (!ControlsState.c)
                    {
                        vq(30);
                    }
                }
                else
                {
                    ed();
                    for (int pass = 0; pass < 3; pass++)
                    {
                        if (!ControlsState.c)
                        {
                            vq(30);
                        }

                        if (AppState.bu > 0 && nw())
                        {
                            lastActivity = StringUtil.bt();
                        }
                    }
                }

                // For 1002 and 1003 this test holds on every pass. Their wait ends as soon as no
                // slot from bsj.j to bsj.n names a running process, so an empty scan ends it on
                // the first pass. For advanced launches, a batch that has exited doesn't end the
                // wait while any slot still runs.
                if (launchProcess.HasExited || emulatorId == 1002 || emulatorId == 1003)
                {
                    stopAttract = true;
                    bool allClosed = true;
                    if (AdvancedConfigState.bsj.bsk)
                    {
                        if (IsWaitProcessRunning(AdvancedConfigState.bsj.j))
                        {
                            allClosed = false;
                        }

                        if (IsWaitProcessRunning(AdvancedConfigState.bsj.k))
                        {
                            allClosed = false;
                        }

                        if (IsWaitProcessRunning(AdvancedConfigState.bsj.l))
                        {
                            allClosed = false;
                        }

                        if (IsWaitProcessRunning(AdvancedConfigState.bsj.m))
                        {
                            allClosed = false;
                        }

                        if (IsWaitProcessRunning(AdvancedConfigState.bsj.n))
                        {
                            allClosed = false;
                        }
                    }

                    if (allClosed)
                    {
                        break;
                    }
                }

                // Any of these requests closes an advanced launch. BACK or code 166 counts only
                // with bsj.c. Escape and the nv combo count only with bsj.b. bha.d() counts only
                // with bsj.d, while bha.b() always counts.
                if (AdvancedConfigState.bsj.bsk)
                {
                    bool closeRequested = false;
                    if (exitToMenu)
                    {
                        closeRequested = true;
                    }

                    if (AppState.ct)
                    {
                        closeRequested = true;
                    }

                    if (EmulatorRegistry.s)
                    {
                        closeRequested = true;
                    }

                    if (oi())
                    {
                        closeRequested = true;
                    }

                    if (StringCompare.a(InputState2.bf, "BACK", false) == 0 || InputState.ax(166) != 0)
                    {
                        if (AdvancedConfigState.bsj.c)
                        {
                            closeRequested = true;
                        }
                    }

                    // Both combos test their codes against the mask -268435456 and need bsj.c and
                    // InputState2.ag. The second also needs InputState2.cm.
                    if ((InputState.ay(50) & -268435456) != 0 && AdvancedConfigState.bsj.c &&
                        (InputState.ay(52) & -268435456) != 0 && InputState2.ag)
                    {
                        closeRequested = true;
                    }

                    if (InputState2.cm && (InputState.ay(54) & -268435456) != 0 && AdvancedConfigState.bsj.c &&
                        (InputState.ay(50) & -268435456) != 0 && InputState2.ag)
                    {
                        closeRequested = true;
                    }

                    if (ControlsState.c)
                    {
                        closeRequested = true;
                    }

                    if (InputState2.ag & InputState.ax(27) != 0 & AdvancedConfigState.bsj.b)
                    {
                        closeRequested = true;
                    }

                    if (nv() & AdvancedConfigState.bsj.b)
                    {
                        closeRequested = true;
                    }

                    if (AdvancedConfigState.bsj.d)
                    {
                        if (bha.d())
                        {
                            closeRequested = true;
                        }

                        if (bha.b())
                        {
                            closeRequested = true;
                        }
                    }
                    else if (bha.b())
                    {
                        closeRequested = true;
                    }

                    if (forceExit)
                    {
                        closeRequested = true;
                    }

                    if (closeRequested)
                    {
                        closeAdvanced = true;
                        break;
                    }

                    continue;
                }

                // Ordinary launches check exit requests only when there is one to act on: a menu
                // exit, a known process name with the emulator's bl or AppState.hq set, forceExit,
                // ct or EmulatorRegistry.s. Otherwise the loop goes on, and only the game's own
                // exit ends it.
                if (!exitToMenu &&
                    ((!EmulatorRegistry.bf[emulatorId].bl || !HasText(processName)) &&
                     ((!AppState.hq || !HasText(processName)) && (!forceExit && !AppState.ct && !EmulatorRegistry.s))))
                {
                    continue;
                }

                bool exitRequested = false;
                if (exitToMenu)
                {
                    exitRequested = true;
                }

                if (AppState.ct)
                {
                    exitRequested = true;
                }

                // Here BACK and code 166 need the emulator's bl flag. Code 166 is read through ay,
                // not the ax the advanced check uses.
                if (StringCompare.a(InputState2.bf, "BACK", false) == 0 || InputState.ay(166) != 0)
                {
                    if (EmulatorRegistry.bf[emulatorId].bl)
                    {
                        exitRequested = true;
                        FileHelper.h("Back Pressed, exiting emulator");
                    }
                }

                if ((InputState.ay(50) & -268435456) != 0 && (InputState.ay(52) & -268435456) != 0 &&
                    EmulatorRegistry.bf[emulatorId].bl && InputState2.ag)
                {
                    exitRequested = true;
                    FileHelper.h("2 & 4 Pressed, exiting emulator");
                }

                if (InputState2.cm && EmulatorRegistry.bf[emulatorId].bl && (InputState.ay(50) & -268435456) != 0 &&
                    (InputState.ay(54) & -268435456) != 0 && InputState2.ag)
                {
                    exitRequested = true;
                    FileHelper.h("2 & 6 Pressed, exiting emulator");
                }

                if (bha.b() || ControlsState.c)
                {
                    exitRequested = true;
                }

                // oi() is checked only when EmulatorRegistry.s is not set, since either one alone
                // is enough.
                if (EmulatorRegistry.s)
                {
                    exitRequested = true;
                }
                else if (oi())
                {
                    exitRequested = true;
                    FileHelper.h("MCE Launched, exiting emulator");
                }

                if (InputState2.ag & InputState.ax(27) != 0 && EmulatorRegistry.bf[emulatorId].bl)
                {
                    exitRequested = true;
                    FileHelper.h("Escape Pressed, exiting emulator");
                }

                if (nv() && EmulatorRegistry.bf[emulatorId].bl)
                {
                    exitRequested = true;
                    FileHelper.h("Escape Key Combo Pressed, exiting emulator");
                }

                if (forceExit)
                {
                    exitRequested = true;
                }

                if (exitRequested)
                {
                    closeGame = true;
                    break;
                }
            }

            // For an advanced close, configured keys in bsj.o are sent unless the close is forced,
            // and closeGame is then also set so the ordinary close runs next. Without keys, or
            // when forced, processName and the crash reporters are closed through op, the five
            // slots are closed (with force for 1005 and 1002), and the game is closed with force
            // if os still finds it.
            if (closeAdvanced)
            {
                if (EmulatorRegistry.bf[emulatorId].bw || EmulatorRegistry.bf[emulatorId].bv)
                {
                    if (!AppState.jc)
                    {
                        ms(true, "noloading");
                        vq(500);
                    }
                }

                if (AdvancedConfigState.bsj.bsk & AdvancedConfigState.bsj.g)
                {
                    nu();
                }

                FileHelper.h("Exiting Game");
                if (HasText(AdvancedConfigState.bsj.o) && !forceExit)
                {
                    FileHelper.h("Sending " + AdvancedConfigState.bsj.o + " to emulator");
                    ss(AdvancedConfigState.bsj.o, AdvancedConfigState.bsj.r);
                    vq(1500);
                    foreach (Process running in Process.GetProcesses())
                    {
                        KillCrashReporter(running);
                    }

                    closeGame = true;
                }
                else
                {
                    FileHelper.h("Closing Process");
                    op(processName, false);
                    op("DUMPREP", true);
                    op("DWWIN", true);
                    op("VPAUTO", true);
                    vq(150);
                    op("DUMPREP", true);
                    op("DWWIN", true);
                    bool forceClose = EmulatorRegistry.bl == 1005 | EmulatorRegistry.bl == 1002;

                    CloseAdvancedConfigProcess(AdvancedConfigState.bsj.j, 1, forceClose);
                    CloseAdvancedConfigProcess(AdvancedConfigState.bsj.k, 2, forceClose);
                    CloseAdvancedConfigProcess(AdvancedConfigState.bsj.l, 3, forceClose);
                    CloseAdvancedConfigProcess(AdvancedConfigState.bsj.m, 4, forceClose);
                    CloseAdvancedConfigProcess(AdvancedConfigState.bsj.n, 5, forceClose);

                    vq(1000);
                    if (os(processName))
                    {
                        FileHelper.h("Closing Game Process");
                        op(processName, true);
                    }
                }
            }

            // The ordinary close asks each process named processName to close its main window and
            // allows vq(1400) each. KillGameProcesses then runs three times, since a process may
            // survive the first kill.
            if (closeGame)
            {
                if (EmulatorRegistry.bf[emulatorId].bw || EmulatorRegistry.bf[emulatorId].bv)
                {
                    if (!AppState.jc && !CategoryState.e)
                    {
                        ms(true, "noloading");
                        vq(500);
                    }
                }

                FileHelper.h("Exiting Game");
                foreach (Process running in Process.GetProcesses())
                {
                    KillCrashReporter(running);
                    if (StringCompare.a(StringUtil.ak(ProcessNameOf(running)), StringUtil.ak(processName), false) == 0)
                    {
                        try
                        {
                            FileHelper.h("Closing Process");
                            running.CloseMainWindow();
                        }
                        catch (Exception)
                        {
                        }

                        ed();
                        vq(1400);
                        ed();
                    }
                }

                ed();
                try
                {
                    KillGameProcesses(processName, "Killing Process", 1200, false);
                    ed();
                    KillGameProcesses(processName, "Process Still Open: Killing Process", 1000, false);
                    KillGameProcesses(processName, "Process Still Open: Killing Process", 1000, false);
                }
                catch (Exception)
                {
                }
            }
        }
        catch (Exception ex)
        {
            FileHelper.h("Exception: Closing Game");
            FileHelper.h(ex.Message);

            bool finishSession = false;
            try
            {
                if (!AdvancedConfigState.bsj.bsk || forceExit)
                {
                    if (exitToMenu ||
                        !((!EmulatorRegistry.bf[emulatorId].bl || !HasText(processName)) &&
                          ((!AppState.hq || !HasText(processName)) && (!forceExit && !EmulatorRegistry.s))))
                    {
                        foreach (Process running in Process.GetProcesses())
                        {
                            KillCrashReporter(running);
                            if (StringCompare.a(StringUtil.ak(ProcessNameOf(running)), StringUtil.ak(processName), false) == 0)
                            {
                                FileHelper.h("Closing Process");
                                try
                                {
                                    running.CloseMainWindow();
                                }
                                catch (Exception)
                                {
                                }

                                vq(1000);
                                ed();
                            }
                        }

                        try
                        {
                            KillGameProcesses(processName, "Process Still Open: Killing Process", 1000, true);
                            vq(600);
                            KillGameProcesses(processName, "Process Still Open: Killing Process", 1000, true);
                        }
                        catch (Exception)
                        {
                        }

                        finishSession = true;
                    }
                }
                else
                {
                    if (AdvancedConfigState.bsj.bsk & AdvancedConfigState.bsj.g)
                    {
                        nu();
                    }

                    if (HasText(AdvancedConfigState.bsj.o))
                    {
                        int keyCount = StringUtil.ai(AdvancedConfigState.bsj.o);
                        byte[] keys = new byte[keyCount];
                        // Each character of bsj.o is converted through StringUtil.s into one byte.
                        // VideoLibrary.f then receives them in order, for example three bytes for
                        // a three-character string.
                        for (int index = 1; index <= keyCount; index++)
                        {
                            keys[index - 1] = (byte)StringUtil.s(StringUtil.aq(AdvancedConfigState.bsj.o, index, 1));
                        }

                        FileHelper.h("Sending " + AdvancedConfigState.bsj.o + " to emulator");
                        VideoLibrary.f(keys, AdvancedConfigState.bsj.r);
                        vq(1500);
                        foreach (Process running in Process.GetProcesses())
                        {
                            KillCrashReporter(running);
                        }
                    }
                    else
                    {
                        FileHelper.h("Closing Process");
                        op(processName, false);
                        op("DUMPREP", true);
                        op("DWWIN", true);
                        op("VPAUTO", true);
                        vq(150);
                        op("DUMPREP", true);
                        op("DWWIN", true);
                        CloseAdvancedConfigProcess(AdvancedConfigState.bsj.j, 1, false);
                        CloseAdvancedConfigProcess(AdvancedConfigState.bsj.k, 2, false);
                        CloseAdvancedConfigProcess(AdvancedConfigState.bsj.l, 3, false);
                        CloseAdvancedConfigProcess(AdvancedConfigState.bsj.m, 4, false);
                        CloseAdvancedConfigProcess(AdvancedConfigState.bsj.n, 5, false);
                    }
                }
            }
            catch (Exception)
            {
            }

            if (finishSession)
            {
                return FinishSession();
            }

            if (AppState.bx != null)
            {
                AppState.bx.b();
            }

            RestoreEmulatorDisplay();

            if (HideGameViewer())
            {
                ArtworkSlots.x = 2;
            }

            RestorePriority();
            return false;
        }

        return FinishSession();

        // Closes over the launch's locals: launchAfter, cipher, startTime, stopMusic, attractMode,
        // stopAttract, forceExit and attractInterrupted. Every return from it restores the
        // priority. It returns true when CategoryState.e is set, and in attract mode when the game
        // was forced out without stopAttract.
        bool FinishSession()
        {
            // For every store-launcher id, not only 1002, launchAfter runs here instead of in the
            // batch. The Steam client is shut down when a login is configured, and entry 1002 is
            // reset with its login command rebuilt from the decrypted password.
            if (EmulatorRegistry.bl == 1002 || EmulatorRegistry.bl == 1003 || EmulatorRegistry.bl == 1004 ||
                EmulatorRegistry.bl == 1005 || EmulatorRegistry.bl == 1006)
            {
                if (HasText(launchAfter))
                {
                    try
                    {
                        StringUtil.bk(launchAfter, 0, false, -1);
                        vq(2500);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (SteamLoginConfigured())
                {
                    try
                    {
                        StringUtil.bk("\"" + AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\Valve\\Steam", "SteamPath", "").ToString() +
                                      "\\steam.exe\" -shutdown", 0, false, -1);
                    }
                    catch (Exception)
                    {
                    }
                }

                ResetSteamEmulator();
                if (SteamLoginConfigured())
                {
                    string password = LauncherSetting("pass");
                    password = StringUtil.ax(password, "")[0];
                    password = cipher.b(password, "STEAM_PASSWORD_KEY");
                    EmulatorRegistry.bf[1002].cf = "steam.exe  -login \"" + LauncherSetting("SteamUser") +
                                                   "\" \"" + password +
                                                   "\" -silent -applaunch [ROM]";
                }
            }

            if (HideGameViewer())
            {
                ArtworkSlots.x = 2;
            }

            RestoreEmulatorDisplay();

            // The CategoryState.e path returns before the stats, plug-in exit, window restore and
            // timer restore.
            if (CategoryState.e)
            {
                RestorePriority();
                return true;
            }

            // MediaPlayer.h is raised every vq(100) until the player thread ends, and cdh is
            // cleared afterwards. With jc set and caf clear, the form is briefly shown minimized
            // and then hidden again.
            if (MediaPlayer.cdh != null)
            {
                MediaPlayer.h = true;
                while (MediaPlayer.cdh.IsAlive)
                {
                    vq(100);
                    MediaPlayer.h = true;
                }

                if (AppState.jc & !BoolParser.caf)
                {
                    Visible = true;
                    WindowState = FormWindowState.Minimized;
                    ed();
                    Visible = false;
                }

                MediaPlayer.cdh = null;
            }

            bk();
            FileHelper.h("Writing Stats");
            // Minutes are recorded for interactive launches that weren't attract games, and for
            // attract games the player took over. Pure attract runs leave the statistics
            // unchanged.
            if ((!attractMode | attractInterrupted) & CommandLineFlags.c == 0)
            {
                tn(startTime, GetStatsRomName(), "", EmulatorRegistry.bl, false, false);
            }

            // Mirrors the hook's arming test on the s and t lists. The hook is stopped after
            // vq(50), and the inputs are released afterwards.
            if (StringUtil.bl(AdvancedConfigState.bsj.s) >= 0 || StringUtil.bl(AdvancedConfigState.bsj.t) >= 0)
            {
                vq(50);
                AppState.rf.b();
                np();
            }

            if (CommandLineFlags.e)
            {
                RestorePriority();
                return false;
            }

            RestorePriority();

            // Plug-ins receive the emulator's name, the title from GameList.q, the emulator's ao,
            // the entry's .d and four of its fields, then rr carries out the commands they queued.
            Launcher.LaunchInfo exitInfo = default;
            exitInfo.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
            exitInfo.c = GameList.q.e;
            exitInfo.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
            exitInfo.e = GameList.i[AppState.oq].d;
            exitInfo.f.a = GameList.i[AppState.oq].i;
            exitInfo.f.c = GameList.i[AppState.oq].h;
            exitInfo.f.d = GameList.i[AppState.oq].g;
            exitInfo.f.b = GameList.i[AppState.oq].f;
            FileHelper.h("Plugin: Game Exit");
            Launcher.a(exitInfo, "", CommandLineFlags.c != 0);
            FileHelper.h("Plugin: Process Commands");
            rr();
            FileHelper.h("Refreshing Keyboard");
            try
            {
                bhb.b();
            }
            catch (Exception)
            {
            }

            if (InputState2.bze)
            {
                bhb.dgk(false);
            }

            vq(100);
            ed();
            FileHelper.h("Initialising Audio");
            // ta's argument tells whether the music played on. When it was stopped, the radio
            // station is opened again if both RadioState.e and f are set, and oj returns to 1 only
            // if NavigationHistory.bzt is set and this wasn't an attract game.
            if (stopMusic)
            {
                ta(false);
            }

            if (!stopMusic)
            {
                ta(true);
            }

            if (stopMusic)
            {
                if (HasText(RadioState.e) && HasText(RadioState.f))
                {
                    FileHelper.h("Reloading Radio Station");
                    oo(RadioState.f, true, true);
                }

                if (NavigationHistory.bzt && !attractMode)
                {
                    AppState.oj = 1;
                }
            }

            // bw and bv launches bring the window back on top unless jc is set. The others hide
            // the game viewer when configured and then wait vq(5000) for 1002, vq(4500) for 1006,
            // or vq(3500) for 1003, 1004 and 1005.
            if (EmulatorRegistry.bf[emulatorId].bw || EmulatorRegistry.bf[emulatorId].bv)
            {
                if (!AppState.jc)
                {
                    ms(true, "");
                }
            }
            else
            {
                if (HideGameViewer())
                {
                    gj();
                }

                if (EmulatorRegistry.bl == 1002)
                {
                    vq(5000);
                }

                if (EmulatorRegistry.bl == 1003)
                {
                    vq(3500);
                }

                if (EmulatorRegistry.bl == 1006)
                {
                    vq(4500);
                }

                if (EmulatorRegistry.bl == 1004)
                {
                    vq(3500);
                }

                if (EmulatorRegistry.bl == 1005)
                {
                    vq(3500);
                }
            }

            // Example: the deadline passes, so forceExit is true and stopAttract false, and true
            // is returned so AttractModeTick starts another random game. A key press, or the game
            // ending by itself, sets stopAttract and returns false, which ends the attract loop.
            if (attractMode)
            {
                f.Enabled = true;
                RestorePriority();
                if (stopAttract)
                {
                    return false;
                }

                return forceExit;
            }

            if (!BoolParser.caf)
            {
                vq(100);
                FileHelper.h("Restoring Window");
                // atk is the window state put back after the game. The form is also made visible
                // unless BoolParser.caf is set.
                WindowState = atk;
                Visible = true;
            }

            RestorePriority();

            FileHelper.h("Reinitializing Graphics System");
            // The graphics are rebuilt before any drawing code runs. vo is called with ji set to
            // notselectedCur, and ji moves to emu only after it.
            kk(true, false);
            // The grid's tiles, given back before the launch, went with the old renderer: the next pass makes it on the new one.
            AppState.bx?.d();
            AppState.ji = PathConstants.BakSelected.notselectedCur;
            vo();
            AppState.ji = PathConstants.BakSelected.emu;
            AppState.jm = PathConstants.BakSelected.notselected;
            // bo and bp are read here and again after mz(), so the values kept are the ones taken
            // after the return's final step.
            InputState2.bo = nz();
            InputState2.bp = oa();
            // The e timer comes back only when AttractState.b is above 0, the same test that
            // decides whether attract mode runs at all.
            if (AttractState.b > 0)
            {
                e.Enabled = true;
            }

            d.Enabled = true;
            AppState.eh = true;
            b.Enabled = true;
            DisplayState.e = 58;
            // Left at 0.05 rather than 1, so a later call skips the first-call branches that test
            // for exactly 1 and steps down from here.
            LaunchFlags.w = 0.05d;
            AppState.mo = -20;
            GameList.i[AppState.oq].aa = "";
            f.Enabled = true;
            AppState.dn = "";
            // The game info page is rebuilt after the game only when neither LaunchFlags.d nor e
            // is set, the launch came from that page (bdl or hu), the entry lacks cx, and the
            // launch was interactive.
            if (!LaunchFlags.d && !LaunchFlags.e)
            {
                if (bdl || AppState.hu)
                {
                    if (!EmulatorRegistry.bf[EmulatorRegistry.bl].cx && CommandLineFlags.c == 0)
                    {
                        FileHelper.h("Reloading Game Info Page");
                        string infoPath = "";
                        he(GameList.q.p, GameList.q.e, false, false, false, ref infoPath, false, false);
                    }
                }
            }

            UpdateMediaDisplay(false, false, false, false);
            AppState.kx = false;
            f.Enabled = true;
            mz();
            InputState2.bo = nz();
            InputState2.bp = oa();
            FileHelper.h("Returning to GameEx");
            // The background switch needs more than one background, the emulator's cw flag, the
            // info page not in use or the entry's cx set, and a previous background whose b isn't
            // -1.
            if (BackgroundImages.be > 1 & EmulatorRegistry.bf[EmulatorRegistry.bl].cw &
                (!bdl || EmulatorRegistry.bf[EmulatorRegistry.bl].cx) &&
                BackgroundImages.bd[BackgroundImages.be - 1].b != -1 && BackgroundImages.be - 1 > 0)
            {
                BackgroundImages.bc = true;
                AppState.nf = 16;
                AppState.tm = false;
                AppState.tn = true;
                AppState.tk = false;
                AppState.rb = 0;
            }

            RestorePriority();
            return false;
        }
    }

    /// <summary>
    /// Every emptiness test in this file goes through StringCompare.a against "", so it decides how
    /// an absent value is treated throughout.
    /// </summary>
    private static bool HasText(string value)
    {
        return StringCompare.a(value, "", false) != 0;
    }

    private static string EmulatorHelpText()
    {
        // The section name is built from the emulator index, so emulator 7 reads HelpText from
        // Emulator_7 and gets "" when it is absent.
        return AppState.be.a("Emulator_" + EmulatorRegistry.bl, "HelpText", "");
    }

    private static bool HideGameViewer()
    {
        // Reads HideGameExtenderViewer from EMULATOR_<index>, "False" when absent, and converts it
        // with BoolParser.dgx.
        return BoolParser.dgx(AppState.be.a("EMULATOR_" + EmulatorRegistry.bl, "HideGameExtenderViewer", "False"));
    }

    private static string LauncherSetting(string name)
    {
        // Reads a value from Software\GameEx in the registry, "" when absent, through the front
        // end's registry reader.
        return AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx", name, "").ToString();
    }

    private static bool SteamLoginConfigured()
    {
        // True only with Internal/LoginToSteam set and both a Steam user and a stored password
        // present. The non-short-circuit & reads both registry values whenever the first test
        // holds.
        return BoolParser.dgx(AppState.be.a("Internal", "LoginToSteam", "false")) &&
               HasText(LauncherSetting("SteamUser")) & HasText(LauncherSetting("pass"));
    }

    private static bool IsSteamProcess(Process process)
    {
        // Matches the name through StringUtil.aj against "steam" and "steam.exe". The
        // non-short-circuit | always evaluates both comparisons.
        return StringCompare.a(StringUtil.aj(process.ProcessName), "steam", false) == 0 |
               StringCompare.a(StringUtil.aj(process.ProcessName), "steam.exe", false) == 0;
    }

    private static void ResetSteamEmulator()
    {
        // Restores every default of entry 1002: its media folders, names, artwork, a bm of 35000,
        // bv on, launch-before and launch-after from the [steam] section, the Steam path with "/"
        // turned into FileHelper.caz, and a plain -applaunch command. LaunchGame's Steam branch
        // then replaces that command when a login is configured or the game id is long.
        EmulatorRegistry.bf[1002].af = true;
        EmulatorRegistry.bf[1002].co = AppState.car + @"\MEDIA\STEAM\BOX";
        EmulatorRegistry.bf[1002].cp = AppState.car + @"\MEDIA\STEAM\BOX";
        EmulatorRegistry.bf[1002].aw = AppState.car + @"\MEDIA\STEAM\SNAP";
        EmulatorRegistry.bf[1002].ax = AppState.car + @"\MEDIA\STEAM\Video";
        EmulatorRegistry.bf[1002].an = "steam";
        EmulatorRegistry.bf[1002].ai = Resources.DefaultStrings.x;
        EmulatorRegistry.bf[1002].aj = Resources.DefaultStrings.w;
        EmulatorRegistry.bf[1002].cy = "steam";
        EmulatorRegistry.bf[1002].ay = AppState.car + @"\themes\Default - Default\MEDIA\LOGOS\steam.png";
        EmulatorRegistry.bf[1002].bm = 35000;
        EmulatorRegistry.bf[1002].bv = true;
        EmulatorRegistry.bf[1002].bu = AppState.be.a("steam", "launchbefore", "");
        EmulatorRegistry.bf[1002].ci = AppState.be.a("steam", "launchafter", "");
        EmulatorRegistry.bf[1002].dd = true;
        EmulatorRegistry.bf[1002].ap = "*.mop";
        EmulatorRegistry.bf[1002].bk = StringUtil.@as(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\Valve\\Steam", "SteamPath", "").ToString(), "/", FileHelper.caz);
        EmulatorRegistry.bf[1002].cf = "steam.exe -applaunch [ROM]";
    }

    /// <summary>
    /// A location that is itself an existing file is returned unchanged. Otherwise it is treated as
    /// a folder: for location "c:\art" and .d "pacman", it tries "c:\art/pacman.png", then .jpg,
    /// then .jpeg, and returns null when none exists.
    /// </summary>
    private static string FindArtwork(string location)
    {
        if (!HasText(location))
        {
            return null;
        }

        if (FileHelper.dhm(location))
        {
            return location;
        }

        foreach (string extension in new[] { ".png", ".jpg", ".jpeg" })
        {
            string candidate = location + "/" + GameList.i[AppState.oq].d + extension;
            if (FileHelper.dhm(candidate))
            {
                return candidate;
            }
        }

        return null;
    }

    /// <summary>
    /// Entries without r use .p. Otherwise r.7z, r.rar, r.gz and then bare r are tried in the
    /// entry's folder. Store, k and l entries use r as it is. Plain .p is used when r.zip is
    /// missing and FileUtil.bc accepts the entry's file. Anything else falls back to r.zip, so
    /// "sonic" with only sonic.zip gives "sonic.zip".
    /// </summary>
    private string GetStatsRomName()
    {
        string romName = GameList.i[AppState.oq].r;
        if (!HasText(romName))
        {
            return GameList.i[AppState.oq].p;
        }

        string romBase = dn(romName, EmulatorRegistry.bl) + "\\" + romName;
        if (FileHelper.dhm(romBase + ".7z"))
        {
            return romName + ".7z";
        }

        if (FileHelper.dhm(romBase + ".rar"))
        {
            return romName + ".rar";
        }

        if (FileHelper.dhm(romBase + ".gz"))
        {
            return romName + ".gz";
        }

        if (FileHelper.dhm(romBase))
        {
            return romName;
        }

        if (EmulatorRegistry.bl == 1002 | EmulatorRegistry.bl == 1003 | EmulatorRegistry.bl == 1004 |
            EmulatorRegistry.bl == 1005 | EmulatorRegistry.bl == 1006 |
            EmulatorRegistry.bf[EmulatorRegistry.bl].k | EmulatorRegistry.bf[EmulatorRegistry.bl].l)
        {
            return romName;
        }

        string romFile = dn(GameList.i[AppState.oq].p, EmulatorRegistry.bl) + "\\" + GameList.i[AppState.oq].p;
        if (!FileHelper.dhm(romBase + ".zip") && FileUtil.bc(ref romFile))
        {
            return GameList.i[AppState.oq].p;
        }

        return romName + ".zip";
    }

    private static string TrimLeadingSpacesAndDots(string value)
    {
        // At most nine leading spaces and then eight leading dots are removed, one per pass.
        // Spaces that follow the dots remain.
        for (int index = 0; index < 9; index++)
        {
            if (StringCompare.a(StringUtil.aq(value, 1, 1), " ", false) == 0)
            {
                value = StringUtil.ap(value, 2);
            }
        }

        for (int index = 0; index < 8; index++)
        {
            if (StringCompare.a(StringUtil.aq(value, 1, 1), ".", false) == 0)
            {
                value = StringUtil.ap(value, 2);
            }
        }

        return value;
    }

    private static int RunWrapper(string wrapperFolder)
    {
        // Looks for <app><folder><.d>.exe and then .bat, and returns the id StringUtil.bk gives
        // for the first one found. When the .exe fails to start, 0 is returned without trying the
        // .bat, and 0 also means no wrapper was found.
        string wrapper = AppState.car + wrapperFolder + GameList.i[AppState.oq].d;
        if (FileHelper.dhm(wrapper + ".exe"))
        {
            try
            {
                return StringUtil.bk("\"" + wrapper + ".exe\"", 1, false, -1);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        if (FileHelper.dhm(wrapper + ".bat"))
        {
            try
            {
                return StringUtil.bk("\"" + wrapper + ".bat\"", 1, false, -1);
            }
            catch (Exception)
            {
            }
        }

        return 0;
    }

    private static bool IsIgnoredLauncherProcess(string name)
    {
        // A linear scan over the ignore list, each entry passed through StringUtil.aj before the
        // compare.
        string lowerName = StringUtil.aj(name);
        foreach (string ignored in IgnoredLauncherProcesses)
        {
            if (StringCompare.a(lowerName, StringUtil.aj(ignored), false) == 0)
            {
                return true;
            }
        }

        return false;
    }

    private static bool IsWaitProcessRunning(string name)
    {
        // An empty slot is never running, so unused wait slots never hold the wait open.
        return HasText(name) && StringUtil.bl(Process.GetProcessesByName(name)) >= 0;
    }

    /// <summary>
    /// number appears only in the message given to FileHelper.h. force is passed straight on to op.
    /// </summary>
    private void CloseAdvancedConfigProcess(string name, int number, bool force)
    {
        if (IsWaitProcessRunning(name))
        {
            FileHelper.h("Closing Advanced Config Process " + number);
            op(name, force);
        }
    }

    private static void KillCrashReporter(Process process)
    {
        // Exceptions are dropped, so a process that has already exited, or can't be killed,
        // doesn't stop the caller's scan.
        try
        {
            foreach (string reporter in CrashReporterNames)
            {
                if (StringCompare.a(StringUtil.ak(process.ProcessName), reporter, false) == 0)
                {
                    process.Kill();
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Each process named processName is killed, and each kill is followed by vq(delay) and ed(),
    /// in the order waitBeforeEvents picks. Every process scanned is also checked against the
    /// crash-reporter list, so each call clears those as a side effect.
    /// </summary>
    private void KillGameProcesses(string processName, string message, int delay, bool waitBeforeEvents)
    {
        foreach (Process running in Process.GetProcesses())
        {
            KillCrashReporter(running);
            if (StringCompare.a(StringUtil.ak(ProcessNameOf(running)), StringUtil.ak(processName), false) == 0)
            {
                FileHelper.h(message);
                try
                {
                    running.Kill();
                }
                catch (Exception)
                {
                }

                if (waitBeforeEvents)
                {
                    vq(delay);
                    ed();
                }
                else
                {
                    ed();
                    vq(delay);
                }
            }
        }
    }

    private static void RestoreEmulatorDisplay()
    {
        // Three settings are applied through da.b.djf, each guarded by its own flag (g, h, i with
        // values d, e, f) that is cleared afterwards, so a second call does nothing.
        // Convert.ToInt16 throws when a value is outside the Int16 range.
        if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.g)
        {
            global::da.b.djf(Convert.ToInt16(EmulatorRegistry.bf[EmulatorRegistry.bl].i.d));
            EmulatorRegistry.bf[EmulatorRegistry.bl].i.g = false;
        }

        if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.h)
        {
            global::da.b.djf(Convert.ToInt16(EmulatorRegistry.bf[EmulatorRegistry.bl].i.e));
            EmulatorRegistry.bf[EmulatorRegistry.bl].i.h = false;
        }

        if (EmulatorRegistry.bf[EmulatorRegistry.bl].i.i)
        {
            global::da.b.djf(Convert.ToInt16(EmulatorRegistry.bf[EmulatorRegistry.bl].i.f));
            EmulatorRegistry.bf[EmulatorRegistry.bl].i.i = false;
        }
    }

    /// <summary>
    /// Puts back the values saved in awl and awm. A failing set is dropped, so the other one is
    /// still attempted.
    /// </summary>
    private void RestorePriority()
    {
        try
        {
            Process.GetCurrentProcess().PriorityClass = awl;
        }
        catch (Exception)
        {
        }

        try
        {
            Process.GetCurrentProcess().PriorityBoostEnabled = awm;
        }
        catch (Exception)
        {
        }
    }
}

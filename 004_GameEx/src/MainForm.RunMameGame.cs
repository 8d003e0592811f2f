using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

public partial class MainForm : Form
{
    private void RunGame(string extraArguments = "")
    {
        bool exitRequested = false;
        Launcher.LaunchInfo launchInfo = default;
        string fullCommandLine = "";
        // The priority settings are saved here so that every exit path can put them back. If
        // reading them fails, the previous saved values stay in place.
        try
        {
            savedPriorityClass = Process.GetCurrentProcess().PriorityClass;
        }
        catch (Exception)
        {
        }

        try
        {
            savedPriorityBoost = Process.GetCurrentProcess().PriorityBoostEnabled;
        }
        catch (Exception)
        {
        }

        string mamePath = CoreInfo.MamePath;
        string mameExecutable = CoreInfo.MameExecutable;
        ControlsState.ExitRequested = false;
        AppState.EmulationPaused = true;
        DateTime startTime = StringUtil.Now();
        DateTime lastActivity = StringUtil.Now();
        // Buttons 50 to 55 are read once before the game starts. The loop tests button bits later,
        // and these reads come first so that old state is not taken as an exit press.
        InputState.ReadButton(50);
        InputState.ReadButton(51);
        InputState.ReadButton(52);
        InputState.ReadButton(53);
        InputState.ReadButton(54);
        InputState.ReadButton(55);
        AppState.IsLaunching = true;
        AppState.Session.Mode = Resources.DefaultStrings.MameMode;
        string romName;
        string description;
        // The current game is used in bezel mode, in display mode 700, or when useCurrentGame is
        // set. Otherwise the selected list entry becomes the current game. Later steps still index
        // Games by SelectedIndex.
        if (useCurrentGame || AppState.BezelMode || AppState.DisplayMode == 700)
        {
            AppState.Session.Description = GameList.Current.Description;
            romName = GameList.Current.Name;
            description = GameList.Current.Description;
            AppState.LastGame = GameList.Current;
        }
        else
        {
            AppState.Session.Description = GameList.Games[AppState.SelectedIndex].Description;
            GameList.Current = GameList.Games[AppState.SelectedIndex];
            romName = GameList.Games[AppState.SelectedIndex].Name;
            description = GameList.Games[AppState.SelectedIndex].Description;
            AppState.LastGame = GameList.Games[AppState.SelectedIndex];
        }

        try
        {
            AppState.GameId = AppState.Session.Description;
            AppState.GameCaption = AppState.Session.Description;
            AppState.GameTitle = romName;
            AppState.AppType = "MAME";
            AppState.GameStatus = AppState.Session.Description;
        }
        catch (Exception)
        {
            // On failure the same assignments are tried once more after a short delay. A second
            // failure is not caught here.
            Delay(24);
            AppState.GameId = AppState.Session.Description;
            AppState.GameCaption = AppState.Session.Description;
            AppState.GameTitle = romName;
            AppState.AppType = "MAME";
            AppState.GameStatus = AppState.Session.Description;
        }

        Bitmap cpImage = null;
        if (!CommandLineFlags.ControlPanelActive && !CategoryState.RecordMode && !BoolParser.OverlayActive)
        {
            if (AppState.ShowWidget)
            {
                string widgetLine = "";
                string widgetLine2 = "";
                string widgetLine3 = "";
                string widgetLine4 = "";
                if (AppState.DisplayMode != 700 && AppState.ScreenHeight > 288)
                {
                    widgetLine = Resources.DefaultStrings.PlayText + " " + GameList.Games[AppState.SelectedIndex].Name;
                    if (AppState.DisplayMode != 7 && AppState.DisplayMode != 60)
                        widgetLine2 = StringUtil.Left(GameList.Games[AppState.SelectedIndex].Description, 70);
                    else
                        widgetLine2 = StringUtil.Left(GameList.Current.Description, 70);
                    widgetLine3 = StringUtil.Left(GameList.Games[AppState.SelectedIndex].Year + "  " + GameList.Games[AppState.SelectedIndex].Manufacturer, 50);
                    widgetLine4 = GameList.Games[AppState.SelectedIndex].Notes;
                    DrawWidgetPanel(widgetLine4, widgetLine, widgetLine2, widgetLine3, false);
                }
            }
        }

        if (!CommandLineFlags.ControlPanelActive && !CategoryState.RecordMode && !BoolParser.OverlayActive)
        {
            // A level of exactly 1.0 marks the first call of a launch. It stops the preview video,
            // drops the level to 0.89 so this branch is not entered again, and may send command
            // 14. With MAME this depends on the "gamename" lookups.
            if (LaunchFlags.FadeLevel == 1.0)
            {
                NavigationHistory.StopVideo(ref NavigationHistory.PreviewVideo);
                LaunchFlags.FadeLevel = 0.89;
                if (ControlsState.IsMame)
                {
                    // Command 14 is sent only when neither the game nor its parent has a
                    // "gamename" entry, and either the ZincId is not 1000 or "neogeo" has no entry
                    // either. This is the reverse of the control-panel test further down.
                    if (StringCompare.Compare(Config.IniReader.Read(GameList.Current.Name, "gamename", ""), "", false) == 0 && StringCompare.Compare(Config.IniReader.Read(GameList.Current.ParentName, "gamename", ""), "", false) == 0 && (StringCompare.Compare(Config.IniReader.Read(GameList.Current.Name, "gamename", ""), "", false) != 0 || StringCompare.Compare(Config.IniReader.Read(GameList.Current.ParentName, "gamename", ""), "", false) != 0 || GameList.Current.ZincId != 1000 || StringCompare.Compare(Config.IniReader.Read("neogeo", "gamename", ""), "", false) == 0))
                        CommandHub.CommandSender.Send(14, true);
                }
                else
                    CommandHub.CommandSender.Send(14, true);
            }

            // Each call that finds the fade level above -0.5 lowers it by 0.06 and returns without
            // launching anything. From 0.89 that takes 24 returning calls (0.89 - 24 × 0.06 =
            // -0.55). Only the following call gets past this point to build and start the game, so
            // any setup placed above this line runs once per fading call.
            if (LaunchFlags.FadeLevel > -0.5)
            {
                LaunchFlags.FadeLevel -= 0.06;
                return;
            }

            if (InputState2.ShowHelpText || StringCompare.Compare(AppState.Settings.ReadValue("HelpText", ""), "", false) != 0)
            {
                var helpText = "";
                if (InputState2.ShowControlHelp)
                    helpText += Resources.DefaultStrings.ControlsHelpText;
                if (InputState2.ShowMenuHelp)
                {
                    if (StringCompare.Compare(helpText, "", false) != 0)
                        helpText = helpText + StringUtil.NewLine + StringUtil.NewLine;
                    helpText += Resources.DefaultStrings.MenuHelpText;
                }

                if (StringCompare.Compare(AppState.Settings.ReadValue("HelpText", ""), "", false) != 0)
                {
                    if (StringCompare.Compare(helpText, "", false) != 0)
                        helpText = helpText + StringUtil.NewLine + StringUtil.NewLine;
                    helpText += AppState.Settings.ReadValue("HelpText", "");
                }

                if (StringCompare.Compare(helpText, "", false) != 0)
                    DisplayHelpText(helpText, 10);
            }

            AppState.ControlPanelShown = false;
            CommandLineFlags.MatchPending = true;
            if (!CategoryState.RecordMode)
            {
                if (ControlsState.IsMame)
                {
                    try
                    {
                        AppState.Session.WindowHandle = MameGetTitleHandle();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (AppState.CaptureControlPanel)
                {
                    if (!useCurrentGame && AppState.DisplayMode != 700)
                    {
                        try
                        {
                            string gameTitle = GameList.Games[AppState.SelectedIndex].Name;
                            var removeSpritSeperator = false;
                            var addInstruction = true;
                            var processGameEx = false;
                            var tmpstring = "";
                            GameExecutableLaunch(gameTitle, removeSpritSeperator, addInstruction, processGameEx, ref tmpstring, false, false);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    try
                    {
                        // UpperBound gives the last index, so the loop includes it. An exception
                        // part-way through leaves the remaining slots unchanged.
                        var slotCount = StringUtil.UpperBound(ArtworkSlots.Items);
                        AppState.LoopIndex = 0;
                        while (AppState.LoopIndex <= slotCount)
                        {
                            ArtworkSlots.Items[AppState.LoopIndex].Visible = true;
                            ++AppState.LoopIndex;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (!CategoryState.RecordMode)
                {
                    if (AppState.CaptureControlPanel)
                    {
                        // The capture bitmap is a fixed 1280×960. It is filled after the emulator
                        // starts.
                        cpImage = new Bitmap(1280, 960);
                    }

                    try
                    {
                        UpdateMediaDisplay(false, true, false, false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        bool showControlPanel = false;
        if (!CommandLineFlags.ControlPanelActive && !CategoryState.RecordMode && !BoolParser.OverlayActive)
        {
            AudioHelper.Stop(ref NavigationHistory.MenuMusic);
            if (NavigationHistory.SoundCue != 0)
                AudioHelper.FreeSound(NavigationHistory.SoundCue);
            AppState.BackupSelection = PathConstants.BakSelected.notselected;
        }

        DisplayHelpScreen(true, false);
        AppState.EmulationPaused = true;
        HideVP10PlayButton.Enabled = false;
        HideVP10StartButton.Enabled = false;
        AppState.NewGamePlayed = 0;
        // A game tagged OTHERMAME uses the second MAME executable and folder. This choice is made
        // after the lowercase conversion, and is kept by the conversion below.
        if (StringCompare.Compare(GameList.Games[AppState.SelectedIndex].EmulatorTag, "OTHERMAME", false) == 0)
        {
            mameExecutable = CoreInfo.OtherMameExecutable;
            mamePath = CoreInfo.OtherMamePath;
        }

        if ((ControlsState.IsMame && !CommandLineFlags.ControlPanelActive && !BoolParser.OverlayActive) & !CategoryState.RecordMode)
        {
            // The control panel is shown when the game or its parent has a "gamename" entry. It is
            // also shown when neither has one, the ZincId is 1000 and "neogeo" has one. This is
            // the reverse of the test made while fading.
            if (StringCompare.Compare(Config.IniReader.Read(GameList.Current.Name, "gamename", ""), "", false) != 0 || StringCompare.Compare(Config.IniReader.Read(GameList.Current.ParentName, "gamename", ""), "", false) != 0 || (StringCompare.Compare(Config.IniReader.Read(GameList.Current.Name, "gamename", ""), "", false) == 0 && StringCompare.Compare(Config.IniReader.Read(GameList.Current.ParentName, "gamename", ""), "", false) == 0 && GameList.Current.ZincId == 1000 && StringCompare.Compare(Config.IniReader.Read("neogeo", "gamename", ""), "", false) != 0))
            {
                showControlPanel = true;
                if (!CommandLineFlags.ControlPanelActive && !CategoryState.RecordMode && AppState.DisplayMode != 700 && !AppState.CpWizardEnabled)
                {
                    var isCMDWorkingFine = false;

                    // KillMAMEStart runs both before and after the loop, so the loop's display
                    // starts and ends without a leftover start process.
                    KillMAMEStart();
                    var wait = StringUtil.Now();
                    var tick = GetTickCount64();
                    // This is a control-panel display loop that runs before launch. It ends after
                    // more than 8 s, on any command or skip request, or on any exception. Command
                    // 14 is sent again every 8000 ms of tick count. The wall clock and the tick
                    // count are tracked separately.
                    while (!isCMDWorkingFine)
                    {
                        try
                        {
                            AppState.ControlPanelDismissed = false;
                            try
                            {
                                if (!CommandHub.CommandSender.IsTurboBoostOn())
                                    TurboBoost(true);
                            }
                            catch (Exception)
                            {
                            }

                            DecideInstructionStructureToUse(true, false, false);
                            var CMDImage = true;
                            Bitmap textOverlayBitmap = null;
                            CheckProcessCPUImage(CMDImage, ref textOverlayBitmap, 10);
                            if (AppState.ShowWidget)
                            {
                                var widgetLine = "";
                                var widgetLine2 = "";
                                var widgetLine3 = "";
                                var widgetLine4 = "";
                                if (AppState.DisplayMode != 700 && AppState.ScreenHeight > 288)
                                {
                                    widgetLine = Resources.DefaultStrings.PlayText + " " + GameList.Games[AppState.SelectedIndex].Name;
                                    if (AppState.DisplayMode != 7 && AppState.DisplayMode != 60)
                                        widgetLine2 = StringUtil.Left(GameList.Games[AppState.SelectedIndex].Description, 70);
                                    else
                                        widgetLine2 = StringUtil.Left(GameList.Current.Description, 70);
                                    widgetLine3 = StringUtil.Left(GameList.Games[AppState.SelectedIndex].Year + "  " + GameList.Games[AppState.SelectedIndex].Manufacturer, 50);
                                    widgetLine4 = GameList.Games[AppState.SelectedIndex].Notes;
                                    DrawWidgetPanel(widgetLine4, widgetLine, widgetLine2, widgetLine3, false);
                                }
                            }

                            HideCursorandTaskbar(false, false, false);
                            Delay(5);
                            if (StringUtil.DateDiff(DateInterval.Second, wait, StringUtil.Now(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) > 8L)
                            {
                                isCMDWorkingFine = true;
                                break;
                            }

                            if (GetTickCount64() - tick > 8000)
                            {
                                tick = GetTickCount64();
                                CommandHub.CommandSender.Send(14, true);
                            }

                            PlayMetaMergeText();
                            if (InputState2.OverlayEnabled)
                            {
                                HudOverlay.Refresh();
                            }

                            JoystickInput.Poll();
                            DisplayIncludeFiles(false);
                            if (StringCompare.Compare(InputState2.LastCommand, "", false) != 0 || InputState2.SkipRequested)
                            {
                                isCMDWorkingFine = true;
                                InputState2.SkipRequested = false;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            isCMDWorkingFine = true;
                            break;
                        }
                    }

                    KillMAMEStart();
                }
            }
        }

        var value = "";
        CommandLineFlags.AlternateEmulator = GetAlternateCount(AppState.SelectedIndex);
        // 1001 means a MetaMerge executable was given. Its text replaces the default command line
        // below, and the alternate id is reset to 0 so the normal MAME path is used.
        if (CommandLineFlags.AlternateEmulator == 1001)
        {
            value = GetMetaMergeExe(AppState.SelectedIndex);
            CommandLineFlags.AlternateEmulator = 0;
        }

        IniFile2 emulatorMap = null;
        if (CommandLineFlags.AlternateEmulator > 0)
            emulatorMap = new IniFile2(AppState.AppFolder + "\\CONFIG\\mameemumap.ini");
        // 1000 selects the Daphne path. It is kept only if one of the daphne entries 1 to 100 is
        // enabled and its RomName matches this rom name. Otherwise the id stays 0 and the game
        // runs through MAME.
        if (CommandLineFlags.AlternateEmulator == 1000)
        {
            // A RENAME entry in mameemumap.ini overrides the file name. Without one, the rom name
            // is used, plus ".zip" when this emulator id appears in the ";"-separated
            // ZipEmulatorIds list.
            var romFileName = emulatorMap.Read("RENAME", GameList.Games[AppState.SelectedIndex].Name, "").Trim().ToLower();
            if (StringCompare.Compare(romFileName, "", false) == 0)
            {
                romFileName = GameList.Games[AppState.SelectedIndex].Name.Trim().ToLower();
                if (StringUtil.IndexOf(CoreInfo.MameOptions.ZipEmulatorIds, ";" + CommandLineFlags.AlternateEmulator.ToString() + ";") > 0)
                    romFileName += ".zip";
            }

            CommandLineFlags.AlternateEmulator = 0;

            var index = 1;
            do
            {
                if (BoolParser.Parse(ConfigReader.Read("daphne", "Enabled_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "False")) && StringCompare.Compare(ConfigReader.Read("daphne", "RomName_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "").Trim().ToLower(), romFileName, false) == 0)
                {
                    CommandLineFlags.AlternateEmulator = 1000;
                    break;
                }

                ++index;
            } while (index <= 100);
        }

        // Record mode always uses the plain MAME path, and Daphne, Zinc and attract mode are
        // turned off below.
        if (CategoryState.RecordMode)
            CommandLineFlags.AlternateEmulator = 0;
        var mameVersion = BoolParser.ToDouble(AppState.Settings.Read("INTERNAL", "MAMEVersion", "0"));
        var commandLine = CoreInfo.DefaultCommandLine;
        if (StringCompare.Compare(value, "", false) != 0)
            commandLine = value;
        var resolutionCommandLine = CoreInfo.ResolutionCommandLine;
        mameExecutable = StringUtil.ToLower(mameExecutable);
        try
        {
            if (CommandLineFlags.AlternateEmulator == 0 || CommandLineFlags.AlternateEmulator == 1001)
            {
                // The dinput keyboard provider is added only for a MAMEVersion value above 0.18,
                // in BYPASS mode and off Unix.
                if (mameVersion > 0.18)
                {
                    if (BoolParser.Parse(AppState.Settings.ReadValue("BYPASS", "FALSE")) && !BoolParser.IsUnixHost())
                        commandLine += " -keyboardprovider dinput";
                }

                // -lightgun and -mouse are each added only when the command line does not already
                // mention them. The check is not case-sensitive and uses a 1-based IndexOf, so 0
                // means the text was not found.
                if (InputState2.LightgunEnabled & InputState2.MouseInput & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "lightgun") <= 0)
                    commandLine += " -lightgun";
                if (InputState2.LightgunEnabled & InputState2.MouseInput & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "mouse") <= 0)
                    commandLine += " -mouse";
                // Sound mode 1 mutes the front end's volume. Mode 2 lowers the emulator volume to
                // -32 and the Daphne sound to -40. Mode 3 does both.
                switch (CoreInfo.SoundMode)
                {
                    case 0:
                        break;

                    case 1:
                        AppState.Volume = 0;
                        break;

                    case 3:
                        AppState.Volume = 0;
                        commandLine += " -volume -32";
                        resolutionCommandLine = CoreInfo.ResolutionCommandLine + " -sound_volume -40";
                        break;

                    case 2:
                        commandLine += " -volume -32";
                        resolutionCommandLine = CoreInfo.ResolutionCommandLine + " -sound_volume -40";
                        break;
                }
            }
        }
        catch (Exception)
        {
        }

        if (CategoryState.RecordMode)
        {
            CoreInfo.IsDaphne = false;
            EmulatorRegistry.ZincEnabled = false;
            AppState.AttractMode = false;
        }

        PlayMetaMergeText();
        AppState.IsLaunching = false;
        PlayMetaMergeText();
        AppState.CurrentRomName = GameList.Games[AppState.SelectedIndex].Name;
        LaunchFlags.ActiveMode = LaunchFlags.MameMode;
        var batchPrefix = "";
        double refreshRate = 0;
        if (!AppState.AttractMode & CommandLineFlags.AlternateEmulator == 0 & BoolParser.Parse(AppState.Settings.Read("LCDMame", "Enabled", "False")) & StringCompare.Compare(value, "", false) == 0)
        {
            var showMore = BoolParser.Parse(AppState.Settings.Read("LCDMame", "more", "False"));
            var rateCount = StringUtil.UpperBound(GameList.RefreshRates);
            // The loop starts at index 1, so entry 0 of RefreshRates is never compared.
            for (var rateIndex = 1; rateIndex <= rateCount; rateIndex++)
            {
                if (StringCompare.Compare(GameList.RefreshRates[rateIndex].Name, GameList.Games[AppState.SelectedIndex].Name, false) == 0)
                {
                    if (!showMore)
                    {
                        // Without the "more" option, only game rates from 58.9 to 61.1 Hz are
                        // accepted. With it, the range widens to 54.7–65.32 Hz. The first name
                        // match decides either way: a rate out of range ends the search and leaves
                        // refreshRate at 0.
                        if (!(GameList.RefreshRates[rateIndex].Rate >= 58.9 & GameList.RefreshRates[rateIndex].Rate <= 61.1))
                            break;
                        refreshRate = GameList.RefreshRates[rateIndex].Rate;
                        break;
                    }

                    if (!(GameList.RefreshRates[rateIndex].Rate >= 54.7 & GameList.RefreshRates[rateIndex].Rate <= 65.32))
                        break;
                    refreshRate = GameList.RefreshRates[rateIndex].Rate;
                    break;
                }
            }
        }

        // The refresh-rate tuning is skipped when the user's command line already contains
        // -frameskip, -speed or -switchres. Those settings are left untouched.
        if (refreshRate > 0d & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-frameskip") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-speed") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-switchres") <= 0)
        {
            var monitorRate = AppState.RefreshRate;
            var outerValue = 1;
            // Monitor rates above 60 are reduced in steps of 60, counting the multiples in
            // outerValue. Example: 120 Hz gives 60 with outerValue 2, which forces the -speed path
            // below. 144 Hz gives 24 with outerValue 3, which falls outside 59–61, so nothing is
            // changed.
            while (Convert.ToInt32(monitorRate) > 60)
            {
                monitorRate -= 60d;
                ++outerValue;
            }

            // The command line is changed only when the reduced monitor rate rounds to 59, 60 or
            // 61. Every existing sync and throttle switch is stripped first, so the switches added
            // below are the only ones left.
            if (Convert.ToInt32(monitorRate) >= 59 && Convert.ToInt32(monitorRate) <= 61)
            {
                commandLine = BoolParser.ReplaceText(commandLine, " -syncrefresh", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -triplebuffer", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -vsync", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -waitvsync", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -throttle", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -nosyncrefresh", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -notriplebuffer", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -novsync", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -nowaitvsync", "");
                commandLine = BoolParser.ReplaceText(commandLine, " -nothrottle", "");
                if (BoolParser.Parse(AppState.Settings.Read("LCDMame", "usespeed", "False")) || outerValue > 1)
                {
                    var commandLineLeft = commandLine;
                    var string2Right = " -frameskip 0 -throttle -waitvsync -speed ";
                    // The speed is the monitor rate divided by the game rate, rounded to two
                    // places. Example: a 60 Hz monitor and a 57.55 Hz game give 1.04. Any comma
                    // from the current culture is turned into a dot for the emulator.
                    var speed = Math.Round(Convert.ToDouble(monitorRate / refreshRate), 2);

                    commandLine = commandLineLeft + string2Right + StringUtil.Replace(speed.ToString(), ",", ".");
                    if (!commandLine.ToLower().Contains("-video "))
                        commandLine += " -video d3d";
                }
                else
                {
                    commandLine += " -frameskip 0 -syncrefresh -nothrottle -nowaitvsync";
                    commandLine = BoolParser.ReplaceText(commandLine, " -video bgfx", "");
                    if (!commandLine.ToLower().Contains("-video "))
                        commandLine += " -video d3d";
                }
            }
        }

        // While flag 4096 is set, every -video choice of ddraw, d3d or direct3d is removed. This
        // includes spellings with and without a leading space and with a double space. Then -video
        // ddraw is appended as the only video option.
        if (InputState.IsFlagSet(4096) != 0)
        {
            commandLine = BoolParser.ReplaceText(commandLine, " -video ddraw", "");
            commandLine = BoolParser.ReplaceText(commandLine, " -video d3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, " -video direct3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video ddraw", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video d3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video direct3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, " -video  ddraw", "");
            commandLine = BoolParser.ReplaceText(commandLine, " -video  d3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, " -video  direct3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video  ddraw", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video  d3d", "");
            commandLine = BoolParser.ReplaceText(commandLine, "-video  direct3d", "");
            if (StringCompare.Compare(commandLine, "", false) != 0)
                commandLine += " ";
            commandLine += "-video ddraw";
        }

        // Bezel artwork switches are added for vertical games. Horizontal games also get them when
        // wide bezels are enabled, the bezel version is not 1, and the display is wider than
        // 1.55:1, so 16:9 (1.78) qualifies and 4:3 (1.33) does not. Portrait mode, alternate
        // emulators and Daphne are left out.
        if (BackgroundImages.BezelEnabled && !CategoryState.RecordMode && !(AppState.PortraitMode | AppState.PortraitMode2) && CommandLineFlags.AlternateEmulator == 0 && (StringCompare.Compare(StringUtil.ToUpper(GameList.Games[AppState.SelectedIndex].Orientation), "V", false) == 0 | StringCompare.Compare(StringUtil.ToUpper(GameList.Games[AppState.SelectedIndex].Orientation), "H", false) == 0 & BackgroundImages.WideBezelEnabled & AppState.Settings.Read("INTERNAL", "BezelVersion", 1) != 1 & AppState.DisplayWidth / (double)AppState.DisplayHeight > 1.55) & !CoreInfo.IsDaphne)
        {
            if (AppState.Settings.Read("INTERNAL", "BezelVersion", 1) == 1)
            {
                // Each bezel version gets its own switch set: 1, 3, 30, and a fallback for any
                // other version. They are added only when the command line has no -art, -noart or
                // (except for version 1) -bezel of its own.
                if (StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-art") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-noart") <= 0)
                    commandLine += " -artwork -artwork_directory artworkgameex";
            }
            else if (AppState.Settings.Read("INTERNAL", "BezelVersion", 1) == 3)
            {
                if (StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-art") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-noart") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-bezel") <= 0)
                    commandLine += " -bezel -artpath artworkgameex";
            }
            else if (AppState.Settings.Read("INTERNAL", "BezelVersion", 1) == 30)
            {
                if (StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-art") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-noart") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-bezel") <= 0)
                    commandLine += " -artpath artworkgameex";
            }
            else if (StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-art") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-noart") <= 0 & StringUtil.IndexOf(StringUtil.ToLower(commandLine), "-bezel") <= 0)
                commandLine += " -bezel -artwork_directory artworkgameex";
        }

        // Portrait displays rotate the game left or right to match RotateLeft. This happens unless
        // AutoRotateMAME is false.
        if ((AppState.PortraitMode | AppState.PortraitMode2) && BoolParser.Parse(AppState.Settings.ReadValue("AutoRotateMAME", "True")))
        {
            if (!AppState.RotateLeft)
                commandLine += " -ror";
            else
                commandLine += " -rol";
        }

        var bezelPrepared = false;
        if (BackgroundImages.BezelEnabled && !CategoryState.RecordMode && !(AppState.PortraitMode | AppState.PortraitMode2) && CommandLineFlags.AlternateEmulator == 0 && StringCompare.Compare(StringUtil.ToUpper(GameList.Games[AppState.SelectedIndex].Orientation), "V", false) == 0)
            bezelPrepared = PrepareBezelArtwork(GameList.Games[AppState.SelectedIndex], false);
        if (BackgroundImages.WideBezelEnabled && !CategoryState.RecordMode && !(AppState.PortraitMode | AppState.PortraitMode2) && CommandLineFlags.AlternateEmulator == 0 && StringCompare.Compare(StringUtil.ToUpper(GameList.Games[AppState.SelectedIndex].Orientation), "H", false) == 0 & AppState.Settings.Read("INTERNAL", "BezelVersion", 1) != 1 & AppState.DisplayWidth / (double)AppState.DisplayHeight > 1.55)
            bezelPrepared = PrepareBezelArtwork(GameList.Games[AppState.SelectedIndex], false);
        // The aspect switches are added only if the bezel artwork was actually prepared and the
        // bezel version is not 1.
        if (bezelPrepared && AppState.Settings.Read("INTERNAL", "BezelVersion", 1) != 1)
            commandLine += " -keepaspect -aspect auto";
        var driveLetter = "";
        // The batch file is rebuilt on every launch, and File.Create truncates the previous one.
        // The path separator is swapped for the host. The first lines are a blank line, @ECHO OFF
        // and, in Unicode mode, code page 65001, so that non-ASCII paths survive.
        var textWriter = new StreamWriter(File.Create(StringUtil.Replace(AppState.AppFolder + "\\DATA\\runitgame.bat", "\\", FileHelper.PathSeparator)), batchEncoding);
        textWriter.WriteLine("");
        textWriter.WriteLine("@ECHO OFF");
        // chcp 65001 must come before any line that contains a path.
        if (BoolParser.UseUnicode)
            textWriter.WriteLine("chcp 65001");
        textWriter.WriteLine(GetBatchPrefix(batchPrefix, batchPrefix, false));
        var launchParams = "";
        var romFolder = "";
        var isModel2 = false;
        var isModel3 = false;
        var isAae = false;
        var aaeGameName = "";
        var isExternalEmulator = false;
        var batchPath = "";
        try
        {
        romFolder = CoreInfo.RomPath;
        lastActivity = StringUtil.Now();
        var recordId = DatabaseQuery.RecordPlay(0, GameList.Games[AppState.SelectedIndex].Name);
        AppState.Session.RecordId = recordId.ToString();
        DatabaseQuery.LoadGameDetails(0, GameList.Games[AppState.SelectedIndex].Name, true, true);
        if (EmulatorRegistry.Model2Enabled)
        {
            var model2Name = StringUtil.ToLower(GameList.Games[AppState.SelectedIndex].Name);
            switch (model2Name)
            {
                case "daytona":
                case "dayton93":
                case "daytonas":
                case "daytonat":
                case "daytonagtx":
                case "daytonam":
                case "desert":
                case "vcop":
                case "doaa":
                case "dynamcop":
                case "dyndeka2":
                case "manxtt":
                case "motoraid":
                case "pltkidsa":
                case "srallyc":
                case "srallycb":
                case "srallyp":
                case "skytargt":
                case "vcop2":
                case "vf2o":
                case "vf2a":
                case "vf2b":
                case "vf2":
                case "zeroguna":
                case "doa":
                case "dynabb":
                case "dynmcopb":
                case "dyndek2b":
                case "fvipers":
                case "gunblade":
                case "indy500d":
                case "indy500":
                case "lastbrnx":
                case "lastbrnj":
                case "pltkids":
                case "rchase2":
                case "schamp":
                case "sfight":
                case "sgt24h":
                case "vstrikro":
                case "vstriker":
                case "vonj":
                case "von":
                case "zerogunj":
                case "zerogun":
                case "bel":
                case "dynmcopc":
                case "hotd":
                case "overrev":
                case "skisuprg":
                case "stcc":
                case "stcce":
                case "segawski":
                case "topskatr":
                case "topskatu":
                case "waverunr":
                case "lastbexp":
                case "lastbrxa":
                case "waverunn":
                case "daynmax":
                case "daytnsat":
                case "daytntus":
                case "doab":
                case "pltkidsb":
                case "vstrikra":
                case "vonusa":
                    isModel2 = true;
                    isExternalEmulator = true;
                    break;
            }
        }

        // AAE is considered only for games whose Number is 0 or less. Its map is read in full and
        // closed before the lines are searched.
        if (EmulatorRegistry.AaeEnabled && GameList.Games[AppState.SelectedIndex].Number <= 0)
        {
            StreamReader mapReader = FileHelper.OpenText(AppState.AppFolder + "\\DATA\\aae.map");
            string[] mapLines = StringUtil.Split(mapReader.ReadToEnd(), StringUtil.NewLine);
            mapReader.Close();
            string aaeTitle = GameList.Games[AppState.SelectedIndex].Description;
            if (StringCompare.Compare(aaeTitle, Resources.DefaultStrings.UnknownTitle, false) == 0 | StringCompare.Compare(aaeTitle, Resources.DefaultStrings.UnknownTitleAlt, false) == 0)
            {
                aaeTitle = GameList.Current.Description;
            }

            aaeTitle = StringUtil.Trim(StringUtil.ToLower(aaeTitle));
            // IndexOf is 1-based here, and a result greater than 1 means the bracket is not the
            // first character. Mid then keeps the text before it. Example: "pac-man (rev 1)" has
            // "(" at 9, so Mid(1, 8) gives "pac-man", with the space trimmed. The same is done for
            // "[".
            if (StringUtil.IndexOf(aaeTitle, "(") > 1)
            {
                aaeTitle = StringUtil.Trim(StringUtil.Mid(aaeTitle, 1, StringUtil.IndexOf(aaeTitle, "(") - 1));
            }

            if (StringUtil.IndexOf(aaeTitle, "[") > 1)
            {
                aaeTitle = StringUtil.Trim(StringUtil.Mid(aaeTitle, 1, StringUtil.IndexOf(aaeTitle, "[") - 1));
            }

            // Each aae.map line has the form "name|title". The title in part 1 is compared with
            // the cleaned game title. On a match, part 0 becomes the AAE game name. Lines without
            // "|" are skipped.
            foreach (var mapLine in mapLines)
            {
                if (StringUtil.IndexOf(mapLine, "|") > 0)
                {
                    string[] mapParts = StringUtil.Split(mapLine, "|");
                    if (StringCompare.Compare(StringUtil.Trim(StringUtil.ToLower(mapParts[1])), aaeTitle, false) == 0)
                    {
                        isAae = true;
                        isExternalEmulator = true;
                        aaeGameName = StringUtil.Trim(StringUtil.ToLower(mapParts[0]));
                        break;
                    }
                }
            }
        }

        if (EmulatorRegistry.Model3Enabled)
        {
            var model3Name = StringUtil.ToLower(GameList.Games[AppState.SelectedIndex].Name);
            switch (model3Name)
            {
                case "bass":
                case "daytona2":
                case "dayto2pe":
                case "dirtdvls":
                case "dirtdvlsa":
                case "eca":
                case "ecax":
                case "fvipers2":
                case "getbass":
                case "harley":
                case "harleyb":
                case "lamachin":
                case "lemans24":
                case "lostwsga":
                case "magtruck":
                case "oceanhun":
                case "scud":
                case "scuda":
                case "scudj":
                case "scudp":
                case "scudp1":
                case "skichamp":
                case "spikeofe":
                case "spikeout":
                case "srally2":
                case "srally2x":
                case "swtrilgy":
                case "swtrilgya":
                case "vf3":
                case "vf3a":
                case "vf3tb":
                case "von2":
                case "von254g":
                case "vs2":
                case "vs215":
                case "vs215o":
                case "vs298":
                case "vs29815":
                case "vs299":
                case "vs299a":
                case "vs299b":
                case "vs2v991":
                    isModel3 = true;
                    isExternalEmulator = true;
                    break;
            }
        }

        if (isAae)
        {
            textWriter.WriteLine(StringUtil.Left(EmulatorRegistry.AaePath, 2));
            driveLetter = StringUtil.Left(EmulatorRegistry.AaePath, 2);
            textWriter.WriteLine("CD \"" + EmulatorRegistry.AaePath + "\"");
            textWriter.WriteLine(GetMAMEStart(EmulatorRegistry.AaeExecutable + " " + aaeGameName, GameList.Games[AppState.SelectedIndex].Name, false));
            launchParams = "cmd.exe /c " + driveLetter + " " + EmulatorRegistry.AaeExecutable + " " + aaeGameName;
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }
        else if (isModel3)
        {
            textWriter.WriteLine(StringUtil.Left(EmulatorRegistry.Model3Path, 2));
            driveLetter = StringUtil.Left(EmulatorRegistry.Model3Path, 2);
            textWriter.WriteLine("CD \"" + EmulatorRegistry.Model3Path + "\"");
            textWriter.WriteLine(GetMAMEStart(EmulatorRegistry.Model3Executable + " " + GameList.Games[AppState.SelectedIndex].Name + ".zip " + EmulatorRegistry.Model3CommandLine, GameList.Games[AppState.SelectedIndex].Name, false));
            var romFolders = StringUtil.Split(CoreInfo.RomPath, ";");
            var folderCount = StringUtil.UpperBound(romFolders);
            AppState.LoopIndex = 0;
            while (AppState.LoopIndex <= folderCount)
            {
                // The Model 3 zip is copied from the first ROM folder that has it, overwriting any
                // existing copy. This happens only while it is missing from the emulator folder.
                // After the first copy the loop stops.
                bool missingLocally = !FileHelper.Exists(EmulatorRegistry.Model3Path + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip");
                var sourceZip = romFolders[AppState.LoopIndex] + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip";
                if (missingLocally & FileUtil.FileExists(ref sourceZip))
                {
                    File.Copy(romFolders[AppState.LoopIndex] + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip", EmulatorRegistry.Model3Path + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip", true);
                    break;
                }

                ++AppState.LoopIndex;
            }

            launchParams = "cmd.exe /c " + driveLetter + " " + EmulatorRegistry.Model3Executable + " " + GameList.Games[AppState.SelectedIndex].Name + ".zip " + EmulatorRegistry.Model3CommandLine;
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }
        else if (isModel2)
        {
            textWriter.WriteLine(StringUtil.Left(EmulatorRegistry.Model2Path, 2));
            driveLetter = StringUtil.Left(EmulatorRegistry.Model2Path, 2);
            var model2Ini = new IniFile(EmulatorRegistry.Model2Path + "\\emulator.ini");
            // Model 2's emulator.ini gets one DirN key per ROM folder, numbered from 1. It is also
            // set to full screen with automatic full mode.
            if (StringUtil.IndexOf(CoreInfo.RomPath, ";") > 0)
            {
                var romDirs = StringUtil.Split(CoreInfo.RomPath, ";");
                var dirCount = StringUtil.UpperBound(romDirs);
                AppState.LoopIndex = 0;
                while (AppState.LoopIndex <= dirCount)
                {
                    model2Ini.Write("RomDirs", "Dir" + StringUtil.Trim(ObjectText.ToText(AppState.LoopIndex + 1)), StringUtil.Trim(romDirs[AppState.LoopIndex]));
                    ++AppState.LoopIndex;
                }
            }
            else
            {
                model2Ini.Write("RomDirs", "Dir1", StringUtil.Trim(CoreInfo.RomPath));
            }

            model2Ini.Write("Renderer", "FullMode", "1");
            model2Ini.Write("Renderer", "AutoFull", "1");
            textWriter.WriteLine("CD \"" + EmulatorRegistry.Model2Path + "\"");
            textWriter.WriteLine(GetMAMEStart(EmulatorRegistry.Model2Executable + " " + GameList.Games[AppState.SelectedIndex].Name, GameList.Games[AppState.SelectedIndex].Name, false));
            launchParams = "cmd.exe /c " + driveLetter + " " + EmulatorRegistry.Model2Path + "\\" + EmulatorRegistry.Model2Executable + " " + GameList.Games[AppState.SelectedIndex].Name;
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }
        else if (EmulatorRegistry.ZincEnabled && GameList.Games[AppState.SelectedIndex].ZincId > 0 && GameList.Games[AppState.SelectedIndex].ZincId < 1000)
        {
            // A path matching "?[:]*" starts with a drive letter. Writing "X:" as a line of its
            // own switches the drive, and CD then enters the folder. Paths without a drive letter
            // get only the CD.
            if (StringUtil.IsLike(EmulatorRegistry.ZincPath, "?[:]*"))
            {
                textWriter.WriteLine(StringUtil.Left(EmulatorRegistry.ZincPath, 2));
                driveLetter = StringUtil.Left(EmulatorRegistry.ZincPath, 2);
            }

            string lookup;
            // With several ROM folders, the first folder holding the rom as a zip or as a
            // subfolder is used. If none has it, romFolder keeps the full ";" list.
            if (StringUtil.IndexOf(romFolder, ";") > 0)
            {
                var folderCount = StringUtil.UpperBound(AppState.RomFolders);
                for (var folderIndex = 0; folderIndex <= folderCount; folderIndex++)
                {
                    if (!FileHelper.Exists(AppState.RomFolders[folderIndex] + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip"))
                    {
                        lookup = AppState.RomFolders[folderIndex] + "\\" + GameList.Games[AppState.SelectedIndex].Name;
                        if (!FileUtil.FolderExists(ref lookup))
                            continue;
                    }

                    romFolder = StringUtil.Trim(AppState.RomFolders[folderIndex]);
                    break;
                }
            }

            var renameCount = StringUtil.UpperBound(EmulatorRegistry.ZincRenames);
            for (var i = 0; i <= renameCount; i++)
            {
                // A Zinc rename whose output is non-empty and differs from the rom name makes the
                // zip get copied into ApplicationData\ZincRoms. That folder then becomes the ROM
                // folder, and the folder is created first if it is missing.
                if (StringCompare.Compare(StringUtil.ToLower(EmulatorRegistry.ZincRenames[i].Input), StringUtil.ToLower(GameList.Games[AppState.SelectedIndex].Name), false) == 0 && StringCompare.Compare(StringUtil.ToLower(EmulatorRegistry.ZincRenames[i].Output), "", false) != 0 & StringCompare.Compare(StringUtil.ToLower(EmulatorRegistry.ZincRenames[i].Output), StringUtil.ToLower(GameList.Games[AppState.SelectedIndex].Name), false) != 0)
                {
                    lookup = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZincRoms";
                    if (!FileUtil.FolderExists(ref lookup))
                        StringUtil.CreateFolder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZincRoms");
                    if (FileHelper.Exists(romFolder + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip"))
                    {
                        File.Copy(romFolder + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZincRoms\\" + GameList.Games[AppState.SelectedIndex].Name + ".zip", true);
                        romFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ZincRoms";
                    }
                }
            }

            isExternalEmulator = true;
            textWriter.WriteLine("CD \"" + EmulatorRegistry.ZincPath + "\"");
            textWriter.WriteLine(GetMAMEStart(EmulatorRegistry.ZincExecutable + " " + ObjectText.ToText(GameList.Games[AppState.SelectedIndex].ZincId) + " --roms-directory=\"" + romFolder + "\" " + EmulatorRegistry.ZincCommandLine, GameList.Games[AppState.SelectedIndex].Name, false));
            launchParams = string.Concat(new string[]
            {
                "cmd.exe /c ",
                driveLetter,
                " ",
                EmulatorRegistry.ZincPath,
                "\\",
                EmulatorRegistry.ZincExecutable,
                " ",
                ObjectText.ToText(GameList.Games[AppState.SelectedIndex].ZincId),
                " --roms-directory=",
                romFolder,
                " ",
                EmulatorRegistry.ZincCommandLine
            });
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }
        else if (!CoreInfo.IsDaphne)
        {
            if (StringUtil.IsLike(mamePath, "?[:]*"))
            {
                textWriter.WriteLine(StringUtil.Left(mamePath, 2));
                driveLetter = StringUtil.Left(mamePath, 2);
            }

            textWriter.WriteLine("CD \"" + mamePath + "\"");
            // For sleep.exe or demo.exe, demo.exe is written in place of the executable.
            // extraArguments are not appended in that case.
            if (StringCompare.Compare(StringUtil.ToLower(mameExecutable), "sleep.exe", false) == 0 || StringCompare.Compare(StringUtil.ToLower(mameExecutable), "demo.exe", false) == 0)
            {
                textWriter.WriteLine(GetMAMEStart("demo.exe " + GameList.Games[AppState.SelectedIndex].Name + " -rompath \"" + CoreInfo.RomPath + "\" " + commandLine, GameList.Games[AppState.SelectedIndex].Name, false));
            }
            else
            {
                commandLine += extraArguments;
                if (BoolParser.IsWine())
                {
                    // Under Wine a rompath starting "z:\" is turned into a Unix path. The "z:\"
                    // prefix becomes "/" and every backslash becomes "/". This changes
                    // CoreInfo.RomPath itself, not a local copy.
                    if (StringUtil.IndexOf(StringUtil.ToLower(CoreInfo.RomPath), "z:\\") == 1)
                        CoreInfo.RomPath = StringUtil.Replace(StringUtil.Replace(CoreInfo.RomPath, "z:\\", "/"), "\\", "/");
                    fullCommandLine = GetMAMEStart(mameExecutable + " " + GameList.Games[AppState.SelectedIndex].Name + " -rompath \"" + CoreInfo.RomPath + "\" " + commandLine, GameList.Games[AppState.SelectedIndex].Name, false);
                    textWriter.WriteLine(fullCommandLine);
                }
                else
                {
                    fullCommandLine = GetMAMEStart(mameExecutable + " " + GameList.Games[AppState.SelectedIndex].Name + " -rompath \"" + CoreInfo.RomPath + "\" " + commandLine, GameList.Games[AppState.SelectedIndex].Name, false);
                    textWriter.WriteLine(fullCommandLine);
                }
            }

            // launchParams is only written to the error log. The batch file is what actually runs,
            // and these strings leave out the quotes the batch lines use.
            launchParams = "cmd.exe /c " + driveLetter + " " + mamePath + "\\" + mameExecutable + " " + GameList.Games[AppState.SelectedIndex].Name + " -rompath " + CoreInfo.RomPath + " " + commandLine;
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }
        else
        {
            if (StringUtil.IsLike(CoreInfo.DaphnePath, "?[:]*"))
            {
                textWriter.WriteLine(StringUtil.Left(CoreInfo.DaphnePath, 2));
                driveLetter = StringUtil.Left(CoreInfo.DaphnePath, 2);
            }

            textWriter.WriteLine("CD \"" + CoreInfo.DaphnePath + "\"");
            textWriter.WriteLine(GetMAMEStart(CoreInfo.DaphneExecutable + " " + GameList.Games[AppState.SelectedIndex].Name + " " + resolutionCommandLine, GameList.Games[AppState.SelectedIndex].Name, false));
            launchParams = "cmd.exe /c " + driveLetter + " " + CoreInfo.DaphnePath + "\\" + CoreInfo.DaphneExecutable + " " + GameList.Games[AppState.SelectedIndex].Name + " " + resolutionCommandLine;
            batchPath = "\"" + AppState.AppFolder + "\\DATA\\runitgame.bat\"";
        }

        if (StringCompare.Compare(MAMEEnd(), "", false) != 0)
            textWriter.WriteLine(MAMEEnd());
        textWriter.Flush();
        }
        finally
        {
            textWriter.Close();
        }
        FileHelper.WriteErrorLog("Running: " + launchParams);
        HideVP10PlayButton.Enabled = false;
        HideVP10StartButton.Enabled = false;
        AppState.NewGamePlayed = 0;
        PlayMetaMergeText();
        AppState.InstructionsVisible = false;
        Instruction_Timer.Enabled = false;
        PlayMetaMergeText();
        PrepareLaunch(GameList.Games[AppState.SelectedIndex].Name);
        try
        {
            CommandHub.CommandSender.Stop();
        }
        catch (Exception)
        {
        }

        BezelFlags.Extracting = false;
        BezelFlags.Compressing = false;
        SetDLLAction(true, "");
        Delay(150);
        try
        {
            Kill_VPX_Processes(false);
        }
        catch (Exception)
        {
        }

        if (showControlPanel && AppState.CpWizardEnabled)
        {
            var cpWizardCommand = "\"" + AppState.CpWizardPath + "\" -emu mame -game " + GameList.Games[AppState.SelectedIndex].Name + " -timeout 9000";
            PlayMetaMergeText();
            FileHelper.WriteErrorLog("Launching CPWizard: " + cpWizardCommand);
            BoolParser.Shell(cpWizardCommand, 1, true);
        }

        // A non-zero alternate id hands the launch to another emulator instead of the batch file.
        // The game entry is temporarily rewritten with the mapped file name, an extension-free
        // name and an empty tag. Both the entry and the active emulator id are put back
        // afterwards, even when the launch throws.
        if (CommandLineFlags.AlternateEmulator != 0)
        {
            GameList.GameEntry savedGame = GameList.Games[AppState.SelectedIndex];
            var savedEmulatorId = EmulatorRegistry.ActiveEmulatorId;
            var pos1 = emulatorMap.Read("RENAME", GameList.Games[AppState.SelectedIndex].Name, "").Trim().ToLower();
            if (StringCompare.Compare(pos1, "", false) == 0)
            {
                pos1 = GameList.Games[AppState.SelectedIndex].Name.Trim().ToLower();
                if (StringUtil.IndexOf(CoreInfo.MameOptions.ZipEmulatorIds, ";" + CommandLineFlags.AlternateEmulator.ToString() + ";") > 0)
                    pos1 += ".zip";
            }

            GameList.Games[AppState.SelectedIndex].FileName = pos1;
            GameList.Games[AppState.SelectedIndex].EmulatorTag = "";
            var value2 = pos1;
            // LastIndexOf is 1-based, so Mid keeps everything before the final dot. Example:
            // "game.zip" becomes "game".
            if (StringUtil.IndexOf(pos1, ".") > 0)
                value2 = StringUtil.Mid(pos1, 1, StringUtil.LastIndexOf(pos1, ".") - 1);
            GameList.Games[AppState.SelectedIndex].Name = value2;
            if (CommandLineFlags.AlternateEmulator != 1000)
            {
                EmulatorRegistry.ActiveEmulatorId = CommandLineFlags.AlternateEmulator;
                try
                {
                    LaunchGame(false);
                }
                catch (Exception)
                {
                    // On failure the id is set to -1, which is non-zero. The exit handling below
                    // then takes the path that does not call CloseGame.
                    CommandLineFlags.AlternateEmulator = -1;
                    AppState.IsLaunching = false;
                }
            }
            else
            {
                // For Daphne, the first enabled entry whose RomName matches is copied into the
                // game entry. Its index is stored in FileName, and LaunchDaphneGame reads the
                // entry from there.
                var index = 1;
                do
                {
                    if (BoolParser.Parse(ConfigReader.Read("daphne", "Enabled_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "False")) && StringCompare.Compare(ConfigReader.Read("daphne", "RomName_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "").Trim().ToLower(), pos1, false) == 0)
                    {
                        GameList.Games[AppState.SelectedIndex].Name = ConfigReader.Read("daphne", "RomName_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "");
                        GameList.Games[AppState.SelectedIndex].Description = ConfigReader.Read("daphne", "GameName_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "");
                        GameList.Games[AppState.SelectedIndex].Notes = ConfigReader.Read("daphne", "GameOptions_" + StringUtil.Replace(ObjectText.ToText(index), " ", ""), "");
                        GameList.Games[AppState.SelectedIndex].FileName = StringUtil.Replace(ObjectText.ToText(index), " ", "");
                        break;
                    }

                    ++index;
                } while (index <= 100);

                try
                {
                    LaunchDaphneGame();
                }
                catch (Exception)
                {
                    CommandLineFlags.AlternateEmulator = -1;
                    AppState.IsLaunching = false;
                }
            }

            GameList.Games[AppState.SelectedIndex] = savedGame;
            EmulatorRegistry.ActiveEmulatorId = savedEmulatorId;
        }
        else
        {
            AppState.GameStartTime = StringUtil.Now();
            int processId;
            // The batch runs through cmd.exe. Wine uses window style 0 and other hosts use 6. The
            // returned id belongs to cmd.exe, not to the emulator.
            if (BoolParser.IsWine())
                processId = BoolParser.Shell("cmd.exe /c " + batchPath, 0, false);
            else
                processId = BoolParser.Shell("cmd.exe /c " + batchPath, 6, false);
            // On a Unix host the method polls every 150 ms until the cmd process ends. None of the
            // input, timeout or window handling below is used there.
            if (BoolParser.IsUnixHost())
            {
                Delay(1000);
                try
                {
                    var processById = Process.GetProcessById(processId);
                    try
                    {
                        while (!processById.HasExited)
                        {
                            Delay(150);
                            PlayMetaMergeText();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                var processName = Process.GetProcessById(processId).ProcessName;
                try
                {
                    // The front end drops to idle priority without boost while the game runs, so
                    // the emulator gets the CPU. Every exit path after this point puts back the
                    // values saved at the start.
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

                Delay(200);
                // LaunchCounter counts the first launches and jumps to 500 on the fifth. Because
                // of the < 300 test it is never changed after that.
                if (AppState.LaunchCounter < 300)
                {
                    ++AppState.LaunchCounter;
                    if (AppState.LaunchCounter == 5)
                        AppState.LaunchCounter = 500;
                }

                PlayMetaMergeText();
                // Every stage below first checks that the process is still running. If the
                // emulator exits early, all of the monitoring is skipped and the method goes
                // straight to stats and cleanup.
                if (ProcessRunning(processId))
                {
                    PlayMetaMergeText();
                    // SendMsgToMAME is used only in record or BYPASS mode, only for MAME itself
                    // (not the external emulators) and only off Unix. The 400 ms pause comes
                    // first.
                    if (CategoryState.RecordMode || BoolParser.Parse(AppState.Settings.ReadValue("BYPASS", "FALSE")))
                    {
                        if (!isExternalEmulator && !BoolParser.IsUnixHost())
                        {
                            Delay(400);
                            SendMsgToMAME(mameExecutable, processId, GameList.Games[AppState.SelectedIndex].Name, false);
                        }
                    }

                    if (ProcessRunning(processId))
                    {
                        PlayMetaMergeText();
                        Delay(20);
                        PlayMetaMergeText();
                        if (ProcessRunning(processId))
                        {
                            if (!BoolParser.IsUnixHost())
                            {
                                // ENTER is sent only when window hooks are allowed, outside record
                                // and BYPASS modes, and only for executable names containing "32"
                                // or "ui". It is sent at two points, 20 ms apart, after checking
                                // that the process is still running.
                                if (!AppState.NoWindowHooks & !CategoryState.RecordMode & !BoolParser.Parse(AppState.Settings.ReadValue("BYPASS", "FALSE")) & (StringUtil.IsLike(StringUtil.ToLower(mameExecutable), "*32*") || StringUtil.IsLike(StringUtil.ToLower(mameExecutable), "*ui*")))
                                    SendKeys.SendWait("{ENTER}");
                            }

                            Delay(20);
                            PlayMetaMergeText();
                            if (ProcessRunning(processId))
                            {
                                Delay(20);
                                PlayMetaMergeText();
                                PlayMetaMergeText();
                                if (ProcessRunning(processId))
                                {
                                    if (!BoolParser.IsUnixHost())
                                    {
                                        if (!AppState.NoWindowHooks & !CategoryState.RecordMode & !BoolParser.Parse(AppState.Settings.ReadValue("BYPASS", "FALSE")) & (StringUtil.IsLike(StringUtil.ToLower(mameExecutable), "*32*") || StringUtil.IsLike(StringUtil.ToLower(mameExecutable), "*ui*")))
                                            SendKeys.SendWait("{ENTER}");
                                    }

                                    Delay(20);
                                    PlayMetaMergeText();
                                    if (ProcessRunning(processId))
                                    {
                                        Delay(20);
                                        PlayMetaMergeText();
                                        Delay(20);
                                        PlayMetaMergeText();
                                        var processExited = false;
                                        if (CategoryState.RecordMode)
                                        {
                                            // In record mode the method waits 12 s and then starts
                                            // the game's mp4 from the video folder. The input loop
                                            // is not entered.
                                            Delay(12000);
                                            MediaPlayer.Play(BackgroundImages.VideoFolder + "\\" + GameList.Games[AppState.SelectedIndex].Name + ".mp4", true);
                                        }
                                        else
                                        {
                                            KillMAMEStart();
                                            if (!CommandLineFlags.ControlPanelActive & !BoolParser.IsUnixHost() && !BoolParser.OverlayActive)
                                            {
                                                try
                                                {
                                                    // If the title handle cannot be read,
                                                    // showControlPanel is turned off, which skips the
                                                    // capture that follows.
                                                    if (showControlPanel)
                                                        MameGetTitleHandle();
                                                }
                                                catch (Exception)
                                                {
                                                    showControlPanel = false;
                                                }

                                                // The control-panel capture is tried twice, with 111
                                                // ms between the tries. On success cp.png becomes
                                                // the image of every artwork slot. A second failure
                                                // leaves the slots unchanged.
                                                if (AppState.CaptureControlPanel & showControlPanel)
                                                {
                                                    try
                                                    {
                                                        CheckProcessCPUImage(true, ref cpImage, 0);
                                                        // The capture is saved as cp.png in DATA, and every
                                                        // artwork slot is pointed at that file, so a later
                                                        // capture replaces what all slots show.
                                                        cpImage.Save(AppState.AppFolder + "\\DATA\\cp.png", ImageFormat.Png);
                                                        var slotCount = StringUtil.UpperBound(ArtworkSlots.Items);
                                                        AppState.LoopIndex = 0;
                                                        while (AppState.LoopIndex <= slotCount)
                                                        {
                                                            ArtworkSlots.Items[AppState.LoopIndex].ImagePath = AppState.AppFolder + "\\DATA\\cp.png";
                                                            ++AppState.LoopIndex;
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        Delay(111);
                                                        try
                                                        {
                                                            CheckProcessCPUImage(true, ref cpImage, 0);
                                                            cpImage.Save(AppState.AppFolder + "\\DATA\\cp.png", ImageFormat.Png);
                                                            var slotCount = StringUtil.UpperBound(ArtworkSlots.Items);
                                                            AppState.LoopIndex = 0;
                                                            while (AppState.LoopIndex <= slotCount)
                                                            {
                                                                ArtworkSlots.Items[AppState.LoopIndex].ImagePath = AppState.AppFolder + "\\DATA\\cp.png";
                                                                ++AppState.LoopIndex;
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    }
                                                }
                                            }

                                            var helpTimerIndex = 0;
                                            if (isAae & !AppState.NoWindowHooks)
                                                HookAaeWindow();
                                            var timedOut = false;
                                            do
                                            {
                                                // A pending artwork-slot command is moved into
                                                // LastCommand and cleared. A "BACK" command then
                                                // ends the loop at its while test.
                                                if (StringCompare.Compare(ArtworkSlots.PendingCommand, "", false) != 0)
                                                {
                                                    InputState2.LastCommand = ArtworkSlots.PendingCommand;
                                                    ArtworkSlots.PendingCommand = "";
                                                }

                                                // helpTimerIndex cycles 0, 1, 2, 0, so the
                                                // time-limit checks below run on every third pass
                                                // only. A pass waits about 200 ms, so the checks run
                                                // roughly every 0.6 s.
                                                if (helpTimerIndex < 2)
                                                    ++helpTimerIndex;
                                                else
                                                    helpTimerIndex = 0;
                                                // If the front end is no longer in game mode, the
                                                // method restores the process priority and returns
                                                // at once. This skips the stats, the plugin exit
                                                // notice and CloseGame below. Any cleanup that must
                                                // always happen has to be added before this return
                                                // as well.
                                                if (!AppState.IsGameModeActive() && !CommandLineFlags.ControlPanelActive && !BoolParser.OverlayActive)
                                                {
                                                    AppState.ExitedToMenu = true;
                                                    try
                                                    {
                                                        Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }

                                                    try
                                                    {
                                                        Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }

                                                    return;
                                                }

                                                CheckMAMEOpenProcessForActivity();
                                                if (helpTimerIndex == 0)
                                                {
                                                    // The play limit counts whole minutes from
                                                    // GameStartTime. A limit of 0 turns it off. The
                                                    // limit is only checked when helpTimerIndex is 0.
                                                    if (AppState.MaxPlayMinutes > 0 && StringUtil.DateDiff(DateInterval.Minute, AppState.GameStartTime, StringUtil.Now(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= AppState.MaxPlayMinutes)
                                                    {
                                                        timedOut = true;
                                                        break;
                                                    }

                                                    // The idle limit is measured from lastActivity. That
                                                    // value is refreshed whenever MAMEProcessRunning
                                                    // reports true, here and in the 200 ms wait below. A
                                                    // limit of 0 turns it off.
                                                    if (AppState.IdleTimeoutMinutes > 0)
                                                    {
                                                        if (MAMEProcessRunning())
                                                            lastActivity = StringUtil.Now();
                                                        if (StringUtil.DateDiff(DateInterval.Minute, lastActivity, StringUtil.Now(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) >= AppState.IdleTimeoutMinutes)
                                                        {
                                                            timedOut = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (!CommandLineFlags.ControlPanelActive && !BoolParser.OverlayActive)
                                                {
                                                    if (!AppState.CpWizardEnabled)
                                                    {
                                                        if (IsControlsRequested() || StringCompare.Compare(StringUtil.ToLower(InputState2.LastCommand), "i", false) == 0 || JoystickInput.IsInfoPressed())
                                                            Check_Controls(mameExecutable, true, false, false, GameList.Games[AppState.SelectedIndex].Name);
                                                    }

                                                    // While a game runs, key 178 or 179 toggles the
                                                    // front end's music. A playing channel with a volume
                                                    // other than 0 or 6 is muted. Otherwise the volume
                                                    // is set to 1.
                                                    if (InputState.GetKeyState(178) != 0 || InputState.GetKeyState(179) != 0)
                                                    {
                                                        if (AudioHelper.GetState(AppState.MusicChannel) != 0 && AppState.Volume != 0 && AppState.Volume != 6)
                                                        {
                                                            if (AppState.Volume != 0)
                                                                AppState.Volume = 0;
                                                            NavigationHistory.SoundEnabled = false;
                                                        }
                                                        else
                                                        {
                                                            NavigationHistory.SoundEnabled = true;
                                                            if (AppState.Volume != 1)
                                                                AppState.Volume = 1;
                                                        }
                                                    }

                                                    // Keys 177 and 176 ask for the previous or next
                                                    // track. Local music is stopped at once, but a radio
                                                    // station is left playing.
                                                    if (InputState.GetKeyState(177) != 0)
                                                    {
                                                        AppState.PreviousTrackRequested = true;
                                                        if (StringCompare.Compare(RadioState.StationName, "", false) == 0)
                                                            AudioHelper.Stop(ref AppState.MusicChannel);
                                                    }

                                                    if (InputState.GetKeyState(176) != 0)
                                                    {
                                                        AppState.NextTrackRequested = true;
                                                        if (StringCompare.Compare(RadioState.StationName, "", false) == 0)
                                                            AudioHelper.Stop(ref AppState.MusicChannel);
                                                    }
                                                }

                                                if (!ControlsState.ExitRequested)
                                                {
                                                    if (InputState2.ShowControlHelp)
                                                    {
                                                        PlayMetaMergeText();
                                                        if (AppState.IdleTimeoutMinutes > 0 && MAMEProcessRunning())
                                                            lastActivity = StringUtil.Now();
                                                        exitRequested = CheckControlHelp(0);
                                                        Delay(200);
                                                    }
                                                    else
                                                    {
                                                        PlayMetaMergeText();
                                                        Delay(200);
                                                        if (AppState.IdleTimeoutMinutes > 0 && MAMEProcessRunning())
                                                            lastActivity = StringUtil.Now();
                                                    }
                                                }

                                                if (!ProcessRunning(processId))
                                                {
                                                    processExited = true;
                                                    break;
                                                }

                                                // The loop ends on any of these: an exit request
                                                // from control help, an exit message, the exit flag,
                                                // Escape (key 27) while the joystick is enabled,
                                                // record mode (which makes this a single pass), the
                                                // joystick exit control, or key 166. It also ends on
                                                // a button combination. -268435456 masks the top
                                                // four bits of each button word. Button 50 must be
                                                // held together with button 52, or with button 54
                                                // when three-button exit is on.
                                                if (exitRequested || CheckExitMessage() || ControlsState.ExitRequested || InputState2.JoystickEnabled & InputState.GetKeyState(27) != 0 || CategoryState.RecordMode || JoystickInput.IsExitPressed() || InputState.GetKeyState(166) != 0 || InputState2.JoystickEnabled && (InputState.ReadButton(50) & -268435456) != 0 && ((InputState.ReadButton(52) & -268435456) != 0 || (InputState.ReadButton(54) & -268435456) != 0 && InputState2.ThreeButtonExit))
                                                    break;
                                            } while (StringCompare.Compare(InputState2.LastCommand, "BACK", false) != 0 && StringCompare.Compare(InputState2.RemoteCommand, "BACK", false) != 0 && !IsBackRequested() && !EmulatorRegistry.CloseRequested);

                                            if (!timedOut)
                                                FileHelper.WriteErrorLog("Exiting game");
                                        }

                                        // This point is reached when the loop ended for any reason
                                        // other than the batch process exiting. The emulator is
                                        // then found by window title or process name and closed.
                                        // The batch process id cannot be used for this, because
                                        // cmd.exe is its own process.
                                        if (!processExited)
                                        {
                                            foreach (var process in Process.GetProcesses())
                                            {
                                                // A process is closed only if it matches one of
                                                // these. The first is a title containing "[rom]", or
                                                // the rom name next to "mame" or "ume". The others
                                                // are the exact title "advancemame", a process name
                                                // equal to a Model 2, Model 3 or AAE executable
                                                // without ".exe", or a title starting "ZiNc". Any
                                                // other process is skipped.
                                                if (!(StringUtil.IsLike(StringUtil.ToLower(process.MainWindowTitle), StringUtil.ToLower("*[[]" + GameList.Games[AppState.SelectedIndex].Name + "]*")) || StringUtil.IsLike(StringUtil.ToLower(process.MainWindowTitle), "*" + GameList.Games[AppState.SelectedIndex].Name + "*mame*") || StringUtil.IsLike(StringUtil.ToLower(process.MainWindowTitle), "*mame*" + GameList.Games[AppState.SelectedIndex].Name + "*") || StringUtil.IsLike(StringUtil.ToLower(process.MainWindowTitle), "*ume*" + GameList.Games[AppState.SelectedIndex].Name + "*") || StringCompare.Compare(StringUtil.ToLower(process.MainWindowTitle), "advancemame", false) == 0 || StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.Model2Executable), ".exe", ""), false) == 0 || StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.Model3Executable), ".exe", ""), false) == 0 || StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.AaeExecutable), ".exe", ""), false) == 0 || StringUtil.IsLike(process.MainWindowTitle, "ZiNc*")))
                                                    continue;
                                                try
                                                {
                                                    if (StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.Model3Executable), ".exe", ""), false) == 0)
                                                    {
                                                        FileHelper.WriteErrorLog("Closing Model3");
                                                        try
                                                        {
                                                            process.CloseMainWindow();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(800);
                                                        try
                                                        {
                                                            process.Kill();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(250);
                                                    }

                                                    if (StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.AaeExecutable), ".exe", ""), false) == 0)
                                                    {
                                                        FileHelper.WriteErrorLog("Closing AAE");
                                                        try
                                                        {
                                                            process.CloseMainWindow();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(800);
                                                        try
                                                        {
                                                            process.Kill();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(250);
                                                    }

                                                    // Model 2 is asked to close, then killed twice with
                                                    // pauses in between. Any "m2loader" processes are
                                                    // then killed too. Each step has its own catch, so
                                                    // one failure does not stop the next.
                                                    if (StringCompare.Compare(StringUtil.ToLower(process.ProcessName), StringUtil.Replace(StringUtil.ToLower(EmulatorRegistry.Model2Executable), ".exe", ""), false) == 0)
                                                    {
                                                        FileHelper.WriteErrorLog("Closing Model2");
                                                        try
                                                        {
                                                            process.CloseMainWindow();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(800);
                                                        try
                                                        {
                                                            process.Kill();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(250);
                                                        try
                                                        {
                                                            process.Kill();
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(150);
                                                        try
                                                        {
                                                            foreach (var process2 in Process.GetProcessesByName("m2loader"))
                                                            {
                                                                try
                                                                {
                                                                    process2.Kill();
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }

                                                        Delay(500);
                                                        PlayMetaMergeText();
                                                        PlayMetaMergeText();
                                                        Delay(400);
                                                    }
                                                    else if (StringUtil.IsLike(process.MainWindowTitle, "ZiNc*"))
                                                    {
                                                        FileHelper.WriteErrorLog("Closing Zinc");
                                                        process.Kill();
                                                        Delay(1000);
                                                        PlayMetaMergeText();
                                                        PlayMetaMergeText();
                                                        Delay(500);
                                                        PlayMetaMergeText();
                                                    }
                                                    else
                                                    {
                                                        PlayMetaMergeText();
                                                        // The front end's own process names are excluded
                                                        // here, so a title match on this program's window
                                                        // never closes it.
                                                        if (StringCompare.Compare(StringUtil.ToLower(process.ProcessName), "gameex", false) != 0 & StringCompare.Compare(StringUtil.ToLower(process.ProcessName), "gameexae", false) != 0 & StringCompare.Compare(StringUtil.ToLower(process.ProcessName), "gameex_lite", false) != 0)
                                                        {
                                                            if (StringCompare.Compare(StringUtil.ToLower(process.MainWindowTitle), "advancemame", false) != 0)
                                                            {
                                                                var processName2 = process.ProcessName;
                                                                FileHelper.WriteErrorLog("Closing MAME window");
                                                                process.CloseMainWindow();
                                                                FileHelper.WriteErrorLog("Waiting for MAME to exit");
                                                                // This waits until no process with the captured name
                                                                // is left, polling every 10 ms. It gives up after
                                                                // 350 polls, which is about 3.5 s plus the time
                                                                // PlayMetaMergeText takes.
                                                                var outerValue2 = 0;
                                                                while (Process.GetProcessesByName(processName2).Length != 0)
                                                                {
                                                                    Delay(10);
                                                                    PlayMetaMergeText();
                                                                    ++outerValue2;
                                                                    if (outerValue2 > 350)
                                                                        break;
                                                                }

                                                                FileHelper.WriteErrorLog("MAME has exited");
                                                            }
                                                            else
                                                            {
                                                                // AdvanceMAME is only asked to close its window, and
                                                                // is then given a fixed 1.1 s. There is no wait loop
                                                                // and no kill.
                                                                FileHelper.WriteErrorLog("Closing AdvanceMAME");
                                                                process.CloseMainWindow();
                                                                Delay(1100);
                                                                PlayMetaMergeText();
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }

                                                PlayMetaMergeText();
                                                Delay(10);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // AAE windows are closed after play only when window hooks are allowed and not in record
        // mode. This matches the hook made before the loop.
        if (isAae & !AppState.NoWindowHooks & !CategoryState.RecordMode)
            CloseAaeWindows();
        Delay(350);
        if (CategoryState.RecordMode)
        {
            try
            {
                Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
            }
            catch (Exception)
            {
            }

            try
            {
                Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
            }
            catch (Exception)
            {
            }
        }
        else
        {
            FileHelper.WriteErrorLog("Writing MAME stats");
            // Stats use the start time taken when this call entered the method, not GameStartTime.
            // The time spent in the control-panel wait and in launching is therefore included.
            WriteMameStats(startTime, GameList.Games[AppState.SelectedIndex].Name, description, 0, false, false);
            if (CommandLineFlags.ControlPanelActive)
            {
                try
                {
                    Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
                }
                catch (Exception)
                {
                }

                try
                {
                    Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
                }
                catch (Exception)
                {
                }
            }
            else if (!CategoryState.RecordMode)
            {
                if (CommandLineFlags.AlternateEmulator == 0)
                {
                    // Radio is restarted only in the sound modes that muted the front end, and
                    // only when both a station name and a URL are set.
                    if (CoreInfo.SoundMode == 1 || CoreInfo.SoundMode == 3)
                    {
                        if (StringCompare.Compare(RadioState.StationName, "", false) != 0 && StringCompare.Compare(RadioState.StationUrl, "", false) != 0)
                        {
                            FileHelper.WriteErrorLog("Restarting Radio Station");
                            PlayMusic(RadioState.StationUrl, true, true);
                        }
                    }

                    if (BackgroundImages.BezelEnabled && !(AppState.PortraitMode | AppState.PortraitMode2) && StringCompare.Compare(StringUtil.ToUpper(GameList.Games[AppState.SelectedIndex].Orientation), "V", false) == 0)
                    {
                        FileHelper.WriteErrorLog("Restoring Bezel");
                        // The bezel path is restored only if the artwork was prepared for this
                        // launch.
                        if (bezelPrepared)
                            SetBezelPath(GameList.Games[AppState.SelectedIndex].Name);
                    }
                }

                launchInfo.Emulator = "MAME";
                launchInfo.Title = GameList.Current.Description;
                launchInfo.RomPath = CoreInfo.RomPath;
                launchInfo.RomName = GameList.Current.Name;
                launchInfo.Details.FileName = GameList.Current.FileName;
                launchInfo.Group.ParentName = GameList.Current.ParentName;
                launchInfo.Group.Category = GameList.Current.Category;
                launchInfo.Group.Rating = GameList.Current.Rating;
                launchInfo.Details.Notes = GameList.Current.Notes;
                launchInfo.Details.Genre = GameList.Current.Genre;
                launchInfo.Details.Manufacturer = GameList.Current.Manufacturer;
                launchInfo.Details.Year = GameList.Current.Year;
                FileHelper.WriteErrorLog("Plugin: Game Exit");
                // Plugins get the current game's details. The last argument tells them whether an
                // alternate emulator was used.
                Launcher.NotifyGameExit(launchInfo, "", CommandLineFlags.AlternateEmulator != 0);
                FileHelper.WriteErrorLog("Plugin: Process Commands");
                ProcessKeyBoardCommands();
                CheckGameJustPlayedStatus(true);

                // With an alternate emulator the alternate monitor is stopped and CloseGame is
                // skipped. Both branches reset the id to 0 and restore the priority.
                if (CommandLineFlags.AlternateEmulator != 0)
                {
                    CommandLineFlags.AlternateEmulator = 0;
                    if (AppState.AlternateMonitor != null)
                        AppState.AlternateMonitor.Stop();
                    try
                    {
                        Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    CommandLineFlags.AlternateEmulator = 0;
                    try
                    {
                        Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
                    }
                    catch (Exception)
                    {
                    }

                    CloseGame();
                }
            }
            else
            {
                try
                {
                    Process.GetCurrentProcess().PriorityClass = savedPriorityClass;
                }
                catch (Exception)
                {
                }

                try
                {
                    Process.GetCurrentProcess().PriorityBoostEnabled = savedPriorityBoost;
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

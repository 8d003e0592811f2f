/*
 * Runs the main form's start-up and, when reinitialise is true, its reload after a settings
 * change, in one long method. It reads the main ini object AppState.be and custominput.ini and
 * pushes the results into static state classes such as AppState, InputState2, CoreInfo,
 * EmulatorRegistry, LaunchFlags and BackgroundImages. Work runs strictly top to bottom:
 * configuration and theme, helper processes and threads, input maps, the SQLite connection,
 * emulator and artwork paths, MAME probing, and then the first game list or start page. Several
 * branches finish early instead, among them video creation, a command-line launch and a requested
 * video; each returns true after deciding whether to close the form. Between stages the pair ed()
 * and 'BoolParser.caf && s()' can end the method with false, and the local AbortStartup does the
 * same. Later steps read flags that earlier ones set, so moving a block changes which values it
 * sees.
 */
using System;

public partial class MainForm : global::System.Windows.Forms.Form
{
    /// <summary>
    /// Returns true when start-up reached its end or handed over to a branch that finishes on its
    /// own (auto update, requested video, video creation, command-line launch). Returns false when
    /// a 'BoolParser.caf &amp;&amp; s()' check fires, when AbortStartup runs, or when tx and caf
    /// are both set near the end. reinitialise selects the reload path, which skips one-time work
    /// such as choosing the config file, attaching events and starting threads. A non-empty
    /// themeSelection keeps the AssetCache.aq and BackgroundImages.bd entries and opens the theme
    /// picker at the end. noHideOs only blocks the HideOS thread.
    /// </summary>
    private bool c(bool reinitialise, string themeSelection, bool noHideOs)
    {
        // Set true only when a gameexisloading file is found in the theme media folder. On
        // reinitialise, this flag is what still lets the startup-video thread run for a
        // CategoryState.f value.
        bool loadingVideoFound = default;
        // Filled by InputState.az for each ehshell window in MediaCenterMode 1. Its c member is
        // then changed to 6 and the struct is passed back through InputState.ba.
        global::InputState.WindowPlacement placement = default;
        global::System.Collections.IEnumerator keyEnumerator = default;
        // Holds the display mode returned by Options.a() before video creation switches
        // resolution. The same value is passed back to Options.a on both the cancelled path and
        // the finished path.
        global::InputState.DisplayInfo originalDisplay = default;
        // Set at entry and again after the first-run component set-up, so static code that goes
        // through AppState.m reaches this form for the whole of start-up.
        AppState.m = this;
        // Start stamp for the wait loop below. With AppState.bs set, that loop keeps calling vq(2)
        // while the thread is alive or while fewer than 25 cm() units have passed since this
        // point. If cm() gives 100 here, the loop runs at least until cm() gives 125.
        AppState.bz = cm();
        azn = null;
        // One Cipher instance in mode b serves two places: the stored-password step and the
        // registry key names built at the Direct3D stage. Mode b is set again just before the
        // password step.
        global::Cipher cipher = new global::Cipher();
        cipher.a(global::Cipher.CipherMode.b);
        bhn = "";
        bool mediaCenterClosed;
        int launchCount;
        bool useDirectInputKeyboard;
        string startupMessage;
        global::System.Threading.Thread hideOsThread;
        global::IniFile2 customInput;
        global::System.Collections.ArrayList keyList;
        int keyIndex, mapCount;
        bool skipIntro;
        string path;

        // Reload path only: vq(16) and then lo() run first. Any exception from lo() is dropped so
        // that the reload continues.
        if (reinitialise)
        {
            // Wait a bit for the services (media center et al) to start
            vq(16);
            try
            {
                lo();
            }
            catch (global::System.Exception)
            {
            }
        }
        // LaunchFlags.n is set to 1 on both paths. The reload-only kv(true, false, false) call
        // that follows also has its exceptions dropped.
        LaunchFlags.n = 1;
        if (reinitialise)
        {
            try
            {
                kv(true, false, false);
            }
            catch (global::System.Exception)
            {
            }
        }
        // When AppState.bs holds a thread, start-up blocks here. The bitwise | evaluates both
        // sides on every pass, so the loop ends only after the thread has stopped and the 25-unit
        // minimum counted from entry has passed.
        if (!(AppState.bs is null))
        {
            while (AppState.bs.IsAlive | cm() - AppState.bz < 25)
            {
                vq(2);
            }
        }
        // On reload, sm, sn, sp and ah are cleared and GameList.a() is called before any list is
        // rebuilt.
        if (reinitialise)
        {
            AppState.sm = false;
            AppState.sn = false;
            AppState.sp = false;
            AppState.ah = 0;
            GameList.a();
        }
        // AppState.mq set true here gates the resolution log lines further down. It is cleared
        // only temporarily around dd in launcher modes, and for good in the video-creation and
        // requested-video branches.
        AppState.mq = true;
        asy = 0;
        mediaCenterClosed = false;
        // AppState.da takes a StringUtil.bt() stamp only on the first run, so a reload keeps the
        // first stamp.
        if (!reinitialise)
            AppState.da = StringUtil.bt();
        // AppState.iz, ControlSettings.x, ats.X and asx get the same fixed start values on both
        // paths.
        AppState.iz = 630.0;
        ControlSettings.x = false;
        ats.X = 6000;
        asx = true;
        asj = "YOUR_GOOGLE_API_KEY";
        ConnectionStrings.c = "Provider=Microsoft.Jet.OLEDB.4.0; Data source=" + AppState.car + "\\DATA\\data.mdb";
        ConnectionStrings.c = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AppState.car + "\\DATA\\data.mdb; Persist Security Info=False;";
        // Both SQLite strings point into the DATA folder under AppState.car, with Pooling and
        // FailIfMissing set to true. The second string names moviesv3.db3.
        ConnectionStrings.a = "Data Source=" + AppState.car + "\\DATA\\data.db3;Pooling=true;FailIfMissing=true";
        ConnectionStrings.b = "Data Source=" + AppState.car + "\\DATA\\moviesv3.db3;Pooling=true;FailIfMissing=true";
        // When StringUtil.aq over positions 1 and 2 of AppState.car returns two backslashes, both
        // SQLite strings are rebuilt with a literal \\ placed in front of AppState.car.
        if (StringCompare.a(StringUtil.aq(AppState.car, 1, 2), @"\\", false) == 0)
        {
            ConnectionStrings.a = @"Data Source=\\" + AppState.car + "\\DATA\\data.db3;Pooling=true;FailIfMissing=true";
            ConnectionStrings.b = @"Data Source=\\" + AppState.car + "\\DATA\\moviesv3.db3;Pooling=true;FailIfMissing=true";
        }
        // Entries 1 to 3 of AppState.fu get the values 1, 2 and 3. Entry 0 is not touched here.
        AppState.fu[1] = 1;
        AppState.fu[2] = 2;
        AppState.fu[3] = 3;
        AppState.cav = false;
        if (reinitialise) AppState.ee = true;
        AppState.dz = false;

        // Detect OS
        if (!reinitialise)
        {
            // OS detection runs only on the first call, so the flags survive reloads. A version of
            // 6.0 sets BoolParser.cai alone, 6.1 sets both cai and caj, and any major number of 7
            // or more, such as 10.0, also sets both.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                BoolParser.cai = true;
                if (Environment.OSVersion.Version.Minor >= 1 || Environment.OSVersion.Version.Major >= 7)
                    BoolParser.caj = true;
            }
        }
        // First of many stage checks. ed() is called, and if BoolParser.caf is set and s() returns
        // true, start-up stops with false. s() is never reached while caf is false, because &&
        // short-circuits.
        ed();
        if (BoolParser.caf && s())
            return false;
        // Starts false and becomes true only when SlikStik support or DirectInput keyboard mode is
        // chosen. It decides whether the first-run keyboard step near the end calls bhb.a(false).
        useDirectInputKeyboard = false;
        DateTime yv;
        if (!reinitialise)
        {
            // First run only: ao() runs, and AppState.rp keeps the day of month from
            // StringUtil.bt(), so a reload does not change it.
            ao();
            yv = StringUtil.bt();
            AppState.rp = yv.Day;
        }
        RadioState.e = "";
        RadioState.f = "";
        yv = StringUtil.bt();
        int minute = yv.Minute;
        yv = StringUtil.bt();
        // AppState.se is minutes past midnight, taken from the hour and minute of two separate
        // StringUtil.bt() reads. At 14:35 it is 35 + 14 * 60 = 875.
        AppState.se = minute + (yv.Hour * 60);
        if (!reinitialise)
        {
            FileHelper.h("Opening Configuration File");

            // First look for alternative configuration file, based upon command line settings, else open
            // the default (GameEx.ini)
            if (StringCompare.a(AppState.js, "", false) != 0)
            {
                // FileUtil.bc receives AppState.js by reference, so whatever path it leaves there
                // is the one logged and opened. If the check fails, a plain Exception is thrown;
                // nothing in c catches it, so the caller receives it.
                if (FileUtil.bc(ref AppState.js))
                {
                    FileHelper.h("Using Alternate Config: " + AppState.js);
                    AppState.be = new global::IniFile2(AppState.js);
                }
                else
                {
                    FileHelper.h("ERROR: Alternate Config File not found");
                    throw new global::System.Exception();
                }
            }
            else
            {
                // Without an alternate path, the main ini object is CONFIG\GameEx.ini under
                // AppState.car. On reload AppState.be is kept and re-read further down through
                // be.c().
                AppState.be = new global::IniFile2(AppState.car + @"\CONFIG\GameEx.ini");
            }
            // Reads the AppCompatFlags Layers value named after the executable path. When
            // StringUtil.af on its text returns 0 or less for HIGHDPIAWARE, the value is written
            // as the literal '~ HIGHDPIAWARE'. Any failure, such as a registry access error, is
            // ignored.
            try
            {
                if (StringUtil.af(StringUtil.ak(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", global::System.Windows.Forms.Application.ExecutablePath, "").ToString()), "HIGHDPIAWARE") <= 0)
                    AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", global::System.Windows.Forms.Application.ExecutablePath, (object)"~ HIGHDPIAWARE", true);
            }
            catch (global::System.Exception)
            {
            }
        }
        // Non-empty user and password values from the internal section are copied to the
        // Software\GameEx registry key. The password goes under the value name pass.
        if (StringCompare.a(AppState.be.a("internal", "SteamPass", ""), "", false) != 0)
        {
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "pass", (object)AppState.be.a("internal", "SteamPass", ""), true);
        }
        if (StringCompare.a(AppState.be.a("internal", "SteamUser", ""), "", false) != 0)
        {
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "SteamUser", (object)AppState.be.a("internal", "SteamUser", ""), true);
        }

        // reset these if configured in the GameEx ini
        if (StringCompare.a(AppState.be.a("internal", "SteamUser", ""), "", false) != 0 | StringCompare.a(AppState.be.a("internal", "SteamPass", ""), "", false) != 0)
        {
            // When either credential value is non-empty, both are blanked in the ini object and
            // dft() is then called on it.
            AppState.be.b("Internal", "SteamUser", "");
            AppState.be.b("Internal", "SteamPass", "");
            AppState.be.dft();
        }
        cipher.a(global::Cipher.CipherMode.b);

        // obfuscate if not already done.
        string storedPass;
        // Applies when the registry pass value is non-empty and StringUtil.af returns 0 or less
        // for the fixed marker. The value then goes through cipher.a with a key, gets a fixed
        // suffix appended, and is written back to the same registry value.
        if (StringCompare.a(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "pass", "").ToString(), "", false) != 0)
        {
            storedPass = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "pass", "").ToString();
            if (StringUtil.af(storedPass, "cs2fy9 2b!L!") <= 0)
            {
                storedPass = cipher.a(storedPass, "YOUR_CIPHER_KEY") + "||||-|E";
                AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "pass", (object)storedPass, true);
            }
        }
        // Reload-only reset block. be.c() is called on the existing ini object, category and
        // layout flags are cleared, and the cached-image resolution keys are set to 0 before the
        // layout is rebuilt.
        if (reinitialise)
        {
            FileHelper.h("GameEx configuration updated, reinitialising");
            FileHelper.h("Reloading Configuration file");
            AppState.be.c();
            // Clears caq on every CategoryState.q entry from index 0 up to and including the value
            // StringUtil.bl returns.
            for (int za = StringUtil.bl(CategoryState.q), ze = 0; ze <= za; ze++)
                CategoryState.q[ze].caq = false;
            atl = false;
            atm = false;

            // Reset cached media sizes
            AppState.be.b("CachedImagesMenuFont", "Res", "0");
            AppState.be.b("CachedImages", "Res", "0");
            AppState.be.b("CachedImages", "BakRes", "0");
            int zi = StringUtil.bl(CategoryState.q);
            // AppState.ha is a shared static used as the counter here and in many later loops.
            // After a loop it holds the bound plus one, and any code that runs in between and
            // reads it sees that leftover value.
            for (AppState.ha = 0; AppState.ha <= zi; AppState.ha++)
                CategoryState.q[AppState.ha].caq = false;
            this.m.Dock = global::System.Windows.Forms.DockStyle.Fill;
            AppState.oz = 1;
            // Control f stays disabled on reload until a playlist is loaded. Both the playlist
            // loading code and the AlbumList.i check near the end enable it again.
            this.f.Enabled = false;
            // The form's current left, top, width and height are stored only when AppState.jc was
            // set and caf is clear. This happens before the reload recomputes jc from the settings
            // further down. Windowed itself is stored whenever caf is clear.
            if (AppState.jc & !BoolParser.caf)
            {
                AppState.be.b("INTERNAL", "windowx", base.Left.ToString());
                AppState.be.b("INTERNAL", "windowy", base.Top.ToString());
                AppState.be.b("INTERNAL", "windowwidth", base.Width.ToString());
                AppState.be.b("INTERNAL", "windowheight", base.Height.ToString());
            }
            if (!BoolParser.caf)
                AppState.be.b("INTERNAL", "Windowed", AppState.jc.ToString());

            // Animation and position values return to their start figures on reload: ni to -148,
            // ob to -150, LaunchFlags.aa to LaunchFlags.bzn, and eo, ra, pm and others to 0.
            // Setting jg true turns off the intro sound and applies the intro offsets near the
            // end.
            AppState.ni = -148.0;
            AppState.ms = 0;
            AppState.ob = -150.0;
            LaunchFlags.aa = LaunchFlags.bzn;
            AppState.eo = 0.0;
            auo = 0;
            AppState.ra = 0;
            AppState.jg = true;
            AppState.@is = false;
            PathConstants.h = false;
            AppState.ea = false;
            AppState.pm = 0;
        }

        // ApplyLanguageText() runs on both paths. Then, when EnableBackground in the gameexonline
        // section reads false, the GameEx_Background Run value is set to an empty string.
        ApplyLanguageText();
        // Clean up Windows start up if needed
        if (!BoolParser.dgx(AppState.be.a("gameexonline", "EnableBackground", "True")))
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Microsoft\Windows\CurrentVersion\Run", "GameEx_Background", (object)"", true);
        // dy(0) runs on both paths, followed by another stage check.
        dy(0);
        ed();
        if (BoolParser.caf && s())
            return false;
        // First run only: wk() runs. When no themeSelection is given, every AssetCache.aq entry
        // from 0 through the StringUtil.bl bound is set to null.
        if (!reinitialise)
        {
            wk();
            if (StringCompare.a(themeSelection, "", false) == 0)
            {
                int zl = StringUtil.bl(AssetCache.aq);
                for (int zm = 0; zm <= zl; zm++)
                    AssetCache.aq[zm] = null;
            }
            ed();
            if (BoolParser.caf && s())
                return false;
        }
        // The PowerModeChanged handler atd is attached on the first run only. Attaching it on
        // every reload would add the same handler again, and it would then run once per
        // attachment.
        if (!reinitialise)
            global::Microsoft.Win32.SystemEvents.PowerModeChanged += atd;
        // BitmapHelper.a receives AppState.bv by reference. The same call shape is used on the
        // picture box images further down.
        BitmapHelper.a(ref AppState.bv);
        startupMessage = "";
        AppState.gx = false;
        AppState.tx = AppState.gx;
        ed();
        if (BoolParser.caf && s())
            return false;
        AppState.gx = false;
        AppState.tx = false;
        AppState.gx = false;
        bool startMessageThread;
        // The ato thread runs ap, on the first run only. It is a background thread at lowest
        // priority, so it does not keep the process alive. AppState.hl is assigned before Start,
        // so the thread sees the empty startupMessage.
        if (!AppState.gx)
        {
            startMessageThread = true;
            if (!reinitialise & startMessageThread)
            {
                AppState.hl = startupMessage;
                ato = new global::System.Threading.Thread(ap);
                ato.IsBackground = true;
                ato.Priority = global::System.Threading.ThreadPriority.Lowest;
                ato.Start();
            }
        }
        AppState.gx = false;
        AppState.tx = false;
        // hideOsThread stays null unless the HideOS launch conditions further down hold. The
        // taskbar and command-line branches check for null before waiting on it.
        hideOsThread = null;

        // Check for missing temporary folder and create it if needed
        path = FileUtil.ab();
        // FileUtil.t receives the local copy by reference, so whatever it writes back does not
        // affect the later call. fn is given a fresh FileUtil.ab() value.
        if (!FileUtil.t(ref path))
        {
            FileHelper.h("Creating temporary folder. Does not exist. Maybe running under WINE.");
            fn(FileUtil.ab());
        }
        ed();
        if (BoolParser.caf && s())
            return false;
        // First-run block, skipped in command-line mode. It covers rq() (unless caf), the
        // LaunchOnStart entries, network settings, the ffdshow registry values and menu types.
        if (!reinitialise & !CommandLineFlags.e)
        {
            ed();
            if (BoolParser.caf && s())
                return false;
            if (!BoolParser.caf)
                rq();
            if (!reinitialise)
            {
                FileHelper.h("Checking for applications to Launch On Startup");
                // A LaunchOnStart value that passes both FileUtil.az and FileUtil.bc is taken as
                // the startup video in CategoryState.f. Otherwise, while CategoryState.f is still
                // empty, the value goes to BoolParser.a with true as its third argument, matching
                // the 'Launching and waiting' log line.
                if (StringCompare.a(ConfigReader.a("LaunchOnStart", ""), "", false) != 0)
                {
                    string launchOnStart = ConfigReader.a("LaunchOnStart", "");
                    if (FileUtil.az(launchOnStart) && FileUtil.bc(ref launchOnStart))
                        CategoryState.f = launchOnStart;
                    // The test is on CategoryState.f as a whole, so a video set earlier also
                    // blocks the launch of a non-video LaunchOnStart value.
                    if (StringCompare.a(CategoryState.f, "", false) == 0)
                    {
                        FileHelper.h("Launching and waiting: " + ConfigReader.a("LaunchOnStart", ""));
                        BoolParser.a(ConfigReader.a("LaunchOnStart", ""), (short)1, true);
                    }
                    else
                        FileHelper.h("Detecting video file set. Setting to Startup Video.");
                }
                // LaunchOnStartNoWait works the same way with two differences. It tracks isVideo
                // locally, so a video set by LaunchOnStart does not block it, and it passes false
                // as the third argument.
                if (StringCompare.a(ConfigReader.a("LaunchOnStartNoWait", ""), "", false) != 0)
                {
                    string launchNoWait = ConfigReader.a("LaunchOnStartNoWait", "");
                    bool isVideo = false;
                    if (FileUtil.az(launchNoWait) && FileUtil.bc(ref launchNoWait))
                    {
                        CategoryState.f = launchNoWait;
                        isVideo = true;
                    }
                    if (!isVideo)
                    {
                        FileHelper.h("Launching and not waiting: " + ConfigReader.a("LaunchOnStartNoWait", ""));
                        BoolParser.a(ConfigReader.a("LaunchOnStartNoWait", ""), (short)1, false);
                    }
                    else
                        FileHelper.h("Detecting video file set. Setting to Startup Video.");
                }
            }

            if (!CommandLineFlags.e)
            {
                // ServicePointManager.DefaultConnectionLimit caps concurrent connections per host
                // at 25 for web requests made later in the process. The assignment is wrapped so
                // that a failure does not stop start-up.
                FileHelper.h("Setting default net connection limit to 25");
                try
                {
                    global::System.Net.ServicePointManager.DefaultConnectionLimit = 25;
                }
                catch (global::System.Exception)
                {
                }
                global::Microsoft.Win32.RegistryKey key;
                try
                {
                    // Tls12 is OR-ed into the protocols already enabled rather than replacing
                    // them. Exceptions are ignored.
                    global::System.Net.ServicePointManager.SecurityProtocol |= global::System.Net.SecurityProtocolType.Tls12;
                }
                catch (global::System.Exception)
                {
                }
                FileHelper.h("Running Misc startup tasks");
                AssetCache.v.a = 0;

                // Default directshow audio to full volume
                AppState.gr[0] = 100;

                // Configure ffdshow for MCE remote compatibility
                try
                {
                    // The ffdshow key is only opened, never created, so the three DWORD values are
                    // written only where the key already exists. The inner try lets a failing
                    // Close() pass.
                    key = global::Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\GNU\ffdshow", true);
                    if (!(key is null))
                    {
                        key.SetValue("isRemote", 1, global::Microsoft.Win32.RegistryValueKind.DWord);
                        key.SetValue("remoteMessageMode", 1, global::Microsoft.Win32.RegistryValueKind.DWord);
                        key.SetValue("remoteMessageUser", 32786, global::Microsoft.Win32.RegistryValueKind.DWord);
                        try
                        {
                            key.Close();
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                }
                catch (global::System.Exception)
                {
                }
                FileHelper.h("Setting Menu types");
                // BoolParser.dha() runs here and again after the theme scheme mapping. With
                // AppState.tx set, GameList.t entries 130 to 134 get b = true.
                BoolParser.dha();
                if (AppState.tx)
                {
                    GameList.t[130].b = true;
                    GameList.t[131].b = true;
                    GameList.t[132].b = true;
                    GameList.t[133].b = true;
                    GameList.t[134].b = true;
                }
            }
        }
        ed();
        if (BoolParser.caf && s())
            return false;
        FileHelper.h("Getting Configuration Values");
        // All touchscreen flags are cleared first, so a reload that turns touchscreen off does not
        // keep the previous values.
        InputState2.am = false;
        InputState2.@as = false;
        InputState2.an = false;
        InputState2.ar = false;
        InputState2.at = false;
        InputState2.ao = false;
        InputState2.av = false;
        InputState2.aq = false;
        InputState2.ap = false;
        // Touchscreen_Enabled is read through BoolParser.dgx. Only when it is true are the
        // sub-options read, each defaulting to true, and InputState2.ap takes the result of
        // BoolParser.a().
        InputState2.am = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_Enabled", "False"));
        if (!InputState2.am)
        {
            _ = AppState.be.a("Touchscreen", "Touchscreen_Enabled", 0) == 2 & BoolParser.a();
        }

        if (InputState2.am)
        {
            FileHelper.h("Touchscreen support enabled");
            InputState2.@as = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_CheckForExit", "true"));
            InputState2.an = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_HidePointer", "true"));
            InputState2.ar = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_OnlyCompatibleGames", "true"));
            InputState2.at = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_SendCredit", "true"));
            InputState2.ao = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_ShowHelpScreens", "true"));
            InputState2.av = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_ShowMouseAnimations", "true"));
            InputState2.aq = BoolParser.dgx(AppState.be.a("Touchscreen", "Touchscreen_SingleClick", "true"));
            InputState2.ap = BoolParser.a();
        }

        // SeekPreviewVideo is multiplied by 1000 into a long, so 5 gives 5000. Negative results
        // and results above 300000000 fall back to 0.
        AppState.@as = AppState.be.a("General", "SeekPreviewVideo", 0) * 1000;
        if (AppState.@as < 0)
            AppState.@as = 0L;
        if (AppState.@as > 300000000L)
            AppState.@as = 0L;
        // ShowGenres and DisablePleaseWaitAnimation are read. AppState.t starts false, and only a
        // version-4 theme under touchscreen sets it.
        AppState.bp = BoolParser.dgx(ConfigReader.a("ShowGenres", "true"));
        AppState.bq = BoolParser.dgx(ConfigReader.a("DisablePleaseWaitAnimation", "False"));
        AppState.t = false;
        if (!CommandLineFlags.e)
        {
            // Theme selection: THEME defaults to 'Default - Media Center', and an empty value
            // becomes that name too. A non-empty LaunchFlags.h forces that name whatever the
            // setting says.
            PathConstants.bzx = AppState.be.dfz("THEME", "Default - Media Center");
            if (StringCompare.a(PathConstants.bzx, "", false) == 0)
            {
                PathConstants.bzx = "Default - Media Center";
            }
            if (StringCompare.a(LaunchFlags.h, "", false) != 0)
            {
                PathConstants.bzx = "Default - Media Center";
            }
            // When theme.ini exists it is loaded into PathConstants.d. With touchscreen on, a
            // theme whose general version is 2 is replaced by the default theme. Version 4 sets
            // AppState.t, which is cleared again later if AppState.dz ends up false.
            if (FileHelper.dhm(AppState.car + @"\THEMES\" + PathConstants.bzx + @"\theme.ini"))
            {
                AppState.jh = true;
                PathConstants.d = new global::IniFile2(AppState.car + @"\THEMES\" + PathConstants.bzx + @"\theme.ini");
                if (InputState2.am && PathConstants.d.a("general", "version") == 2)
                {
                    FileHelper.h("Only version 3 or 4 themes supported for Touchscreen, switching to default theme.");
                    PathConstants.bzx = "Default - Media Center";
                    PathConstants.d = new global::IniFile2(AppState.car + @"\THEMES\" + PathConstants.bzx + @"\theme.ini");
                }
                if (InputState2.am && PathConstants.d.a("general", "version") == 4)
                {
                    FileHelper.h("Enabling default menu bar as touchscreen is enabled and this is a version 4 theme.");
                    AppState.t = true;
                }
                // PathConstants.e is set to the same IniFile2 instance as d, not to a copy.
                PathConstants.e = PathConstants.d;
                FileHelper.h("Using Theme: " + PathConstants.bzx);
                // Check for alternate Theme Image Path
                FileHelper.h("Checking for alternate Image Directory for Theme: " + PathConstants.bzx);
                // THEMEIMAGES names another theme whose MEDIA folder supplies the images.
                // PathConstants.c becomes that relative path only if the folder exists; otherwise
                // it uses the selected theme's MEDIA folder.
                if (StringCompare.a(PathConstants.d.dfz("THEMEIMAGES", ""), "", false) != 0)
                {
                    path = AppState.car + @"\THEMES\" + PathConstants.d.dfz("THEMEIMAGES", "") + @"\MEDIA";
                    if (FileUtil.t(ref path))
                    {
                        FileHelper.h("Using Images from theme: " + PathConstants.d.dfz("THEMEIMAGES", "") + @"\MEDIA\");
                        PathConstants.c = @"\THEMES\" + PathConstants.d.dfz("THEMEIMAGES", "") + @"\MEDIA\";
                    }
                    else
                    {
                        PathConstants.c = @"\THEMES\" + PathConstants.bzx + @"\MEDIA\";
                    }
                }
                else
                {
                    PathConstants.c = @"\THEMES\" + PathConstants.bzx + @"\MEDIA\";
                }
            }
            else
            {
                // No theme.ini: an existing theme folder still supplies its MEDIA path, but
                // PathConstants.d and AppState.jh keep their previous values. Without the folder,
                // the default theme's ini is loaded instead, or 'Default - Default' when that one
                // is also absent, and the cached-image theme keys are blanked.
                path = AppState.car + @"\THEMES\" + PathConstants.bzx;
                if (FileUtil.t(ref path))
                {
                    PathConstants.c = @"\THEMES\" + PathConstants.bzx + @"\MEDIA\";
                }
                else
                {
                    if (FileHelper.dhm(AppState.car + @"\THEMES\Default - Media Center\theme.ini"))
                    {
                        AppState.jh = true;
                        PathConstants.d = new global::IniFile2(AppState.car + @"\THEMES\Default - Media Center\theme.ini");
                        PathConstants.c = @"\THEMES\Default - Media Center\MEDIA\";
                    }
                    else
                    {
                        AppState.jh = true;
                        PathConstants.d = new global::IniFile2(AppState.car + @"\THEMES\Default - Default\theme.ini");
                        PathConstants.c = @"\THEMES\Default - Default\MEDIA\";
                    }

                    // Delete cached image settings so they are rebuilt for the new theme
                    AppState.be.b("CachedImagesMenuFont", "ThemeDir", "");
                    AppState.be.b("CachedImages", "ThemeDir", "");
                    AppState.be.b("CachedImages", "theme", "");
                }
            }
            ed();
            if (BoolParser.caf && s())
                return false;

            // PathConstants.g keeps what d.a() returns, and f is a new IniFile2 opened on that
            // same value. Both therefore follow whichever theme ini was chosen above.
            PathConstants.g = PathConstants.d.a();
            PathConstants.f = new global::IniFile2(PathConstants.d.a());
            // AllowWindowResize, EnableStartScreenSaver and EnableSearch are read before windowed
            // mode. EnableStartScreenSaver is forced off when BoolParser.h() is true.
            AppState.ir = BoolParser.dgx(ConfigReader.a("AllowWindowResize", "FALSE"));
            AppState.mm = BoolParser.dgx(ConfigReader.a("EnableStartScreenSaver", "True"));
            if (BoolParser.h())
                AppState.mm = false;
            AppState.kg = BoolParser.dgx(ConfigReader.a("EnableSearch", "True"));
            // Windowed mode (AppState.jc) passes through several overrides in order. WINDOWED sets
            // it. LaunchFlags.k, AppState.ih or caf force it on. It is cleared when
            // AllowWindowResize is false or ArcadeMode is on, cleared for command-line mode, and
            // forced on again by caf. Later, a height under 400 clears it and CategoryState.e sets
            // it.
            AppState.jc = BoolParser.dgx(ConfigReader.b("WINDOWED", "false"));
            if (LaunchFlags.k || AppState.ih)
                AppState.jc = true;
            AppState.jd = BoolParser.dgx(ConfigReader.a("Internal", "RunFullScreenInWindowNew", "False"));
            AppState.jd = true;
            if (BoolParser.caf)
                AppState.jc = true;
            // HideOS starts only under all of these: not windowed; not in command-line, caf or
            // video-creation mode; noHideOs false; AppState.je clear. The thread runs mr in the
            // foreground at normal priority. The taskbar step waits for it to end before calling
            // mt().
            if (!AppState.jc & !CommandLineFlags.e & !BoolParser.caf && !noHideOs & !CategoryState.e & !AppState.je)
            {
                FileHelper.h("Launching HideOS.exe");
                hideOsThread = new global::System.Threading.Thread(mr);
                hideOsThread.IsBackground = false;
                hideOsThread.Priority = global::System.Threading.ThreadPriority.Normal;
                hideOsThread.Start();
            }
            ed();
            AppState.aq = BoolParser.dgx(ConfigReader.a("ForeGroundTopMost", "False"));
            // DisplayOnSecondary sets Options.g only when StringUtil.bl returns a value above 0
            // for Screen.AllScreens. When the setting is false, Options.g keeps its prior value.
            if (BoolParser.dgx(AppState.be.dfz("DisplayOnSecondary", "False")))
            {
                if (StringUtil.bl(global::System.Windows.Forms.Screen.AllScreens) > 0)
                {
                    FileHelper.h("GameEx will display on Secondary Device");
                    Options.g = true;
                }
                else
                {
                    Options.g = false;
                }
            }
            AppState.u = BoolParser.dgx(ConfigReader.a("DontZoomStartPageLogos", "False"));
            AppState.sh = BoolParser.dgx(ConfigReader.a("DisplayImageList", "False"));
            AppState.sr = BoolParser.dgx(ConfigReader.a("EnableVisualizations", "True"));
            AppState.st = BoolParser.dgx(ConfigReader.a("LoopList", "False"));
            // DisplayImageList may hold a number as well as a boolean. '1' sets su; '2' sets ss
            // and sh and clears su; '3' sets all three. Values 2 and 3 apply only when AppState.sq
            // is already true. sq is first assigned further down in this method, so here it still
            // holds its value from before this call.
            if (StringCompare.a(ConfigReader.a("DisplayImageList", "False"), "1", false) == 0)
                AppState.su = true;
            if (StringCompare.a(ConfigReader.a("DisplayImageList", "False"), "2", false) == 0 && AppState.sq)
            {
                AppState.ss = true;
                AppState.sh = true;
                AppState.su = false;
            }
            if (StringCompare.a(ConfigReader.a("DisplayImageList", "False"), "3", false) == 0 && AppState.sq)
            {
                AppState.ss = true;
                AppState.sh = true;
                AppState.su = true;
            }
            if (BoolParser.caf && s())
                return false;
            // Marquee mode sets ArtworkSlots.byr and j. j is reset to false before the
            // GameExtender settings are read later, where byr sets it true again.
            if (BoolParser.dgx(AppState.be.a("GameExTender", "ENABLEMARQUEEMODE", "False")))
            {
                ArtworkSlots.byr = true;
                ArtworkSlots.j = true;
            }
            else
            {
                ArtworkSlots.byr = false;
            }
            // By C# precedence this reads as ((not video creation and not reload) and not caf) and
            // (StartWithGameEx or marquee mode). Marquee mode alone therefore does not bypass the
            // reload or caf checks. vq(100) follows the launch.
            if ((!CategoryState.e && !reinitialise) & !BoolParser.caf && BoolParser.dgx(AppState.be.a("GameExtenderViewer", "StartWithGameEx", "false")) | ArtworkSlots.byr)
            {
                FileHelper.h("Launching GameExtender.exe (GameExtender Viewer)");
                BoolParser.a("\"" + AppState.car + @"\gameextender.exe" + "\"", (short)1, false);
                vq(100);
            }

            FileHelper.h("Initialising Video/MNG DLL's");
            // VideoLibrary.f() is called before the next stage check and ahead of every video
            // playback step further down.
            VideoLibrary.f();
            ed();
            if (BoolParser.caf && s())
                return false;
            // The CPWizard settings are checked on the first run only. Any failing step, including
            // an exception, logs the same message and clears AppState.du.
            if (!reinitialise)
            {
                // CPWizard setup
                AppState.du = BoolParser.dgx(AppState.be.a("CPWIZARD", "CPWizardEnable", "false"));
                AppState.dv = BoolParser.dgx(AppState.be.a("CPWIZARD", "CPWizardStartup", "true"));
                AppState.dt = AppState.be.a("CPWIZARD", "CPWizardPath", "c:\\program files\\cpwizard\\cpwizard.exe");
                if (AppState.du)
                {
                    bool cpWizardRunning;
                    global::System.Diagnostics.Process[] processes;
                    FileHelper.h("CPWizard enabled");
                    try
                    {
                        // The path must exist, and StringUtil.au(path, 4) passed through
                        // StringUtil.aj must equal '.exe'. Only then, with CPWizardStartup on, is
                        // the process list scanned.
                        if (FileHelper.dhm(AppState.dt))
                        {
                            if (StringCompare.a(StringUtil.aj(StringUtil.au(AppState.dt, 4)), ".exe", false) == 0)
                            {
                                if (AppState.dv)
                                {
                                    cpWizardRunning = false;
                                    processes = global::System.Diagnostics.Process.GetProcesses();
                                    // Scans the running processes and stops at the first whose
                                    // name, passed through StringUtil.aj, equals 'cpwizard'. Only
                                    // when none matches is the program started, with -minimized
                                    // and the short argument 6, through BoolParser.a.
                                    for (int i = 0; i < processes.Length; i++)
                                    {
                                        if (StringCompare.a(StringUtil.aj(processes[i].ProcessName), "cpwizard", false) == 0)
                                        {
                                            cpWizardRunning = true;
                                            break;
                                        }
                                    }
                                    if (!cpWizardRunning)
                                    {
                                        string command = "\"" + AppState.dt + "\"" + " -minimized";
                                        FileHelper.h("Launching CPWizard: " + command);
                                        BoolParser.a(command, (short)6, false);
                                    }
                                }
                            }
                            else
                            {
                                FileHelper.h("CPWizard path invalid. Not using CPWizard");
                                AppState.du = false;
                            }
                        }
                        else
                        {
                            FileHelper.h("CPWizard path invalid. Not using CPWizard");
                            AppState.du = false;
                        }
                    }
                    catch (global::System.Exception)
                    {
                        FileHelper.h("CPWizard path invalid. Not using CPWizard");
                        AppState.du = false;
                    }
                }
            }

            // AllowWindowResize false clears windowed mode even when WINDOWED, LaunchFlags.k or ih
            // set it. caf sets it back on a little further down.
            if (AppState.ir == false)
                AppState.jc = false;
            // ArcadeMode also clears resizing and windowed mode; otherwise AppState.mp is stored
            // false. A screen height under 400 later sets mp again.
            if (BoolParser.dgx(ConfigReader.a("ArcadeMode", "")))
            {
                AppState.mp = true;
                AppState.ir = false;
                AppState.jc = false;
                FileHelper.h("Arcade Mode is on");
            }
            else
            {
                AppState.mp = false;
            }
            // AutoUpdate is read as a boolean into UpdateState.a. The exact text '1' also sets
            // UpdateState.b, and b being true keeps the auto-update folder check further down from
            // running.
            DisplayState.c = BoolParser.dgx(AppState.be.dfz("HideShowTaskBar", "True"));
            UpdateState.a = BoolParser.dgx(AppState.be.dfz("AutoUpdate", "True"));
            if (StringCompare.a(AppState.be.dfz("AutoUpdate", ""), "1", false) == 0)
            {
                UpdateState.b = true;
                UpdateState.a = true;
            }
        }
        if (CommandLineFlags.e)
            AppState.jc = false;
        if (BoolParser.caf)
            AppState.jc = true;
        // Outside command-line and caf modes, EnableMediaCheck is read. When the form is not
        // windowed and not in video creation, the HideOS thread is waited for with vq(1) per pass,
        // mt() runs, and nb(false) is called after the 'Hiding Taskbar' log line.
        if (!CommandLineFlags.e & !BoolParser.caf)
        {
            AppState.cf = BoolParser.dgx(AppState.be.dfz("EnableMediaCheck", "True"));
            if (AppState.cf)
                FileHelper.h("GameEx will check for media insertion (may affect performance)");

            if (!AppState.jc & !CategoryState.e)
            {
                if (!(hideOsThread is null))
                {
                    while (hideOsThread.IsAlive)
                    {
                        vq(1);
                    }
                    mt();
                }
                FileHelper.h("Hiding Taskbar");
                nb(false);
            }
            // CabControlFriendly is logged only while AppState.mq is true. mq was set true near
            // the top of this method.
            AppState.eg = BoolParser.dgx(AppState.be.dfz("CabControlFriendly", "False"));
            if (AppState.eg & AppState.mq)
                FileHelper.h("Using Cabinet Friendly Control System");
        }

        // MediaCenterMode chooses how ehshell is handled below. Command-line and caf modes force
        // 2, and any value other than 1 or 2 is stored back as 0 in the default case.
        McePlugin.b = ConfigReader.a("MediaCenterMode", 0);
        if (CommandLineFlags.e || BoolParser.caf)
            McePlugin.b = 2;
        FileHelper.h("Is Media Center running?");
        if (McePlugin.b == 1 || McePlugin.b == 2)
        {
            // The result of StringUtil.bl on the process array is compared with 0, and the outcome
            // only decides whether to log.
            if (StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0)
            {
                FileHelper.h("Media Center is running");
            }
        }

        FileHelper.h("Checking/Creating LCD Registry values");
        ed();
        if (BoolParser.caf && s())
            return false;
        // THUMBS under MEDIA and XFILE_CACHE under DATA are checked with FileUtil.t and passed to
        // fn when the check fails. The XFILE_CACHE call passes a trailing backslash.
        path = AppState.car + @"\MEDIA\THUMBS";
        if (!FileUtil.t(ref path)) fn(AppState.car + @"\MEDIA\THUMBS");
        path = AppState.car + @"\DATA\XFILE_CACHE";
        if (!FileUtil.t(ref path)) fn(AppState.car + @"\DATA\XFILE_CACHE\");
        // The LCD key is passed to RegistryReader.b in hive a. The two UseVMR9 values, and the
        // Uninstalled value in hive b, are written with false as the last argument, unlike the
        // true used elsewhere in this method.
        AppState.RegistryReader.b(RegistryHives.RegistryHive.a, @"Software\GameEx\LCD");
        AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Karaoke-DX\cdg", "UseVMR9", (object)0, false);
        AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Karaoke-DX\text", "UseVMR9", (object)0, false);
        AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"Software\GameEx", "Uninstalled", (object)"", false);

        // Check Media Center Exit/Start Mode
        FileHelper.h("Check Media Center Exit/Start Mode");
        switch (McePlugin.b)
        {
            // Mode 1 acts on the first run only. For each ehshell process, the main window handle
            // goes to InputState.az twice, then placement.c is set to 6 and passed by reference to
            // InputState.ba. Start-up then calls vq(3600) and vq(3500), with ed() around them.
            case 1:
                {
                    FileHelper.h("Media Center Mode 1");
                    if (StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0 && !reinitialise)
                    {
                        ed();
                        ed();
                        FileHelper.h("Minimizing Media Center");
                        global::System.Diagnostics.Process[] shells = global::System.Diagnostics.Process.GetProcessesByName("ehshell");
                        for (int i = 0; i < shells.Length; i++)
                        {
                            global::System.Diagnostics.Process shell = shells[i];
                            AppState.ha = InputState.az(shell.MainWindowHandle, bhd);
                            AppState.ha = InputState.az(shell.MainWindowHandle, placement);
                            placement.c = 6;
                            AppState.ha = InputState.ba(shell.MainWindowHandle, ref placement);
                        }
                        ed();
                        vq(3600);
                        ed();
                        vq(3500);
                    }

                    break;
                }

            // Mode 2 calls CloseMainWindow on each ehshell process, sets McePlugin.c and pauses
            // with vq(250). mediaCenterClosed then makes a later block poll until ehshell is gone
            // before going on.
            case 2:
                {
                    // Close Media Center
                    FileHelper.h("Media Center Mode 2");
                    if (StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0)
                    {
                        global::System.Diagnostics.Process[] shells = global::System.Diagnostics.Process.GetProcessesByName("ehshell");
                        for (int i = 0; i < shells.Length; i++)
                        {
                            global::System.Diagnostics.Process shell = shells[i];
                            FileHelper.h("Closing Media Center");
                            shell.CloseMainWindow();
                            McePlugin.c = true;
                            vq(250);
                            ed();
                        }
                        mediaCenterClosed = true;
                    }

                    break;
                }

            default:
                {
                    FileHelper.h("Media Center Mode 0");
                    McePlugin.b = 0;
                    break;
                }
        }
        ed();
        if (BoolParser.caf && s())
            return false;
        // custominput.ini under CONFIG supplies the controller combos. Joystick values go through
        // wc and keyboard values through wd, each with a built-in default string such as
        // '200|202|3|4|5'.
        customInput = new global::IniFile2(AppState.car + @"\CONFIG\custominput.ini");
        InputState2.cc = wc(customInput.a("JOYSTICKEXIT", "JOYSTICKEXIT", "200|202|3|4|5"));
        InputState2.cd = wc(customInput.a("INGAMEJOYSTICKCOMBO", "INGAMEJOYSTICKCOMBO", "0|1|2|3|4|5|6|7|8"));
        InputState2.af = wd(customInput.a("GLOBALESCAPEKEYCOMBO", "GLOBALESCAPEKEYCOMBO", "49|56|66|67|68"));
        InputState2.ai = customInput.a("INGAMEKEYBOARDCOMBO", "INGAMEKEYBOARDCOMBO", "121");
        // XBOXCONTROLLERGUIDEMODE must be 0, 1 or 2. Anything outside that range, such as -1 or 5,
        // becomes 1.
        AppState.l = customInput.a("XBOXCONTROLLERGUIDEMODE", "XBOXCONTROLLERGUIDEMODE", 1);
        if (AppState.l < 0 || AppState.l > 2)
            AppState.l = 1;
        // INGAMEKEYBOARDCOMBO is split on '|'. An entry is kept only when it is non-empty, passes
        // StringUtil.az, parses as an int and lies between 1 and 254, so '0|121|300' keeps only
        // 121. Parse failures are dropped entry by entry.
        string[] comboKeys = StringUtil.ax(InputState2.ai, "|");
        keyList = new global::System.Collections.ArrayList();
        foreach (string comboKey in comboKeys)
        {
            if (StringCompare.a(comboKey, "", false) != 0)
            {
                try
                {
                    if (StringUtil.az(comboKey))
                    {
                        int keyCode = int.Parse(comboKey);
                        if (keyCode > 0 && keyCode < 255)
                            keyList.Add(keyCode);
                    }
                }
                catch (global::System.Exception)
                {
                }
            }
        }

        // The array length is keyList.Count - 1 + 1, which is Count, so no kept keys gives a
        // zero-length array. The copy loop parses each boxed int back from the text that
        // ObjectText.a gives.
        InputState2.aj = new int[keyList.Count - 1 + 1];
        keyIndex = -1;
        if (keyList.Count > 0)
        {
            keyEnumerator = keyList.GetEnumerator();
            while (keyEnumerator.MoveNext())
            {
                string keyText = ObjectText.a(keyEnumerator.Current);
                keyIndex++;
                InputState2.aj[keyIndex] = int.Parse(keyText);
            }
        }
        // Start-page options are skipped in command-line mode. LaunchFlags.j forces a flat start
        // page with MAME shown; otherwise qm() returning true clears the flat page.
        if (!CommandLineFlags.e)
        {
            AppState.ia = BoolParser.dgx(ConfigReader.a("FlatStartPage", "False"));
            AppState.ga = BoolParser.dgx(ConfigReader.a("NoMAMEOnStartPage", "False"));
            if (LaunchFlags.j)
            {
                AppState.ia = true;
                AppState.ga = false;
            }
            else if (qm())
            {
                AppState.ia = false;
            }
            AppState.fl = BoolParser.dgx(ConfigReader.a("KARAOKE", "MODE", "FALSE"));
            AppState.fp = BoolParser.dgx(ConfigReader.a("showbuttons", "true"));
            AppState.fs = AppState.fp;
            AppState.fo = BoolParser.dgx(ConfigReader.a("showdatetime", "true"));
            AppState.tz = BoolParser.dgx(ConfigReader.a("Karaoke", "Enabled", "True"));
            if (AppState.dz)
                AppState.fp = false;
            AppState.gj = BoolParser.dgx(AppState.be.dfz("StartPageAni", "True"));
        }
        // JukeQueueMode goes to Capabilities.a. The MediaPlayer AudioMode is kept in bhe, where 2
        // becomes 1 when BoolParser.h() is true.
        Capabilities.a = ConfigReader.a("JukeQueueMode", 0);
        bhe = ConfigReader.a("MediaPlayer", "AudioMode", 0);
        if (bhe == 2 & BoolParser.h())
            bhe = 1;
        // ViewAlbumType is read into AppState.en. Then every ArtworkSlots.i entry from 0 through
        // the StringUtil.bl bound gets Resources.DefaultStrings.bb as its e text.
        AppState.en = AppState.be.a("INTERNAL", "ViewAlbumType", 0);
        {
            int slotCount = StringUtil.bl(ArtworkSlots.i);
            for (AppState.ha = 0; AppState.ha <= slotCount; AppState.ha++)
                ArtworkSlots.i[AppState.ha].e = Resources.DefaultStrings.bb;
        }
        // PreviewVideos sets CategoryState.c and d alike when read as a boolean. The exact text
        // '2' keeps c true and clears d.
        CategoryState.c = BoolParser.dgx(ConfigReader.a("PreviewVideos", "True"));
        CategoryState.d = CategoryState.c;
        if (StringCompare.a(ConfigReader.a("PreviewVideos", "True"), "2", false) == 0)
        {
            CategoryState.c = true;
            CategoryState.d = false;
        }
        AppState.bi = BoolParser.dgx(AppState.be.dfz("AutoDownloadDescriptions", "True"));
        if (!AppState.bi)
            FileHelper.h("GameEx will not download movie or TV data.");
        if (CategoryState.c)
            FileHelper.h("Video previews on. Warning: Only recommended on modern systems");
        // ExcludedMAMEROMs is passed through StringUtil.@as with ' ' and ''. When StringUtil.ai
        // gives more than 2, a ';' is put in front unless StringUtil.al(...,1) already yields one,
        // and at the end unless StringUtil.au(...,1) does. StringUtil.aj is then applied to the
        // whole value.
        CoreInfo.ad = StringUtil.@as(AppState.be.dfz("ExcludedMAMEROMs", ""), " ", "");
        if (StringUtil.ai(CoreInfo.ad) > 2)
        {
            if (StringCompare.a(StringUtil.al(CoreInfo.ad, 1), ";", false) != 0)
                CoreInfo.ad = ";" + CoreInfo.ad;
            if (StringCompare.a(StringUtil.au(CoreInfo.ad, 1), ";", false) != 0)
                CoreInfo.ad = CoreInfo.ad + ";";
        }
        CoreInfo.ad = StringUtil.aj(CoreInfo.ad);
        InputState2.ag = BoolParser.dgx(ConfigReader.a("EnableEscapeKeyExit", "True"));
        AppState.z = BoolParser.dgx(ConfigReader.a("StaticStartPageList", "False"));
        ed();
        if (BoolParser.caf && s())
            return false;
        // Input and display options follow, all skipped in command-line mode.
        if (!CommandLineFlags.e)
        {
            AppState.ev = ConfigReader.a("ExitGameAfter", 0);
            AppState.gy.bzy = BoolParser.dgx(ConfigReader.a("anibak", "False"));
            InputState2.w = BoolParser.dgx(ConfigReader.a("EnableCustomInput", "False"));
            InputState2.x = BoolParser.dgx(ConfigReader.a("EnableAdvCustomInput", "False"));
            InputState2.y = BoolParser.dgx(ConfigReader.a("EnableCustomJoyInput", "False"));
            AppState.ro = BoolParser.dgx(ConfigReader.a("EnableThemePicker", "True"));
            // The KEYBOARDSHUTDOWN combo is read only when EnableKeyboardShutdown is true, and
            // kept only when wd returns something other than '0' or empty. A kept combo also sets
            // InputState2.bze, which later forces the DirectInput keyboard path.
            if (BoolParser.dgx(ConfigReader.a("EnableKeyboardShutdown", "False")))
            {
                AppState.qf = wd(customInput.a("KEYBOARDSHUTDOWN", "Keys", "0"));
                if (StringCompare.a(AppState.qf, "0", false) == 0 | StringCompare.a(AppState.qf, "", false) == 0)
                    AppState.qf = "";
                else
                    InputState2.bze = true;
            }
            // Custom keyboard input sets bze and reads each action from the KEYBOARD section, with
            // '0' as default. The ADVKEYBOARD section is read only when EnableCustomInput and
            // EnableAdvCustomInput are both on.
            if (InputState2.w)
            {
                InputState2.bze = true;
                FileHelper.h("Custom Keyboard Input enabled: Getting custom codes");
                InputState2.ab.c = wd(customInput.a("KEYBOARD", "BACK", "0"));
                InputState2.ab.j = wd(customInput.a("KEYBOARD", "NextTrack", "0"));
                InputState2.ab.k = wd(customInput.a("KEYBOARD", "PrevTrack", "0"));
                InputState2.ab.bzg = wd(customInput.a("KEYBOARD", "Select", "0"));
                InputState2.ab.d = wd(customInput.a("KEYBOARD", "Shift1_Paging", "0"));
                InputState2.ab.e = wd(customInput.a("KEYBOARD", "Shift2_Volume", "0"));
                InputState2.ab.a = wd(customInput.a("KEYBOARD", "Home", "0"));
                InputState2.ab.i = wd(customInput.a("KEYBOARD", "RIGHT", "0"));
                InputState2.ab.g = wd(customInput.a("KEYBOARD", "DOWN", "0"));
                InputState2.ab.h = wd(customInput.a("KEYBOARD", "LEFT", "0"));
                InputState2.ab.f = wd(customInput.a("KEYBOARD", "UP", "0"));
                InputState2.ab.l = wd(customInput.a("KEYBOARD", "StopStartJuke", "0"));
                if (InputState2.x)
                {
                    FileHelper.h("Advanced Custom Keyboard Input enabled: Getting custom codes");
                    InputState2.ac.e = wd(customInput.a("ADVKEYBOARD", "Forward", "0"));
                    InputState2.ac.f = wd(customInput.a("ADVKEYBOARD", "Rewind", "0"));
                    InputState2.ac.b = wd(customInput.a("ADVKEYBOARD", "PageDown", "0"));
                    InputState2.ac.bzf = wd(customInput.a("ADVKEYBOARD", "PageUp", "0"));
                    InputState2.ac.d = wd(customInput.a("ADVKEYBOARD", "VolumeDown", "0"));
                    InputState2.ac.c = wd(customInput.a("ADVKEYBOARD", "VolumeUp", "0"));
                    InputState2.ac.g = wd(customInput.a("ADVKEYBOARD", "Stop", "0"));
                    InputState2.ac.h = wd(customInput.a("ADVKEYBOARD", "Play", "0"));
                }
            }
            // Custom joystick codes default to -1, except the four directions, whose defaults are
            // 200 to 203. All of them go through wc.
            if (InputState2.y)
            {
                FileHelper.h("Custom Game Device Input enabled: Getting custom codes");
                InputState2.ad.b = wc(customInput.a("JOYSTICK", "BACK", "-1"));
                InputState2.ad.i = wc(customInput.a("JOYSTICK", "NextTrack", "-1"));
                InputState2.ad.j = wc(customInput.a("JOYSTICK", "PrevTrack", "-1"));
                InputState2.ad.a = wc(customInput.a("JOYSTICK", "Select", "-1"));
                InputState2.ad.bzh = wc(customInput.a("JOYSTICK", "shift1_Paging", "-1"));
                InputState2.ad.d = wc(customInput.a("JOYSTICK", "Shift2_Volume", "-1"));
                InputState2.ad.k = wc(customInput.a("JOYSTICK", "StopStartJuke", "-1"));
                InputState2.ad.g = wc(customInput.a("JOYSTICK", "Left", "200"));
                InputState2.ad.h = wc(customInput.a("JOYSTICK", "Right", "201"));
                InputState2.ad.e = wc(customInput.a("JOYSTICK", "Up", "202"));
                InputState2.ad.f = wc(customInput.a("JOYSTICK", "Down", "203"));
            }
            InputState2.v = AppState.be.a("General", "Joystickdevice", "");
            try
            {
                // The CONFIG folder is passed to StringUtil.h when FileHelper.b reports it absent.
                // Errors are ignored.
                if (!FileHelper.b(AppState.car + @"\CONFIG"))
                    StringUtil.h(AppState.car + @"\CONFIG");
            }
            catch (global::System.Exception)
            {
            }

            // List of DirectInput scan codes for reference
            if (!reinitialise && !FileHelper.dhm(AppState.car + @"\CONFIG\scancodes.txt"))
            {
                // Scancodes.txt is written once, on the first run when the file is absent. It gets
                // 255 lines for the values 1 to 255, each being the number with '000' in front,
                // passed to StringUtil.au with 3, then four spaces and the DirectInput Key name.
                // Values with no enum member print as the number, as Enum.ToString does.
                // AppState.ha is left at 256.
                FileHelper.h("Creating Scancodes.txt (List of Directinput scan codes)");
                global::System.IO.StreamWriter scanCodeWriter;
                scanCodeWriter = FileHelper.a(AppState.car + @"\CONFIG\scancodes.txt");
                AppState.ha = 1;
                global::SlimDX.DirectInput.Key scanKey;
                do
                {
                    scanKey = (global::SlimDX.DirectInput.Key)AppState.ha;
                    scanCodeWriter.WriteLine(StringUtil.au("000" + AppState.ha.ToString(), 3) + "    " + scanKey.ToString());
                    AppState.ha = AppState.ha + 1;
                }
                while (AppState.ha <= 255);
                scanCodeWriter.Flush();
                scanCodeWriter.Close();
                scanCodeWriter.Dispose();
                scanCodeWriter = null;
            }
            // AdvancedGFX comes from the theme ini, not the main one. AppState.lh is its negation,
            // so a theme without the key leaves lh false.
            AppState.lh = !BoolParser.dgx(PathConstants.d.dfz("AdvancedGFX", "true"));
            BackgroundImages.cs = ConfigReader.a("SnapDelay", 1);
            FileHelper.h("Snap Delay set to: " + BackgroundImages.cs.ToString());
            FileHelper.h("Get other settings");
            AppState.bk = BoolParser.dgx(ConfigReader.a("EnableLaunchDialog", "True"));
            InputState2.ae = BoolParser.dgx(ConfigReader.a("DisableEscape", "FALSE"));
            AppState.cv = BoolParser.dgx(AppState.be.dfz("EnableLetterSelect", "True"));
            // Touchscreen outside caf turns off start-page animation (gj). On the first run with
            // Touchscreen_HidePointer, the cursor is hidden once. Cursor.Hide calls are counted by
            // Windows Forms, so each Hide needs a matching Show.
            if (InputState2.am & !BoolParser.caf)
            {
                AppState.gj = false;
                if (!reinitialise & InputState2.an)
                    global::System.Windows.Forms.Cursor.Hide();
            }
            AppState.cr = ConfigReader.a("ForceDailyReboot", -1);
            AppState.ie = BoolParser.dgx(ConfigReader.a("EnableAlphaPage", "false"));
            // DisableMAME sets AppState.jr, then LaunchFlags.j forces it false and ButtonState.t
            // forces it true, in that order. When both are set, t wins.
            AppState.jr = BoolParser.dgx(ConfigReader.a("DisableMAME", "false"));
            if (LaunchFlags.j)
                AppState.jr = false;
            if (ButtonState.t)
                AppState.jr = true;
            AppState.@in = BoolParser.dgx(ConfigReader.a("ShowLastGame", "True"));
            InputState2.bu = BoolParser.dgx(ConfigReader.a("DisableMouseWheel", "false"));
            if (BoolParser.dgx(ConfigReader.a("HTMLApplications", "UseHTMLApps", "true")))
            {
                AppState.jq = true;
                AppState.hk = true;
            }
            else
            {
                AppState.jq = false;
            }
            AppState.jq = false;
            if (BoolParser.dgx(ConfigReader.a("News", "Enabled", "True")))
                AppState.hk = true;
            AppState.hk = false;

            // Bezels
            BackgroundImages.cd = BoolParser.dgx(ConfigReader.a("EnableBezel", "True"));
            // BackgroundImages.ce needs EnableBezel to be above 0 when read as an int and true
            // when read as a boolean. cf comes from EnableBezelAttract alone.
            BackgroundImages.cf = BoolParser.dgx(ConfigReader.a("EnableBezelAttract", "True"));
            if (ConfigReader.a("EnableBezel", 1) > 0 & BackgroundImages.cd)
            {
                BackgroundImages.ce = true;
            }
            else
            {
                BackgroundImages.ce = false;
            }
            AppState.qk = BoolParser.dgx(ConfigReader.a("ShowVector", "True"));
            AppState.ql = BoolParser.dgx(ConfigReader.a("ShowNEOGEO", "True"));
            CoreInfo.f = BoolParser.dgx(ConfigReader.a("ShowOriginal", "False"));
            CoreInfo.g = BoolParser.dgx(ConfigReader.a("ShowAdult", "False"));
            AppState.pe = BoolParser.dgx(ConfigReader.a("Showcps", "True"));
            AppState.pf = BoolParser.dgx(ConfigReader.a("ShowAtari", "True"));
            AppState.pg = BoolParser.dgx(ConfigReader.a("ShowLightgun", "True"));
            AppState.ph = BoolParser.dgx(ConfigReader.a("ShowTrackball", "True"));
            AppState.pi = BoolParser.dgx(ConfigReader.a("Show2Player", "True"));
            AppState.pi = false;
            AppState.pj = BoolParser.dgx(ConfigReader.a("Show4Player", "True"));
            AppState.pk = BoolParser.dgx(ConfigReader.a("ShowSpinner", "True"));
            AppState.pl = BoolParser.dgx(ConfigReader.a("Showgolden", "True"));
            AppState.nl = BoolParser.dgx(ConfigReader.a("Showhorizontal", "True"));
            AppState.cx = BoolParser.dgx(ConfigReader.a("ShowNotPlayed", "True"));
            AppState.di = BoolParser.dgx(ConfigReader.a("ShowOnlineLists", "True"));
            // ShowOnlineLists sets AppState.cy to match it, while dh is cleared either way.
            if (AppState.di)
            {
                AppState.dh = false;
                AppState.cy = true;
            }
            else
            {
                AppState.dh = false;
                AppState.cy = false;
            }
            AppState.nm = BoolParser.dgx(ConfigReader.a("Showvertical", "True"));
            // ShowHorizVert values 1, 2 and 3 each clear both nl and nm. A value of 0, or any
            // other value, leaves the two flags as they were read.
            AppState.nn = ConfigReader.a("ShowHorizVert", 0);
            if (AppState.nn == 1)
            {
                AppState.nm = false;
                AppState.nl = false;
            }
            if (AppState.nn == 2)
            {
                AppState.nl = false;
                AppState.nm = false;
            }
            if (AppState.nn == 3)
            {
                AppState.nl = false;
                AppState.nm = false;
            }
            ed();
            if (BoolParser.caf && s())
                return false;
            // Software\GameEx is ensured in hives a and b, and the LCD and Emulators subkeys in
            // hive a. Each key is created through b only when dix returns false for it.
            if (!AppState.RegistryReader.dix(RegistryHives.RegistryHive.b, @"Software\GameEx"))
                AppState.RegistryReader.b(RegistryHives.RegistryHive.b, @"Software\GameEx");
            if (!AppState.RegistryReader.dix(RegistryHives.RegistryHive.a, @"Software\GameEx"))
                AppState.RegistryReader.b(RegistryHives.RegistryHive.a, @"Software\GameEx");
            if (!AppState.RegistryReader.dix(RegistryHives.RegistryHive.a, @"Software\GameEx\LCD"))
                AppState.RegistryReader.b(RegistryHives.RegistryHive.a, @"Software\GameEx\LCD");
            if (!AppState.RegistryReader.dix(RegistryHives.RegistryHive.a, @"Software\GameEx\Emulators"))
                AppState.RegistryReader.b(RegistryHives.RegistryHive.a, @"Software\GameEx\Emulators");
            // HIDEDESKTOP defaults to true and caf clears it. Only the first run logs it.
            DisplayState.d = BoolParser.dgx(AppState.be.dfz("HIDEDESKTOP", "TRUE"));
            if (BoolParser.caf) DisplayState.d = false;
            if (!reinitialise && DisplayState.d)
                FileHelper.h("Desktop set to Hide ICONS and set Background to Black");
            EmulatorRegistry.an = BoolParser.dgx(ConfigReader.a("HideZinc", "False"));
            AppState.ge = BoolParser.dgx(ConfigReader.a("UseSnapBestMatch", "True"));
            if (AppState.ge)
                FileHelper.h("Set: Find emulator artwork on best match basis");
            NavigationHistory.b = BoolParser.dgx(ConfigReader.a("EnableMediaControls", "True"));
            AppState.pd = BoolParser.dgx(ConfigReader.a("DownloadArt", "True"));
            if (!AppState.pd)
                FileHelper.h("GameEx will nor download artwork");
            // Besides setting InputState2.cm, SlikStik sets the local flag that makes the
            // first-run keyboard step call bhb.a.
            if (BoolParser.dgx(ConfigReader.a("EnableSlikStik", "False")))
            {
                InputState2.cm = true;
                FileHelper.h("SlikStik support enabled");
                // requires directinput to use slik stik.
                useDirectInputKeyboard = true;
            }
            else
            {
                InputState2.cm = false;
            }
            // Video thumbnails need a 64-bit process. IntPtr.Size is 8 only in that case, so a
            // 32-bit run always stores sq as false.
            AppState.sq = BoolParser.dgx(ConfigReader.a("EnableVideoThumbs", "True"));
            if (IntPtr.Size != 8)
                AppState.sq = false;
            // KeyboardDirectInput, or bze set by a custom or shutdown combo above, forces both the
            // local flag and bze true. The first-run keyboard step clears bze again if
            // bhb.a(false) fails.
            if (BoolParser.dgx(ConfigReader.a("KeyboardDirectInput", "False")) || InputState2.bze)
            {
                // Force directinput for keyboard action
                useDirectInputKeyboard = true;
                InputState2.bze = true;
            }
            AppState.mv = BoolParser.dgx(ConfigReader.a("aviaudio", "False"));
            // UseMediaFoundation is kept only when IsMediaFoundationMissing() returns false.
            // Otherwise mx is cleared and mw is set.
            AppState.mx = BoolParser.dgx(AppState.be.a("Display", "UseMediaFoundation", "false"));
            if (AppState.mx && IsMediaFoundationMissing())
            {
                AppState.mx = false;
                AppState.mw = true;
            }
            AppState.jo = BoolParser.dgx(ConfigReader.a("ShowListNumbers", "False"));
            PictureFlags.c = BoolParser.dgx(ConfigReader.a("PICTURES", "UseAlphaBlend", "False"));
            PictureFlags.a = BoolParser.dgx(ConfigReader.a("PICTURES", "PicturesEnabled", "False"));
            MediaFlags.a = BoolParser.dgx(ConfigReader.a("YouTube", "Enabled", "True"));
            MediaFlags.a = false;
            // PictureFlags.d starts as a copy of the StartPath text held in b.
            PictureFlags.b = ConfigReader.a("PICTURES", "StartPath", "");
            PictureFlags.d = PictureFlags.b;
            AppState.ho = BoolParser.dgx(ConfigReader.a("DisplayTitleText", "True"));
            // A SlideDuration of 0 or less becomes 7.
            AppState.ig = ConfigReader.a("Pictures", "SlideDuration", 7);
            if (AppState.ig <= 0)
                AppState.ig = 7;
            // FONTSIZE builds a scale in ControlSettings.t. Each step of a positive size
            // multiplies it by 1.085 and each step of a negative size by 0.85, for at most 20
            // steps. The scale uses the raw value, before s is clamped to -3..5. So 8 gives about
            // 1.921 while s becomes 5, and -5 gives about 0.444 while s becomes -3.
            ControlSettings.s = ConfigReader.a("FONTSIZE", 0);
            ControlSettings.t = 1.0;
            for (int step = 1; step <= 20; step++)
            {
                if (step > ControlSettings.s)
                    break;
                ControlSettings.t *= 1.085;
            }
            for (int step = -1; step >= -20; step += -1)
            {
                if (step < ControlSettings.s)
                    break;
                ControlSettings.t *= 0.85;
            }
            if (ControlSettings.s > 5)
                ControlSettings.s = 5;
            if (ControlSettings.s < -3)
                ControlSettings.s = -3;
            CoreInfo.w = false;
            CoreInfo.j = false;
            CoreInfo.k = false;
            ControlSettings.u = BoolParser.dgx(ConfigReader.a("MenuFontSameSize", "true"));
            // A positive size sets ControlSettings.v. Touchscreen or LaunchFlags.d raises s to at
            // least 2 and sets v. LaunchFlags.d is assigned from GlaunchEnabled further down, so
            // here it still holds its value from before this call.
            if (ControlSettings.s > 0)
                ControlSettings.v = true;
            if ((InputState2.am | LaunchFlags.d) & ControlSettings.s < 2)
            {
                ControlSettings.s = 2;
                ControlSettings.v = true;
            }
            AppState.lb = BoolParser.dgx(ConfigReader.a("DialogTextWhite", "False"));
            AppState.cu = BoolParser.dgx(ConfigReader.a("MakeToolbarTextWhite", "False"));
            AppState.nb = BoolParser.dgx(ConfigReader.a("DisplayTitle", "True"));
            // NoClones read as a boolean sets CoreInfo.w. The texts '1', '2' and '3' also set w,
            // and then j, k, or both j and k respectively.
            CoreInfo.w = BoolParser.dgx(ConfigReader.a("NoClones", "False"));
            if (StringCompare.a(ConfigReader.a("NoClones", "False"), "1", false) == 0)
            {
                CoreInfo.w = true;
                CoreInfo.j = true;
            }
            if (StringCompare.a(ConfigReader.a("NoClones", "False"), "2", false) == 0)
            {
                CoreInfo.w = true;
                CoreInfo.k = true;
            }
            if (StringCompare.a(ConfigReader.a("NoClones", "False"), "3", false) == 0)
            {
                CoreInfo.w = true;
                CoreInfo.k = true;
                CoreInfo.j = true;
            }
            CoreInfo.v = BoolParser.dgx(ConfigReader.a("NoAdult", "False"));
            CoreInfo.h = BoolParser.dgx(ConfigReader.a("NoMahjong", "True"));
            CoreInfo.i = BoolParser.dgx(ConfigReader.a("NoCasino", "True"));
            CoreInfo.m = BoolParser.dgx(ConfigReader.a("NoMultiScreen", "True"));
            CoreInfo.l = BoolParser.dgx(ConfigReader.a("OnlyJoystick", "False"));
            // OnlyJoystick clears pg, ph and pk after they were read from ShowLightgun,
            // ShowTrackball and ShowSpinner.
            if (CoreInfo.l)
            {
                AppState.pg = false;
                AppState.ph = false;
                AppState.pk = false;
            }
        }
        // First run only. ResumeLayout(false) resumes layout without forcing a layout pass, wg()
        // runs, and Options.caw keeps what Options.a() returns. Video creation later uses the same
        // Options.a() call to save the display mode.
        if (!reinitialise)
        {
            FileHelper.h("Start work for Form");
            base.ResumeLayout(false);
            FileHelper.h("Getting Original Screen Size");
        }
        if (!reinitialise)
        {
            wg();
            Options.caw = Options.a();
        }
        ed();
        if (BoolParser.caf && s())
            return false;

        // Track number of runs
        AppState.ha = AppState.be.a("Internal", "timesruncount", 0);
        // timesruncount counts from 1 to 24 and then wraps: a stored 24 becomes 25, which is over
        // 24, so 0 is written.
        AppState.ha = AppState.ha + 1;
        if (AppState.ha > 24)
            AppState.ha = 0;
        AppState.be.dfx("Internal", "TimesRunCount", AppState.ha);

        // Open Database Connection
        FileHelper.h("Opening Database Connection");
        FileHelper.h(ConnectionStrings.a);
        // The connection object is created from ConnectionStrings.a and stored before Open(). A
        // failed Open is only logged, with the exception message after StringUtil.cdt, so
        // ConnectionStrings.d can be left unopened for later code.
        ConnectionStrings.d = new global::System.Data.SQLite4.SQLiteConnection(ConnectionStrings.a);
        try
        {
            ConnectionStrings.d.Open();
        }
        catch (global::System.Exception openError)
        {
            FileHelper.h("Failed opening connection" + StringUtil.cdt + openError.Message);
        }
        ed();
        if (BoolParser.caf && s())
            return false;
        // The font styling keys default to empty text, so BoolParser.dgx decides their value when
        // a key is absent.
        ControlSettings.o = BoolParser.dgx(ConfigReader.a("AntiAliasFonts", ""));
        ControlSettings.n = BoolParser.dgx(ConfigReader.a("OutlineFonts", ""));
        ControlSettings.aa = BoolParser.dgx(ConfigReader.a("GradientTitleFont", ""));
        ControlSettings.z = BoolParser.dgx(ConfigReader.a("LowerCaseTitleFont", ""));
        ed();
        if (BoolParser.caf && s())
            return false;
        if (!reinitialise)
        {
            FileHelper.h("Initializing Component");
            try
            {
                // The icon is taken from the executable and cloned before the using block disposes
                // the extracted one, so the form keeps a live copy. On failure the form keeps its
                // default icon. p() then runs, on the first run only.
                using (global::System.Drawing.Icon appIcon = global::System.Drawing.Icon.ExtractAssociatedIcon(global::System.Windows.Forms.Application.ExecutablePath))
                    base.Icon = (global::System.Drawing.Icon)appIcon.Clone();
            }
            catch (global::System.Exception)
            {
            }
            p();
        }
        AppState.m = this;
        ed();
        if (BoolParser.caf && s())
            return false;

        // InputState.bg is called with 'QueryCancelAutoPlay' only while AppState.s is 0. After a
        // nonzero result, reloads skip the call.
        if (AppState.s == 0)
        {
            path = Convert.ToString("QueryCancelAutoPlay");
            AppState.s = InputState.bg(ref path);
        }

        AppState.tx = false;
        // By precedence this is !b && (!reinitialise & !tx & a). Auto update is checked only on
        // the first run, with AutoUpdate on and the '1' text not set.
        if (!UpdateState.b && !reinitialise & !AppState.tx & UpdateState.a)
        {
            try
            {
                fn(AppState.car + @"\DATA\AutoUpdate");
            }
            catch (global::System.Exception)
            {
            }
            // When DATA\AutoUpdate exists, its Config.ini decides what happens. Update true with
            // VERSION equal to the fixed text hands control to aq(true), and c returns true at
            // once. Update false rewrites Update and Version and calls dft(). Update true with any
            // other VERSION leaves the file alone.
            path = AppState.car + @"\DATA\AutoUpdate";
            if (FileUtil.t(ref path))
            {
                var updateConfig = new global::IniFile2(AppState.car + @"\DATA\AutoUpdate\Config.ini");
                if (BoolParser.dgx(updateConfig.a("SETTINGS", "Update", "FALSE")))
                {
                    if (StringCompare.a(updateConfig.a("SETTINGS", "VERSION", ""), "19.89", false) == 0)
                    {
                        FileHelper.h("Performing Auto Update");
                        aq(true);
                        return true;
                    }
                }
                else
                {
                    updateConfig.b("SETTINGS", "Update", "False");
                    updateConfig.b("SETTINGS", "Version", "");
                    updateConfig.dft();
                }
            }
        }

        // On reload, AlbumList.n moves on by 2, AudioHelper.bb gets AppState.dq by reference, dq
        // is zeroed and kv is set.
        if (reinitialise)
        {
            AlbumList.n = AlbumList.n + 2;
            AudioHelper.bb(ref AppState.dq);
            AppState.dq = 0;
            AppState.kv = true;
        }
        // With BoolParser.h(), tx set, first run and no caf, vt() is called last because of &&. If
        // it returns true, the form is closed and c returns true.
        if (BoolParser.h() & AppState.tx & !reinitialise & !BoolParser.caf && vt())
        {
            base.Close();
            return true;
        }
        if (!CommandLineFlags.e)
        {
            // Artwork scheme version
            AppState.lj = BoolParser.dgx(ConfigReader.a("AlphaChannel", "False"));
            // Theme scheme by VERSION. 2 clears dz and sets PathConstants.h. 4 sets both dz and h.
            // 3, 5 or no value (read with default -1) set dz and ea. 6 sets dz and eb and clears
            // ea. Any other value sets dz and ea. Only 2 and 4 leave h true.
            if (ConfigReader.a("VERSION", 0) == 2)
            {
                AppState.dz = false;
                PathConstants.h = true;
                AppState.ea = false;
            }
            else if (ConfigReader.a("VERSION", 0) == 4)
            {
                AppState.dz = true;
                PathConstants.h = true;
                AppState.ea = false;
            }
            else
            {
                PathConstants.h = false;
                if (ConfigReader.a("VERSION", 0) == 3 | ConfigReader.a("VERSION", 0) == 5 | ConfigReader.a("VERSION", -1) == -1)
                {
                    AppState.dz = true;
                    AppState.ea = true;
                    PathConstants.h = false;
                }
                else if (ConfigReader.a("VERSION", 0) == 6)
                {
                    AppState.dz = true;
                    AppState.eb = true;
                    AppState.ea = false;
                    PathConstants.h = false;
                }
                else
                {
                    AppState.dz = true;
                    AppState.ea = true;
                    PathConstants.h = false;
                }
            }
        }
        // AppState.t, set for version-4 themes under touchscreen, survives only when dz ended up
        // true.
        if (!AppState.dz)
            AppState.t = false;

        if (!CommandLineFlags.e)
        {
            // Different transition types
            AppState.gw = ConfigReader.a("TransitionType", 0);

            AppState.fq = false;
            AppState.fr = false;
            // WeatherConditionIcon always comes from the theme ini. Weather Enabled and
            // EnablePopUpDescriptions come from the theme ini when PathConstants.h is set,
            // otherwise from the main settings when dz is set, and otherwise stay false.
            AppState.v = BoolParser.dgx(PathConstants.d.a("Weather", "WeatherConditionIcon", "true"));
            if (PathConstants.h == true)
            {
                AppState.fq = BoolParser.dgx(PathConstants.d.a("Weather", "Enabled", "false"));
                AppState.fr = BoolParser.dgx(PathConstants.d.dfz("EnablePopUpDescriptions", "false"));
            }
            else if (AppState.dz == true)
            {
                AppState.fq = BoolParser.dgx(ConfigReader.a("Weather", "Enabled", "true"));
                AppState.fr = BoolParser.dgx(AppState.be.dfz("EnablePopUpDescriptions", "True"));
            }
        }
        BoolParser.dha();
        if (AppState.dz)
            AppState.fp = false;
        if (!CommandLineFlags.e)
        {
            // InactivityTimer is read only while tx is clear; when tx is set, bu keeps its earlier
            // value.
            if (!AppState.tx)
                AppState.bu = ConfigReader.a("InactivityTimer", 0);
            if (!ButtonState.t)
            {
                // OnQueueEndMode is read unless ButtonState.t is set. BoolParser.h() causes
                // JukeBoxMode '1' to be written, and a JukeBoxMode of 0 is raised to 1 when the
                // IsInstalled value under the given Active Setup key reads 0.
                AppState.ay = AppState.be.a("GENERAL", "OnQueueEndMode", 0);
                if (BoolParser.h())
                    AppState.be.b("General", "JukeBoxMode", "1");

                if (AppState.be.a("GENERAL", "JukeBoxMode", 0) == 0 && AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"Software\Microsoft\Active Setup\Installed Components\{6BF52A52-394A-11d3-B153-00C04F79FAA6}", "IsInstalled", 0) == 0)
                    AppState.be.dfx("GENERAL", "JukeBoxMode", 1);
                // JukeBoxMode mapping. 0 sets only Capabilities.f. 1 adds OptionFlags.a. 3 adds
                // AppState.bm as well. 4 adds JukeboxQueue.a instead of bm. 2, or any other value,
                // clears all four. ButtonState.t clears f and OptionFlags.a without reading the
                // mode.
                if (ConfigReader.a("JukeBoxMode", 0) == 0)
                {
                    Capabilities.f = true;
                    AppState.bm = false;
                    OptionFlags.a = false;
                    JukeboxQueue.a = false;
                }
                else if (ConfigReader.a("JukeBoxMode", 0) == 1)
                {
                    Capabilities.f = true;
                    OptionFlags.a = true;
                    AppState.bm = false;
                    JukeboxQueue.a = false;
                }
                else if (ConfigReader.a("JukeBoxMode", 0) == 3)
                {
                    Capabilities.f = true;
                    OptionFlags.a = true;
                    AppState.bm = true;
                    JukeboxQueue.a = false;
                }
                else if (ConfigReader.a("JukeBoxMode", 0) == 4)
                {
                    Capabilities.f = true;
                    OptionFlags.a = true;
                    AppState.bm = false;
                    JukeboxQueue.a = true;
                }
                else
                {
                    Capabilities.f = false;
                    OptionFlags.a = false;
                    AppState.bm = false;
                    JukeboxQueue.a = false;
                }
            }
            else
            {
                Capabilities.f = false;
                OptionFlags.a = false;
            }

            // LoadPlayListThread and ShufflePlayLists are copied straight into AppState.ii and
            // AlbumList.r. ii is cleared again when playlists are not loaded at start.
            if (BoolParser.dgx(ConfigReader.a("LoadPlayListThread", "False")))
                AppState.ii = true; // Turn on threaded mode
            else
                AppState.ii = false;
            if (BoolParser.dgx(ConfigReader.a("ShufflePlayLists", "False")))
            {
                AlbumList.r = true;
            }
            else
            {
                AlbumList.r = false;
            }
        }
        else
        {
            // Command-line mode stores jr as false without reading DisableMAME.
            AppState.jr = false;
        }
        if (!AppState.jr)
        {
            // MAMEPATHother and MAMEExeother are kept only as a pair whose combined path passes
            // FileUtil.bc; otherwise both are cleared.
            CoreInfo.o = ConfigReader.a("MAMEPATH", "");
            CoreInfo.q = ConfigReader.a("MAMEPATHother", "");
            CoreInfo.r = ConfigReader.a("MAMEExeother", "");
            if (StringCompare.a(CoreInfo.r, "", false) != 0 & StringCompare.a(CoreInfo.q, "", false) != 0)
            {
                path = CoreInfo.q + @"\" + CoreInfo.r;
                if (!FileUtil.bc(ref path))
                {
                    CoreInfo.r = "";
                    CoreInfo.q = "";
                }
            }
            else
            {
                CoreInfo.r = "";
                CoreInfo.q = "";
            }
        }

        // Without a theme selection, BackgroundImages.bd entries 1 to 7 get b = -1 and be is set
        // to 1. A theme-picker call keeps their values.
        if (StringCompare.a(themeSelection, "", false) == 0)
        {
            BackgroundImages.bd[1].b = -1;
            BackgroundImages.bd[2].b = -1;
            BackgroundImages.bd[3].b = -1;
            BackgroundImages.bd[4].b = -1;
            BackgroundImages.bd[5].b = -1;
            BackgroundImages.bd[6].b = -1;
            BackgroundImages.bd[7].b = -1;
            BackgroundImages.be = 1;
        }

        // Three FileUtil flags are cleared before FileUtil.p(AppState.car) is called.
        FileUtil.br = false;
        FileUtil.bt = false;
        FileUtil.bv = false;
        FileUtil.p(AppState.car);

        // Sets the artwork download folder AppState.cas. A non-empty ArtworkDownloadPath that
        // exists is used. Otherwise the built-in default folder is used, but only if it exists. If
        // neither exists, cas keeps its previous value, and the Daphne and MAME defaults below are
        // built on that.
        if (StringCompare.a(AppState.be.dfz("ArtworkDownloadPath", @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -"), "", false) == 0)
        {
            path = @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -";
            if (FileUtil.t(ref path))
            {
                AppState.cas = @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -";
                FileHelper.h("Alternate artwork download path set: " + AppState.cas);
            }
        }
        else
        {
            path = AppState.be.dfz("ArtworkDownloadPath", @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -");
            if (FileUtil.t(ref path))
            {
                AppState.cas = AppState.be.dfz("ArtworkDownloadPath", @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -");
                FileHelper.h("Alternate artwork download path set: " + AppState.cas);
            }
            else
            {
                path = @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -";
                if (FileUtil.t(ref path))
                {
                    AppState.cas = @"G:\pCloud\- GAMEEX ARTWORK DOWNLOAD PATH -";
                    FileHelper.h("Alternate artwork download path set: " + AppState.cas);
                }
            }
        }
        if (!AppState.jr)
        {
            FileHelper.h("MAME Path is: " + CoreInfo.o);
            // fi gets CoreInfo.o by reference with false; a false result is logged and sets jr.
            // The AdvanceMAME checks each set jr on failure too, and the executable line is logged
            // only when none of them failed.
            if (!fi(ref CoreInfo.o, false))
            {
                FileHelper.h("Cannot Find MAME Path: MAME Disabled");
                AppState.jr = true;
            }
            CoreInfo.z = BoolParser.dgx(ConfigReader.a("UseAdvanceMAME", ""));
            if (CoreInfo.z)
            {
                CoreInfo.ab = ConfigReader.a("AdvanceMAMEPATH", "");
                FileHelper.h("AdvanceMAME Path is: " + CoreInfo.ab);
                if (!fi(ref CoreInfo.ab, false))
                {
                    FileHelper.h("Cannot Find AdvanceMame Path: MAME Disabled");
                    AppState.jr = true;
                }
                CoreInfo.aa = ConfigReader.a("AdvanceMAMEEXE", "");
                FileHelper.h("AdvanceMAME EXE file is: " + CoreInfo.aa);
                if (!StringUtil.ca(CoreInfo.aa, "*[.]exe"))
                {
                    FileHelper.h("Invalid AdvanceMAME Executable: MAME Disabled");
                    AppState.jr = true;
                }
                path = CoreInfo.ab + @"\" + CoreInfo.aa;
                if (!FileUtil.bc(ref path))
                {
                    FileHelper.h("Cannot Find AdvanceMAME executable: MAME Disabled");
                    AppState.jr = true;
                }
                CoreInfo.ac = ConfigReader.a("AdvanceMAMEOptions", "");
                if (!AppState.jr)
                    FileHelper.h("Use AdvanceMAME on. " + CoreInfo.aa + " will launch games");
            }
        }
        AppState.jr = false;
        if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
            AppState.jr = true;
        AppState.jr = false;
        if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
            AppState.jr = true;
        // Daphne is validated in steps: the path through fi, then daphneEXE against the '*exe'
        // pattern and as a file under the path. Any executable failure starts a search for
        // daphne.exe under the path; the file name of the first hit, taken after the last
        // FileHelper.caz, is stored in the daphneexe key. Only a failing path or an empty search
        // disables Daphne.
        EmulatorRegistry.ai = BoolParser.dgx(ConfigReader.a("daphne", "Usedaphne", ""));
        if (EmulatorRegistry.ai)
        {
            EmulatorRegistry.al = ConfigReader.a("daphne", "daphnePATH", "");
            FileHelper.h("daphne Path is: " + EmulatorRegistry.al);
            bool daphneInvalid;
            daphneInvalid = false;
            if (!fi(ref EmulatorRegistry.al, false))
            {
                FileHelper.h("Cannot Find daphne Path");
                daphneInvalid = true;
            }
            if (daphneInvalid)
            {
                EmulatorRegistry.ai = false;
                EmulatorRegistry.al = "";
            }
            else
            {
                EmulatorRegistry.ak = ConfigReader.a("daphne", "daphneEXE", "");
                FileHelper.h("daphne EXE file is: " + EmulatorRegistry.ak);
                if (!StringUtil.ca(EmulatorRegistry.ak, "*exe"))
                {
                    FileHelper.h("Invalid daphne Executable");
                    daphneInvalid = true;
                }
                if (!daphneInvalid)
                {
                    path = EmulatorRegistry.al + @"\" + EmulatorRegistry.ak;
                    if (!FileUtil.bc(ref path))
                    {
                        FileHelper.h("Cannot find daphne executable");
                        daphneInvalid = true;
                    }
                }
                if (daphneInvalid)
                {
                    FileHelper.h("Searching for Daphne executable..");
                    string[] daphneFiles;
                    daphneFiles = FileHelper.a(EmulatorRegistry.al, "daphne.exe");
                    if (StringUtil.bl(daphneFiles) < 0)
                    {
                        FileHelper.h("Cannot find Daphne executable.");
                        EmulatorRegistry.ai = false;
                        EmulatorRegistry.al = "";
                    }
                    else
                    {
                        EmulatorRegistry.ak = StringUtil.ap(daphneFiles[0], StringUtil.ac(daphneFiles[0], FileHelper.caz) + 1);
                        FileHelper.h("Found " + EmulatorRegistry.ak + ". Setting.");
                        AppState.be.b("daphne", "daphneexe", EmulatorRegistry.ak);
                    }
                }
            }

            if (EmulatorRegistry.ai)
            {
                EmulatorRegistry.aj = ConfigReader.a("daphne", "daphneOptions", "");
                FileHelper.h("Use daphne on. " + EmulatorRegistry.ak + " will launch games");
                // Slot 1000 of EmulatorRegistry.bf is the Daphne entry. The same number marks
                // Daphne in the video-creation list and in the launcher entries, and its cy text
                // is set here.
                EmulatorRegistry.bf[1000].cy = "[Arcade] Laserdisc";

                // Each optional Daphne art path is cleared when it is set but fails FileUtil.t, so
                // the defaults below can replace it. The GameExtender art path also accepts an
                // existing file through FileUtil.bc.
                EmulatorRegistry.z = ConfigReader.a("Daphne", "daphnesnap", "");
                if (StringCompare.a(EmulatorRegistry.z, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.z))
                    EmulatorRegistry.z = "";
                BackgroundImages.cm = "";
                EmulatorRegistry.aa = ConfigReader.a("Daphne", "daphnebaksnap", "");
                if (StringCompare.a(EmulatorRegistry.aa, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.aa))
                    EmulatorRegistry.aa = "";
                ed();
                if (BoolParser.caf && s())
                    return false;
                AppState.az = ConfigReader.a("Daphne", "DaphneCustomGameExtenderCustomArtPath", "");
                if (StringCompare.a(AppState.az, "", false) != 0 && !FileUtil.t(ref AppState.az) && !FileUtil.bc(ref AppState.az))
                    AppState.az = "";
                EmulatorRegistry.ab = ConfigReader.a("Daphne", "daphneflyer", "");
                if (StringCompare.a(EmulatorRegistry.ab, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ab))
                    EmulatorRegistry.ab = "";
                EmulatorRegistry.ac = ConfigReader.a("Daphne", "daphnecabinet", "");
                if (StringCompare.a(EmulatorRegistry.ac, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ac))
                    EmulatorRegistry.ac = "";
                EmulatorRegistry.af = ConfigReader.a("Daphne", "daphnetitle", "");
                if (StringCompare.a(EmulatorRegistry.af, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.af))
                    EmulatorRegistry.af = "";
                EmulatorRegistry.ae = ConfigReader.a("Daphne", "daphnelogo", "");
                if (StringCompare.a(EmulatorRegistry.ae, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ae))
                    EmulatorRegistry.ae = "";
                EmulatorRegistry.ag = ConfigReader.a("Daphne", "daphnemarquee", "");
                if (StringCompare.a(EmulatorRegistry.ag, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ag))
                    EmulatorRegistry.ag = "";
                EmulatorRegistry.ah = ConfigReader.a("Daphne", "daphnepanel", "");
                if (StringCompare.a(EmulatorRegistry.ah, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ah))
                    EmulatorRegistry.ah = "";
                EmulatorRegistry.ad = ConfigReader.a("Daphne", "daphnemanual", "");
                if (StringCompare.a(EmulatorRegistry.ad, "", false) != 0 && !FileUtil.t(ref EmulatorRegistry.ad))
                    EmulatorRegistry.ad = "";
                // AppState.cas is passed to fn when FileUtil.t fails, before the Daphne defaults
                // below are built under it.
                if (!FileUtil.t(ref AppState.cas))
                {
                    // Create the download path
                    fn(AppState.cas);
                }
                // Each empty Daphne art path becomes AppState.cas\DAPHNE\<KIND>. Each level is
                // checked with FileUtil.t and passed to fn in turn, and a fixed set of FileUtil
                // flags is set. SNAP, TITLE, LOGO, MARQUEE, MANUAL, FLYER and CABINET all follow
                // this pattern.
                if (StringCompare.a(EmulatorRegistry.z, "", false) == 0)
                {
                    EmulatorRegistry.z = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.z))
                        fn(EmulatorRegistry.z);
                    EmulatorRegistry.z = EmulatorRegistry.z + @"\SNAP";
                    if (!FileUtil.t(ref EmulatorRegistry.z))
                        fn(EmulatorRegistry.z);
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                if (StringCompare.a(EmulatorRegistry.af, "", false) == 0)
                {
                    EmulatorRegistry.af = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.af))
                        fn(EmulatorRegistry.af);
                    EmulatorRegistry.af = EmulatorRegistry.af + @"\TITLE";
                    if (!FileUtil.t(ref EmulatorRegistry.af))
                        fn(EmulatorRegistry.af);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                if (StringCompare.a(EmulatorRegistry.ae, "", false) == 0)
                {
                    EmulatorRegistry.ae = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.ae))
                        fn(EmulatorRegistry.ae);
                    EmulatorRegistry.ae = EmulatorRegistry.ae + @"\LOGO";
                    if (!FileUtil.t(ref EmulatorRegistry.ae))
                        fn(EmulatorRegistry.ae);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                if (StringCompare.a(EmulatorRegistry.ag, "", false) == 0)
                {
                    EmulatorRegistry.ag = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.ag))
                        fn(EmulatorRegistry.ag);
                    EmulatorRegistry.ag = EmulatorRegistry.ag + @"\MARQUEE";
                    if (!FileUtil.t(ref EmulatorRegistry.ag))
                        fn(EmulatorRegistry.ag);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                // This runs after the marquee default has been settled, so az receives the final
                // marquee folder rather than an empty value.
                if (StringCompare.a(AppState.az, "", false) == 0 & ArtworkSlots.byr)
                {
                    AppState.az = EmulatorRegistry.ag; // Set back to the marquees for GameExtender.
                }
                if (StringCompare.a(EmulatorRegistry.ad, "", false) == 0)
                {
                    EmulatorRegistry.ad = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.ad))
                        fn(EmulatorRegistry.ad);
                    EmulatorRegistry.ad = EmulatorRegistry.ad + @"\MANUAL";
                    if (!FileUtil.t(ref EmulatorRegistry.ad))
                        fn(EmulatorRegistry.ad);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                if (StringCompare.a(EmulatorRegistry.ab, "", false) == 0)
                {
                    EmulatorRegistry.ab = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.ab))
                        fn(EmulatorRegistry.ab);
                    EmulatorRegistry.ab = EmulatorRegistry.ab + @"\FLYER";
                    if (!FileUtil.t(ref EmulatorRegistry.ab))
                        fn(EmulatorRegistry.ab);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
                if (StringCompare.a(EmulatorRegistry.ac, "", false) == 0)
                {
                    EmulatorRegistry.ac = AppState.cas + @"\DAPHNE";
                    if (!FileUtil.t(ref EmulatorRegistry.ac))
                        fn(EmulatorRegistry.ac);
                    EmulatorRegistry.ac = EmulatorRegistry.ac + @"\CABINET";
                    if (!FileUtil.t(ref EmulatorRegistry.ac))
                        fn(EmulatorRegistry.ac);
                    FileUtil.bwl = true;
                    FileUtil.bwm = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                    FileUtil.bwq = true;
                    FileUtil.bxw = true;
                    FileUtil.bxp = true;
                }
            }
        }
        if (!AppState.jr)
        {
            // AAE needs its path to pass fi and the file EmulatorRegistry.be to exist under it. On
            // success, aae.ini there gets MAIN Windowed = 0 through dfx, followed by dft(). Any
            // failure only disables AAE.
            EmulatorRegistry.bc = BoolParser.dgx(ConfigReader.a("UseAAE", "False"));
            if (EmulatorRegistry.bc)
            {
                EmulatorRegistry.bd = ConfigReader.a("AAEPATH", "");
                FileHelper.h("AAE Path is: " + EmulatorRegistry.bd);
                if (!fi(ref EmulatorRegistry.bd, false))
                {
                    FileHelper.h("Cannot Find AAE Path");
                    FileHelper.h("Disabling AAE support");
                    EmulatorRegistry.bc = false;
                }
                else
                {
                    path = EmulatorRegistry.bd + @"\" + EmulatorRegistry.be;
                    if (FileUtil.bc(ref path))
                    {
                        global::IniFile2 aaeIni = new global::IniFile2(EmulatorRegistry.bd + @"\aae.ini");
                        aaeIni.dfx("MAIN", "Windowed", 0);
                        aaeIni.dft();
                    }
                    else
                    {
                        FileHelper.h("Cannot find " + EmulatorRegistry.be);
                        FileHelper.h("Disabling aae support");
                        EmulatorRegistry.bc = false;
                    }
                }
            }
        }
        if (!AppState.jr)
        {
            // Model 3 follows the same shape: the path through fi, the executable ba under it,
            // then Model3Options (default '-fullscreen') and showModel3. Failures disable Model 3
            // only.
            EmulatorRegistry.ax = BoolParser.dgx(ConfigReader.a("UseModel3", "False"));
            if (EmulatorRegistry.ax)
            {
                EmulatorRegistry.az = ConfigReader.a("model3PATH", "");
                FileHelper.h("Model 3 Path Path is: " + EmulatorRegistry.az);
                if (!fi(ref EmulatorRegistry.az, false))
                {
                    FileHelper.h("Cannot Find Model 3 Path");
                    FileHelper.h("Disabling Model 3 support");
                    EmulatorRegistry.ax = false;
                }
                else
                {
                    path = EmulatorRegistry.az + @"\" + EmulatorRegistry.ba;
                    if (FileUtil.bc(ref path))
                    {
                        EmulatorRegistry.bb = ConfigReader.a("Model3Options", "-fullscreen");
                        EmulatorRegistry.ay = BoolParser.dgx(ConfigReader.a("showModel3", "False"));
                    }
                    else
                    {
                        FileHelper.h("Cannot find " + EmulatorRegistry.ba);
                        FileHelper.h("Disabling Model 3 support");
                        EmulatorRegistry.ax = false;
                    }
                }
            }
        }
        if (!AppState.jr)
        {
            EmulatorRegistry.at = BoolParser.dgx(ConfigReader.a("UseModel2", "False"));
            if (EmulatorRegistry.at)
            {
                EmulatorRegistry.av = ConfigReader.a("model2PATH", "");
                FileHelper.h("Model 2 Path Path Is:  " + EmulatorRegistry.av);
                if (!fi(ref EmulatorRegistry.av, false))
                {
                    FileHelper.h("Cannot Find Model 2 Path");
                    FileHelper.h("Disabling Model 2 support");
                    EmulatorRegistry.at = false;
                }
                else
                {
                    DateTime commandLineSupportDate;
                    // With AppState.dg above 1, emulator_multicpu.exe is preferred and
                    // emulator.exe is the fallback; otherwise only emulator.exe is tried. A
                    // missing executable ends start-up through AbortStartup, unlike the path
                    // failure above, which only disables Model 2.
                    if (AppState.dg > 1)
                    {
                        // Prefer the multi-CPU build on multi core systems
                        FileHelper.h("Multi Core/Hyper Threading detected. Looking for emulator_multicpu.exe");
                        if (FileHelper.dhm(EmulatorRegistry.av + @"\emulator_multicpu.exe"))
                        {
                            EmulatorRegistry.aw = "emulator_multicpu.exe";
                        }
                        else
                        {
                            FileHelper.h("Not Found. Looking for emulator.exe");
                            if (FileHelper.dhm(EmulatorRegistry.av + @"\emulator.exe"))
                            {
                                EmulatorRegistry.aw = "emulator.exe";
                            }
                            else
                            {
                                FileHelper.h("Cannot Find Model 2 executable");
                                return AbortStartup();
                            }
                        }
                    }
                    else if (FileHelper.dhm(EmulatorRegistry.av + @"\emulator.exe"))
                    {
                        EmulatorRegistry.aw = "emulator.exe";
                    }
                    else
                    {
                        FileHelper.h("Cannot Find Model 2 executable");
                        return AbortStartup();
                    }
                    FileHelper.h("Model 2 EXE file is: " + EmulatorRegistry.aw);
                    // The dhh() value from EmulatorDatabase for the executable must be later than
                    // a fixed cut-off. An equal or older value aborts start-up with false.
                    global::EmulatorDatabase model2Exe = new global::EmulatorDatabase(EmulatorRegistry.av + @"\" + EmulatorRegistry.aw);
                    commandLineSupportDate = new DateTime(2007, 5, 27);
                    // Does it support the command line
                    if (DateTime.Compare(model2Exe.dhh(), commandLineSupportDate) > 0)
                    {
                        FileHelper.h("Model 2 emulator with command line support detected");
                    }
                    else
                    {
                        FileHelper.h("Old version of model 2 emulator detected. This old version is no longer supported in GameEx. Please upgrade your version of the model 2 emulator. GameEx will now exit with errors");
                        return AbortStartup();
                    }
                    FileHelper.h("Use Model 2 on. " + EmulatorRegistry.aw + " will launch Sega Model 2 games");
                    EmulatorRegistry.au = false;
                    EmulatorRegistry.au = BoolParser.dgx(ConfigReader.a("showModel2", "False"));
                }
            }
            EmulatorRegistry.ar = BoolParser.dgx(ConfigReader.a("Usezinc", "False"));
            if (EmulatorRegistry.ar)
            {
                EmulatorRegistry.ap = ConfigReader.a("ZiNcPATH", "");
                FileHelper.h("ZiNc Path is: " + EmulatorRegistry.ap);
                if (!fi(ref EmulatorRegistry.ap, false))
                {
                    FileHelper.h("Cannot Find ZiNc Path");
                    FileHelper.h("Disabling ZiNc support");
                    EmulatorRegistry.ar = false;
                }
                else
                {
                    EmulatorRegistry.ao = ConfigReader.a("ZiNcEXE", "");
                    FileHelper.h("ZiNc EXE file is: " + EmulatorRegistry.ao);

                    // A ZiNc path failure only disables ZiNc. An executable that fails the
                    // '*[.]exe' pattern, or is absent, ends start-up through AbortStartup.
                    if (!StringUtil.ca(EmulatorRegistry.ao, "*[.]exe"))
                    {
                        FileHelper.h("Invalid ZiNc Executable");
                        return AbortStartup();
                    }
                    path = EmulatorRegistry.ap + @"\" + EmulatorRegistry.ao;
                    if (!FileUtil.bc(ref path))
                    {
                        FileHelper.h("Cannot Find ZiNc executable");
                        return AbortStartup();
                    }
                    EmulatorRegistry.aq = ConfigReader.a("ZiNcOptions", "");
                    FileHelper.h("Use ZiNc on. " + EmulatorRegistry.ao + " will launch PSX games");
                }
            }
            CoreInfo.p = ConfigReader.a("MAMEEXE", "");
            bool mameExeInvalid;
            mameExeInvalid = false;

            FileHelper.h("MAME EXE file is: " + CoreInfo.p);
            // MAMEEXE is invalid when it fails the '*[.]exe' pattern, unless BoolParser.h() holds
            // and the value is non-empty.
            if (!StringUtil.ca(CoreInfo.p, "*[.]exe") & !(BoolParser.h() & StringCompare.a(CoreInfo.p, "", false) != 0))
            {
                FileHelper.h("Invalid MAME Executable");
                mameExeInvalid = true;
            }

            // Check if file is just a path
            if (!mameExeInvalid && StringUtil.ca(CoreInfo.p, @"*\*") || StringUtil.ca(CoreInfo.p, "*/*"))
            {
                // The test above groups as (not yet invalid and contains a backslash) or (contains
                // a forward slash). A forward slash therefore marks the value invalid on its own.
                FileHelper.h("MAMEExe setting contains a path, and should only contain the MAME executable file name");
                mameExeInvalid = true;
            }
            if (!mameExeInvalid)
            {
                path = CoreInfo.o + @"\" + CoreInfo.p;
                if (!FileUtil.bc(ref path))
                {
                    FileHelper.h("Cannot Find Mame.exe");
                    mameExeInvalid = true;
                }
            }

            // Try and find a mame exe
            if (mameExeInvalid)
            {
                // The search needs CoreInfo.o to exist. When there are several mame*.exe matches
                // they are sorted with the default culture-aware string order, and the first one's
                // file name after the last FileHelper.caz replaces MAMEEXE. An exception leaves
                // the earlier values.
                FileHelper.h("Searching for MAME executable..");
                try
                {
                    if (!FileUtil.t(ref CoreInfo.o))
                    {
                        FileHelper.h("Cannot find MAME executable.");
                        AppState.jr = true;
                    }
                    else
                    {
                        string[] mameFiles;
                        mameFiles = FileHelper.a(CoreInfo.o, "mame*.exe");
                        if (StringUtil.bl(mameFiles) < 0)
                        {
                            FileHelper.h("Cannot find MAME executable.");
                            AppState.jr = true;
                        }
                        else
                        {
                            if (StringUtil.bl(mameFiles) > 0)
                                Array.Sort(mameFiles);
                            CoreInfo.p = StringUtil.ap(mameFiles[0], StringUtil.ac(mameFiles[0], FileHelper.caz) + 1);
                            FileHelper.h("Found " + CoreInfo.p + ". Setting.");
                            AppState.be.b("GENERAL", "MAMEEXE", CoreInfo.p);
                        }
                    }
                }
                catch (global::System.Exception)
                {
                }
            }

            CoreInfo.s = ConfigReader.a("ROMPATH", "");
            AppState.jr = false;
            if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                AppState.jr = true;
            AppState.jr = false;
            if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                AppState.jr = true;
            // A ROMPATH containing ';' is split. Each entry that is not blank after StringUtil.ba
            // and space removal is checked with fi, failures are logged, and the passing entries
            // are joined with ';'. With none passing, jr is set and s is emptied; otherwise
            // AppState.mu and s hold only the passing entries.
            if (StringUtil.af(CoreInfo.s, ";") > 0)
            {
                // Multiple ROM paths
                string validRomPaths;
                validRomPaths = "";
                AppState.mu = StringUtil.ax(CoreInfo.s, ";");
                int romPathCount = StringUtil.bl(AppState.mu);
                for (AppState.ha = 0; AppState.ha <= romPathCount; AppState.ha++)
                {
                    if (StringCompare.a(StringUtil.@as(StringUtil.ba(AppState.mu[AppState.ha]), " ", ""), "", false) != 0)
                    {
                        var romPath = AppState.mu[AppState.ha];
                        if (!fi(ref AppState.mu[AppState.ha], false))
                        {
                            FileHelper.h("Cannot find the ROM path: " + romPath);
                        }
                        else
                        {
                            if (StringCompare.a(validRomPaths, "", false) != 0)
                                validRomPaths += ";";
                            validRomPaths += StringUtil.ba(AppState.mu[AppState.ha]);
                        }
                        FileUtil.ab();
                    }
                }
                if (StringCompare.a(validRomPaths, "", false) == 0)
                {
                    FileHelper.h("No valid ROM paths. Disabling MAME");
                    AppState.jr = true;
                    CoreInfo.s = "";
                }
                else
                {
                    AppState.mu = StringUtil.ax(validRomPaths, ";");
                    CoreInfo.s = validRomPaths;
                    FileHelper.h("ROM Paths are: " + CoreInfo.s);
                }
                AppState.jr = false;
                if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                    AppState.jr = true;
                AppState.jr = false;
                if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                    AppState.jr = true;
            }
            else if (!fi(ref CoreInfo.s, false))
            {
                FileHelper.h("Invalid ROM Path: " + CoreInfo.s);
                AppState.jr = true;
                CoreInfo.s = "";
            }
            else
            {
                FileHelper.h("ROM Path is: " + CoreInfo.s);
            }
            AppState.jr = false;
            if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                AppState.jr = true;
            AppState.jr = false;
            if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
                AppState.jr = true;
            // With BoolParser.h(), when StringUtil.af finds 'z:\' at 1 in the path's aj text, the
            // path goes through StringUtil.@as with ('z:\', '/') and then with ('\', '/').
            if (BoolParser.h() && StringUtil.af(StringUtil.aj(CoreInfo.s), @"z:\") == 1)
                CoreInfo.s = StringUtil.@as(StringUtil.@as(CoreInfo.s, @"z:\", "/"), @"\", "/");
            if (!AppState.jr)
            {
                // Support files are looked up through fi with true as the second argument. A miss
                // is only logged, except for controls.ini: a miss there clears ControlsState.d,
                // and a hit loads Config.IniReader.
                CoreInfo.t = ConfigReader.a("CATVERLOCATION", "");
                if (!fi(ref CoreInfo.t, true))
                {
                    FileHelper.h("Catver.ini Not Found");
                }
                else
                {
                    FileHelper.h("Catver.ini is located at: " + CoreInfo.t);
                }
                if (BoolParser.dgx(ConfigReader.a("cpenabled", "true")))
                    ControlsState.d = true;
                if (ControlsState.d)
                {
                    ControlsState.e = ConfigReader.a("cppath", "\\DATA\\controls.ini");
                    if (!fi(ref ControlsState.e, true))
                    {
                        ControlsState.d = false;
                        FileHelper.h("controls.ini Not Found");
                    }
                    else
                    {
                        FileHelper.h("controls.ini is located at: " + ControlsState.e);
                        Config.IniReader = new global::IniFile2(ControlsState.e);
                    }
                }

                AppState.kp = ConfigReader.a("HistoryLocation", "\\DATA\\history.xml");
                if (!fi(ref AppState.kp, true))
                {
                    FileHelper.h("History.dat Not Found");
                }
                else
                {
                    FileHelper.h("History.dat is located at: " + AppState.kp);
                }
                CoreInfo.u = ConfigReader.a("nplayersLocation", "\\DATA\\nplayers.ini");
                if (!fi(ref CoreInfo.u, true))
                {
                    FileHelper.h("nplayers.ini Not Found");
                }
                else
                {
                    FileHelper.h("nplayers.ini is located at: " + CoreInfo.u);
                }
                AppState.qi = ConfigReader.a("commandLocation", "\\DATA\\command.dat");
                if (!fi(ref AppState.qi, true))
                {
                    FileHelper.h("command.dat Not Found");
                }
                else
                {
                    FileHelper.h("command.dat is located at: " + AppState.qi);
                }
                AppState.kq = ConfigReader.a("infoLocation", "\\DATA\\mameinfo.dat");
                if (!fi(ref AppState.kq, true))
                {
                    FileHelper.h("MAMEinfo.dat Not Found");
                }
                else
                {
                    FileHelper.h("MAMEinfo.dat is located at: " + AppState.kq);
                }
            }

            if (!AppState.jr)
            {
                BackgroundImages.di = ConfigReader.a("snappath", "");
            }
            if (!AppState.jr)
            {
                BackgroundImages.dk = ConfigReader.a("baksnappath", "");
            }
        }

        AppState.jr = false;
        if (BoolParser.dgx(ConfigReader.a("DisableMAME", "false")))
            AppState.jr = true;
        if (!AppState.jr)
        {
            ArtworkSlots.v = ConfigReader.a("GameExtenderCustomImageMAMEPath", "");
            BackgroundImages.ck = ConfigReader.a("avisnappath", "");
            BackgroundImages.cl = ConfigReader.a("MAMEVideoThemePath", "");
            BackgroundImages.co = ConfigReader.a("MAMEDefaultVideoThemePath", "");
            BackgroundImages.dj = ConfigReader.a("databasesnappath", "");
            BackgroundImages.dl = ConfigReader.a("flyerpath", "");
            BackgroundImages.dm = ConfigReader.a("cabinetpath", "");
            BackgroundImages.dn = ConfigReader.a("cabinet3dpath", "");
            AppState.pu = ConfigReader.a("titlepath", "");
            AppState.pv = ConfigReader.a("Logopath", "");
            AppState.pw = ConfigReader.a("pcbpath", "");
            AppState.px = ConfigReader.a("artworkpath", "");
            AppState.qg = ConfigReader.a("panelpath", "");
            AppState.qh = ConfigReader.a("manualpath", "");
            CoreInfo.c = ConfigReader.a("CustomMAMEFolderPath", "");
            BackgroundImages.u = ConfigReader.a("iconpath", "");
            CoreInfo.d = ConfigReader.a("MAMEFavoritesini", "");
            BackgroundImages.dh = ConfigReader.a("marqueepath", "");
        }
        ed();
        if (BoolParser.caf && s())
            return false;

        // PlayIntroSound is ignored on reload and when AppState.jg is set. ShowStatistics is
        // cleared when BoolParser.h() is true.
        asd = BoolParser.dgx(ConfigReader.a("PlayIntroSound", ""));
        if (reinitialise) asd = false;
        if (AppState.jg) asd = false;
        AppState.rq = BoolParser.dgx(ConfigReader.a("ShowStatistics", "True"));
        if (BoolParser.h()) AppState.rq = false;
        // bdm starts as a copy of bdl. Video creation and the fixed-emulator-group path clear
        // both.
        bdl = BoolParser.dgx(ConfigReader.a("ShowGameInfoPage", "True"));
        bdm = bdl;
        AppState.lx = BoolParser.dgx(ConfigReader.a("VerifyRoms", ""));
        ButtonState.n = BoolParser.dgx(ConfigReader.a("EnableRipCD", "TRUE"));
        mapCount = 0;
        if (!reinitialise)
        {
            FileHelper.h("Loading Controls.ini map file");
            // controlmap.csv in DATA is read whole and split on StringUtil.cdt. A line is used
            // when StringUtil.af finds both ',' and '|' above 0. Field 0 is parsed with '0' in
            // front, so an empty field gives 0 and '12' parses as '012', giving 12. Field 2 is
            // split on '|' into the c and bzi texts. Entries fill from index 1, and the array is
            // cut to mapCount + 1, so slot 0 stays unused.
            ask = FileHelper.dhn(AppState.car + @"\DATA\controlmap.csv");
            string[] fields, controls, lines;
            int lastLine;
            lines = StringUtil.ax(ask.ReadToEnd(), StringUtil.cdt);
            AppState.ha = 0;
            InputState2.ah = new global::InputState2.ControllerMapEntry[StringUtil.bl(lines) + 2 + 1];
            lastLine = StringUtil.bl(lines);
            for (AppState.ha = 0; AppState.ha <= lastLine; AppState.ha++)
            {
                if (StringUtil.af(StringUtil.aj(lines[AppState.ha]), ",") > 0 && StringUtil.af(StringUtil.aj(lines[AppState.ha]), "|") > 0)
                {
                    mapCount += 1;
                    fields = StringUtil.ax(lines[AppState.ha], ",");
                    InputState2.ah[mapCount].a = int.Parse("0" + fields[0].ToString());
                    InputState2.ah[mapCount].b = StringUtil.an(StringUtil.aw(fields[1]));
                    controls = StringUtil.ax(fields[2], "|");
                    InputState2.ah[mapCount].c = StringUtil.an(StringUtil.aw(controls[0]));
                    InputState2.ah[mapCount].bzi = StringUtil.an(StringUtil.aw(controls[1]));
                }
            }
            InputState2.ah = (global::InputState2.ControllerMapEntry[])ArrayHelper.a(InputState2.ah, new global::InputState2.ControllerMapEntry[mapCount + 1]);
            ask.Close();
            ask.Dispose();
            fields = null;
            controls = null;
            lines = null;
        }
        if (!AppState.jr)
        {
            // GamesFilter is only logged here. Each MAME art path is then checked through fi and
            // logged as found or not; ck is first passed to StringUtil.@as with ('/',
            // FileHelper.caz).
            AppState.ne = ConfigReader.a("GamesFilter", "");
            if (StringCompare.a(AppState.ne.ToString(), "", false) != 0)
                FileHelper.h("Filtering Games containing: " + AppState.ne);
            if (!fi(ref BackgroundImages.di, false))
            {
                FileHelper.h("Snap Path: Not Found");
            }
            else
            {
                FileHelper.h("Snap Path is: " + BackgroundImages.di);
            }
            if (!fi(ref BackgroundImages.dj, false))
            {
                FileHelper.h("Database Snap Path: Not Found");
            }
            else
            {
                FileHelper.h("Database Snap Path is: " + BackgroundImages.dj);
            }
            if (!fi(ref BackgroundImages.dk, false))
            {
                FileHelper.h("Background Snap Path: Not Found");
            }
            else
            {
                FileHelper.h("Background Snap Path is: " + BackgroundImages.dk);
            }
            BackgroundImages.ck = StringUtil.@as(BackgroundImages.ck, "/", FileHelper.caz);
            if (!fi(ref BackgroundImages.ck, false))
            {
                FileHelper.h("AVI Snap Path: Not Found");
            }
            else
            {
                FileHelper.h("AVI Snap Path is: " + BackgroundImages.ck);
            }
            // cl and co are emptied here. So while jr is false, the VIDEO_THEMES default below
            // always replaces cl, and co stays empty.
            BackgroundImages.cl = "";
            BackgroundImages.co = "";
            if (!fi(ref BackgroundImages.dl, false))
            {
                FileHelper.h("Flyer Path: Not Found");
            }
            else
            {
                FileHelper.h("Flyer Path is: " + BackgroundImages.dl);
            }
            if (!fi(ref BackgroundImages.dm, false))
            {
                FileHelper.h("Cabinet Path: Not Found");
            }
            else
            {
                FileHelper.h("Cabinet Path is: " + BackgroundImages.dm);
            }
            if (!fi(ref BackgroundImages.dn, false))
            {
                FileHelper.h("Cabinet 3D Path: Not Found");
            }
            else
            {
                FileHelper.h("Cabinet 3D Path is: " + BackgroundImages.dn);
            }
            if (!fi(ref AppState.pu, false))
            {
                FileHelper.h("Title Path: Not Found");
            }
            else
            {
                FileHelper.h("Title Path is: " + AppState.pu);
            }
            if (!fi(ref AppState.pv, false))
            {
                FileHelper.h("Title Path: Not Found");
            }
            else
            {
                FileHelper.h("Title Path is: " + AppState.pv);
            }
            if (!fi(ref AppState.pw, false))
            {
                FileHelper.h("PCB Path: Not Found");
            }
            else
            {
                FileHelper.h("PCB Path is: " + AppState.pw);
            }
            if (!fi(ref AppState.px, false))
            {
                FileHelper.h("Artwork Preview Path: Not Found");
            }
            else
            {
                FileHelper.h("Artwork Preview Path is: " + AppState.px);
            }
            ed();
            if (BoolParser.caf && s())
                return false;
            if (!fi(ref AppState.qg, false))
            {
                FileHelper.h("Panel Path: Not Found");
            }
            else
            {
                FileHelper.h("Panel Path is: " + AppState.qg);
            }
            if (!fi(ref AppState.qh, false))
            {
                FileHelper.h("Manual Path: Not Found");
            }
            else
            {
                FileHelper.h("Manual Path is: " + AppState.qh);
            }
            if (!fi(ref BackgroundImages.u, false))
            {
                FileHelper.h("Icon Path: Not Found");
            }
            else
            {
                FileHelper.h("Icon Path is: " + BackgroundImages.u);
            }
            fi(ref ArtworkSlots.v, false);
            if (!fi(ref BackgroundImages.dh, false))
            {
                FileHelper.h("Marquee Path: Not Found");
            }
            else
            {
                FileHelper.h("Marquee Path is: " + BackgroundImages.dh);
            }
            // Default MAME artwork folders in the download path
            if (StringCompare.a(BackgroundImages.di, "", false) == 0)
            {
                // Same pattern as the Daphne defaults: an empty path becomes
                // AppState.cas\MAME\<KIND>, with fn called for each level that FileUtil.t does not
                // find.
                BackgroundImages.di = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.di))
                    fn(BackgroundImages.di);
                BackgroundImages.di = BackgroundImages.di + @"\SNAP";
                if (!FileUtil.t(ref BackgroundImages.di))
                    fn(BackgroundImages.di);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(AppState.pu, "", false) == 0)
            {
                AppState.pu = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref AppState.pu))
                    fn(AppState.pu);
                AppState.pu = AppState.pu + @"\TITLE";
                if (!FileUtil.t(ref AppState.pu))
                    fn(AppState.pu);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(AppState.pv, "", false) == 0)
            {
                AppState.pv = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref AppState.pv))
                    fn(AppState.pv);
                AppState.pv = AppState.pv + @"\LOGO";
                if (!FileUtil.t(ref AppState.pv))
                    fn(AppState.pv);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(AppState.qh, "", false) == 0)
            {
                AppState.qh = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref AppState.qh))
                    fn(AppState.qh);
                AppState.qh = AppState.qh + @"\MANUAL";
                if (!FileUtil.t(ref AppState.qh))
                    fn(AppState.qh);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(BackgroundImages.dh, "", false) == 0)
            {
                BackgroundImages.dh = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.dh))
                    fn(BackgroundImages.dh);
                BackgroundImages.dh = BackgroundImages.dh + @"\MARQUEE";
                if (!FileUtil.t(ref BackgroundImages.dh))
                    fn(BackgroundImages.dh);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            // In marquee mode an empty GameExtender MAME path takes the marquee default, so this
            // block must stay after the MARQUEE block.
            if (StringCompare.a(ArtworkSlots.v, "", false) == 0 & ArtworkSlots.byr)
            {
                ArtworkSlots.v = BackgroundImages.dh; // Set back to the marquees for GameExtender.
            }
            if (StringCompare.a(BackgroundImages.dm, "", false) == 0)
            {
                BackgroundImages.dm = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.dm))
                    fn(BackgroundImages.dm);
                BackgroundImages.dm = BackgroundImages.dm + @"\CABINET";
                if (!FileUtil.t(ref BackgroundImages.dm))
                    fn(BackgroundImages.dm);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(BackgroundImages.dl, "", false) == 0)
            {
                BackgroundImages.dl = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.dl))
                    fn(BackgroundImages.dl);
                BackgroundImages.dl = BackgroundImages.dl + @"\FLYER";
                if (!FileUtil.t(ref BackgroundImages.dl))
                    fn(BackgroundImages.dl);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(BackgroundImages.u, "", false) == 0)
            {
                BackgroundImages.u = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.u))
                    fn(BackgroundImages.u);
                BackgroundImages.u = BackgroundImages.u + @"\ICON";
                if (!FileUtil.t(ref BackgroundImages.u))
                    fn(BackgroundImages.u);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            if (StringCompare.a(BackgroundImages.ck, "", false) == 0)
            {
                BackgroundImages.ck = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.ck))
                    fn(BackgroundImages.ck);
                BackgroundImages.ck = BackgroundImages.ck + @"\VIDEO";
                if (!FileUtil.t(ref BackgroundImages.ck))
                    fn(BackgroundImages.ck);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            // Unlike the other default blocks, this one also runs when cl is set but fails
            // FileUtil.t.
            if (StringCompare.a(BackgroundImages.cl, "", false) == 0 || !FileUtil.t(ref BackgroundImages.cl))
            {
                BackgroundImages.cl = AppState.cas + @"\MAME";
                if (!FileUtil.t(ref BackgroundImages.cl))
                    fn(BackgroundImages.cl);
                BackgroundImages.cl = BackgroundImages.cl + @"\VIDEO_THEMES";
                if (!FileUtil.t(ref BackgroundImages.cl))
                    fn(BackgroundImages.cl);
                FileUtil.bwl = true;
                FileUtil.bwm = true;
                FileUtil.bwq = true;
                FileUtil.bxw = true;
                FileUtil.bxp = true;
            }
            AppState.po = BoolParser.dgx(ConfigReader.a("OnlyWorking", ""));
            AppState.ps = BoolParser.dgx(ConfigReader.a("OnlyROMS", ""));
        }
        // Launcher mode is resolved in steps. GlaunchEnabled sets LaunchFlags.d. LaunchFlags.f or
        // g force it on, and g also sets c. The text '2' turns d off and sets AppState.bd; '3'
        // turns d and c on. k or ih clear all launcher flags, and i and j turn d off. Whenever d
        // or e is still on, ea is cleared.
        LaunchFlags.d = BoolParser.dgx(ConfigReader.a("GlaunchEnabled", "False"));
        if (LaunchFlags.f == true)
        {
            AppState.ea = false;
            LaunchFlags.d = true;
            AppState.bd = false;
        }
        if (LaunchFlags.g == true)
        {
            LaunchFlags.d = true;
            AppState.bd = false;
            LaunchFlags.c = true;
        }
        if (StringCompare.a(ConfigReader.a("GlaunchEnabled", "False"), "2", false) == 0)
        {
            AppState.bd = true;
            LaunchFlags.d = false;
        }
        if (StringCompare.a(ConfigReader.a("GlaunchEnabled", "False"), "3", false) == 0)
        {
            LaunchFlags.d = true;
            AppState.bd = false;
            LaunchFlags.c = true;
        }
        if (LaunchFlags.k || AppState.ih)
        {
            LaunchFlags.d = false;
            LaunchFlags.c = false;
            LaunchFlags.e = false;
            LaunchFlags.g = false;
            LaunchFlags.f = false;
        }
        if (LaunchFlags.d | LaunchFlags.e)
            AppState.ea = false;
        if (LaunchFlags.i == true)
        {
            AppState.bd = true;
            LaunchFlags.d = false;
        }
        if (LaunchFlags.j == true)
        {
            LaunchFlags.d = false;
        }
        if (LaunchFlags.d | LaunchFlags.e)
            AppState.ea = false;
        // gamebase
        GameBaseSettings.a = BoolParser.dgx(ConfigReader.a("gamebase", "enabled", "false"));
        // The gamebase enabled flag and path are read, the path goes to FileUtil.t by reference,
        // and ut() runs.
        GameBaseSettings.c = ConfigReader.a("gamebase", "path", "");
        FileUtil.t(ref GameBaseSettings.c);
        ut();

        // w() runs on the first run only, outside caf.
        if (!reinitialise & !BoolParser.caf)
            w();

        if (!CommandLineFlags.e)
        {
            AppState.bt = BoolParser.dgx(ConfigReader.a("ShowSelectionText", "True"));
            // TransitionType, read above, chooses the animation set. 0 keeps fj clear and only
            // logs which set applies, depending on dz. Any other value sets fj and resets gw to 0.
            if (AppState.gw == 0)
            {
                if (!AppState.dz)
                {
                    FileHelper.h("Using 2D Animations");
                }
                else
                {
                    FileHelper.h("Using Version 3 Themes Animations");
                }
                AppState.fj = false;
            }
            else
            {
                FileHelper.h("Using 3D Alpha Blended Animations.");
                AppState.fj = true;
                AppState.gw = 0;
            }
            // Deadzones are doubled on read and are valid from 0 to 50 after doubling. If either
            // axis is out of range, both are zeroed: Deadzonex 30 (giving 60) with Deadzoney 10
            // leaves both at 0.
            AppState.sd = ConfigReader.a("Deadzonex", 0) * 2;
            AppState.sf = ConfigReader.a("Deadzoney", 0) * 2;
            if (AppState.sd > 0 | AppState.sf > 0) FileHelper.h("Using Deadzone");
            if ((AppState.sd < 0 | AppState.sf < 0) | (AppState.sd > 50 | AppState.sf > 50))
            {
                FileHelper.h("Error: Invalid Deadzone. Deadzone disabled");
                AppState.sd = 0;
                AppState.sf = 0;
            }
            // FixToEmulatorGroup above 0 forces FixToEmuList to 0, which the next line turns into
            // -1. A stored 0 also becomes -1, and -2 becomes 0. With the default -1 and no group,
            // cn stays -1.
            EmulatorRegistry.bi = ConfigReader.a("FixToEmulatorGroup", 0);
            AppState.cn = ConfigReader.a("FixToEmuList", -1);
            if (EmulatorRegistry.bi > 0)
                AppState.cn = 0;
            if (AppState.cn == 0)
                AppState.cn = -1;
            if (AppState.cn == -2)
                AppState.cn = 0;
            // The list-image flag sh needs dz. Launcher modes clear sh, set ke and gj, and clear
            // @in.
            if (!AppState.dz)
                AppState.sh = false;
            if (LaunchFlags.d || LaunchFlags.e)
            {
                AppState.sh = false;
                AppState.ke = true;
                AppState.gj = true;
                AppState.@in = false;
            }

            // Determine resolution to use
            if (AppState.mq)
            {
                FileHelper.h("Retrieving resolution setting");
            }
            // XRESOLUTION and YRESOLUTION default to 800 and 600. Any value below 1 or above 3000
            // on either axis resets both to 800 x 600.
            AppState.fd = ConfigReader.a("XRESOLUTION", 800);
            AppState.fc = ConfigReader.a("YRESOLUTION", 600);
            if (AppState.fd < 1 || AppState.fc < 1 || AppState.fd > 3000 || AppState.fc > 3000)
            {
                if (AppState.mq)
                {
                    FileHelper.h("Invalid resolution setting specified");
                }
                if (AppState.mq)
                {
                    FileHelper.h("If set to change resoultion GameEx will use 800x600");
                }
                AppState.fd = 800;
                AppState.fc = 600;
            }
            // DontSwitchRes is overridden to false when PathConstants.h is set and md or me
            // differs from the configured size. If it is still true, fd and fc take md and me.
            AppState.hj = BoolParser.dgx(ConfigReader.a("DontSwitchRes", "False"));
            if (PathConstants.h & (!(AppState.md == AppState.fd) | !(AppState.me == AppState.fc)))
            {
                AppState.hj = false;
            }
            if (AppState.hj)
            {
                AppState.fd = AppState.md;
                AppState.fc = AppState.me;
            }
            // ControlSettings.q starts at 1.0. A positive s passes the text '1.' plus s to
            // BoolParser.a, so s = 3 passes '1.3'. A negative s passes '0.' plus its absolute
            // value and subtracts the result from 1.0, so -2 passes '0.2'. r keeps a copy.
            ControlSettings.q = 1.0;
            if (ControlSettings.s > 0)
            {
                ControlSettings.q = BoolParser.a("1." + ControlSettings.s.ToString());
            }
            else if (ControlSettings.s < 0)
            {
                ControlSettings.q = 1.0 - BoolParser.a("0." + Math.Abs(ControlSettings.s).ToString());
            }
            ControlSettings.r = ControlSettings.q;
            // A height under 400 forces arcade mode and clears resizing and windowed mode, unless
            // PathConstants.h and dz are both set.
            if (AppState.fc < 400 & !(PathConstants.h & AppState.dz))
            {
                // force arcade mode for res < 400
                AppState.mp = true;
                AppState.ir = false;
                AppState.jc = false;
            }
            // The main picture box m is hidden before fonts and layout are set up. Each chosen
            // font name is replaced by the Name of the 10-point font that ControlSettings.a
            // returns for it, which can differ from the text in the setting.
            this.m.Visible = false;
            ControlSettings.w = ConfigReader.a("Font", "Arial");
            fv();
            ed();
            if (BoolParser.caf && s())
                return false;

            // Only the general font step is wrapped in try. An exception in the title font step
            // below propagates out of c.
            try
            {
                global::System.Drawing.Font generalFont;
                generalFont = ControlSettings.a(ControlSettings.w, 10F, (global::System.Drawing.FontStyle)ConfigReader.a("FontStyle", 1));
                ControlSettings.w = generalFont.Name;
                generalFont.Dispose();
            }
            catch (global::System.Exception)
            {
            }
            FileHelper.h("Using General Font: " + ControlSettings.w);
            ControlSettings.k = ConfigReader.a("TitleFont", "Arial");
            {
                global::System.Drawing.Font titleFont;
                titleFont = ControlSettings.a(ControlSettings.k, 10F, (global::System.Drawing.FontStyle)ConfigReader.a("TitleFontStyle", 0));
                ControlSettings.k = titleFont.Name;
                titleFont.Dispose();
            }
            FileHelper.h("Using Title Font: " + ControlSettings.k);
            // Use16BitColour sets ml and turns off anti-aliased fonts in ControlSettings.o.
            if (BoolParser.dgx(ConfigReader.a("Use16BitColour", "False")))
            {
                AppState.ml = true;
                ControlSettings.o = false;
            }
            else
            {
                AppState.ml = false;
            }

            // td = fd - |256 + pm - fd|. With pm at 0 (its reload value) and fd at 800 this is 800
            // - 544 = 256; for any fd of 256 or more with pm at 0 the result is 256.
            AppState.td = AppState.fd - Math.Abs(256 + AppState.pm - AppState.fd) * 1;
            // Outside windowed and launcher modes, a size under 632 x 264 is reset to 800 x 600
            // unless PathConstants.h and dz are both set. ApplyThemeLayout then runs with the
            // final size for themes with PathConstants.h set.
            if (!AppState.jc && !LaunchFlags.d)
            {
                if ((AppState.fd < 632 || AppState.fc < 264) & !(PathConstants.h & AppState.dz))
                {
                    FileHelper.h("Resolution is not equal or greater than 632 x 264. Error");
                    FileHelper.h("If set to change resoultion GameEx will now use 800x600");
                    AppState.fd = 800;
                    AppState.fc = 600;
                }
            }
            if (PathConstants.h)
                ApplyThemeLayout(AppState.fd, AppState.fc, true, false);
            // ly starts false here; only game launcher mode sets it.
            AppState.ly = false;
            // DisplayBackgroundImage accepts 'yes', 'on' or 'true' after StringUtil.aj. Anything
            // else, including empty, clears qj.
            path = StringUtil.aj(ConfigReader.a("DisplayBackgroundImage", ""));
            if (StringCompare.a(path, "yes", false) == 0 || StringCompare.a(path, "on", false) == 0 || StringCompare.a(path, "true", false) == 0)
            {
                AppState.qj = true;
            }
            else
            {
                AppState.qj = false;
            }
            Options.c = BoolParser.dgx(ConfigReader.a("NoWaitVSync", "False"));
            AppState.kj = BoolParser.dgx(AppState.be.dfz("Sleep", "true"));
            if (AppState.kj)
            {
                FileHelper.h("GameEx will try to reduce CPU usage");
            }
            atl = false;
            atm = false;
            // Video-creation mode always ends up windowed.
            if (CategoryState.e)
                AppState.jc = true;
            // SnapBrightness is used only when StringUtil.az accepts it and it lies in 0..255.
            // Otherwise, including when empty, ra is 120.
            if (StringUtil.az(ConfigReader.a("SnapBrightness", "")))
            {
                if (ConfigReader.a("SnapBrightness", -1) >= 0 && ConfigReader.a("SnapBrightness", 0) <= 255)
                {
                    AppState.ra = int.Parse(ConfigReader.a("SnapBrightness", "120"));
                }
                else
                {
                    AppState.ra = 120;
                }
            }
            else
            {
                AppState.ra = 120;
            }
            CategoryState.r = BoolParser.dgx(ConfigReader.a("AlphaBlendVideos", "False"));
            CategoryState.r = true;
            // With gx set, the NC counter in hive b is incremented. Once it passes 2000 it is
            // reduced by 1000, so 2001 is stored as 1001.
            if (AppState.gx)
            {
                AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"SOFTWARE\GameEx", "NC", (object)(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"SOFTWARE\GameEx", "NC", 0) + 1), true);
                launchCount = AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"SOFTWARE\GameEx", "NC", 0);
                if (launchCount > 2000)
                {
                    launchCount -= 1000;
                    AppState.RegistryReader.a(RegistryHives.RegistryHive.b, @"SOFTWARE\GameEx", "NC", (object)launchCount, true);
                }
            }
            // After MediaCenterMode 2 closed ehshell, the process list is polled up to 201 times,
            // with vq(125) on each pass where StringUtil.bl gives 0 or more. vq(450) follows.
            if (mediaCenterClosed)
            {
                FileHelper.h("Waiting for Media Center to close");
                for (AppState.ha = 0; AppState.ha <= 200; AppState.ha++)
                {
                    if (StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0)
                    {
                        vq(125);
                    }
                }
                vq(450);
            }

            // Game launcher mode
            if (LaunchFlags.d)
            {
                // Game launcher mode overrides the start-page and layout flags set above. Flat
                // page, title text, weather, background image and arcade mode are turned off, py
                // and jp are set to 2, ob moves to -120, and the theme scheme flags h, dz and bd
                // are cleared.
                AppState.ia = false;
                AppState.py = 2;
                AppState.jp = 2;
                AppState.fp = false;
                AppState.fq = false;
                AppState.ly = true;
                AppState.qj = false;
                AppState.mp = false;
                FileHelper.h("Game Launcher Mode Enabled");
                AppState.ho = false;
                AppState.nb = false;
                AppState.ob = -120.0;
                AppState.ea = false;
                PathConstants.h = false;
                AppState.dz = false;
                AppState.bd = false;
            }

            // The theme media folder is searched for gameexisloading with the extensions mp4, avi,
            // mpg, mpeg and wmv, in that order. The first one found becomes CategoryState.f and
            // sets loadingVideoFound.
            if (FileUtil.ap(AppState.car + PathConstants.c + @"gameexisloading.mp4"))
            {
                CategoryState.f = AppState.car + PathConstants.c + @"gameexisloading.mp4";
                loadingVideoFound = true;
            }
            else if (FileUtil.ap(AppState.car + PathConstants.c + @"gameexisloading.avi"))
            {
                CategoryState.f = AppState.car + PathConstants.c + @"gameexisloading.avi";
                loadingVideoFound = true;
            }
            else if (FileUtil.ap(AppState.car + PathConstants.c + @"gameexisloading.mpg"))
            {
                CategoryState.f = AppState.car + PathConstants.c + @"gameexisloading.mpg";
                loadingVideoFound = true;
            }
            else if (FileUtil.ap(AppState.car + PathConstants.c + @"gameexisloading.mpeg"))
            {
                CategoryState.f = AppState.car + PathConstants.c + @"gameexisloading.mpeg";
                loadingVideoFound = true;
            }
            else if (FileUtil.ap(AppState.car + PathConstants.c + @"gameexisloading.wmv"))
            {
                CategoryState.f = AppState.car + PathConstants.c + @"gameexisloading.wmv";
                loadingVideoFound = true;
            }
            AppState.ji = PathConstants.BakSelected.Start;
            FileHelper.h("Initialising Direct3D");
            // When a video was requested at start, list type 400 and the VIDEO category are set
            // and bf(false) is called before Direct3D starts.
            if (StringCompare.a(LaunchFlags.h, "", false) != 0)
            {
                AppState.te = 400;
                bf(false);
                AppState.tx = false;
                this.m.Visible = false;
                CategoryState.j = "VIDEO";
            }
            // The registry key name is built from cipher.b on a fixed string. SetupInstalled is
            // blanked before js(...) and set to 'True' after it, so it stays blank when js throws.
            // js is skipped in video-creation mode, but the value is still set.
            AppState.RegistryReader.b(RegistryHives.RegistryHive.a, @"SOFTWARE\" + cipher.b("oeNZMcntZvw=", "YOUR_REGISTRY_CIPHER_KEY"));
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"SOFTWARE\" + cipher.b("oeNZMcntZvw=", "YOUR_REGISTRY_CIPHER_KEY"), "SetupInstalled", (object)"", true);
            if (!CategoryState.e)
            {
                js(false, reinitialise, false);
            }
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"SOFTWARE\" + cipher.b("oeNZMcntZvw=", "YOUR_REGISTRY_CIPHER_KEY"), "SetupInstalled", (object)"True", true);
            if (StringCompare.a(LaunchFlags.h, "", false) != 0)
            {
                // Play the video requested at start, after d3d initialisation
                try
                {
                    // The request is played when StringUtil.af finds 'hdhomerun' at 1 in its aj
                    // text, when FileUtil.az accepts it, or when its extension is iso. In every
                    // case the form then closes, lv is set and c returns true.
                    if (StringUtil.af(StringUtil.aj(LaunchFlags.h), "hdhomerun") == 1 || FileUtil.az(LaunchFlags.h) || StringCompare.a(StringUtil.aj(StringUtil.@as(global::System.IO.Path.GetExtension(LaunchFlags.h), ".", "")), "iso", false) == 0)
                    {
                        this.m.Visible = false;
                        global::System.Windows.Forms.PictureBox videoSurface;
                        // The picture box image goes through BitmapHelper.a by reference and is
                        // assigned back. The same pattern is used before the main loop starts at
                        // the end.
                        videoSurface = this.m;
                        global::System.Drawing.Image surfaceImage;
                        surfaceImage = videoSurface.Image;
                        BitmapHelper.a(ref surfaceImage);
                        videoSurface.Image = surfaceImage;
                        AppState.mq = false;
                        AppState.gn = base.Handle;
                        AppState.gp = this.m.Handle;
                        NavigationHistory.c = BoolParser.dgx(ConfigReader.a("EnableSound", "True"));
                        if (NavigationHistory.c)
                        {
                            FileHelper.h("Creating DirectSound Device");
                        }
                        else
                        {
                            FileHelper.h("Sound Disabled");
                        }
                        // sx() and GameList.a() prepare a one-entry list. Its first game holds the
                        // request path in d and the file name without extension in e, selected
                        // through oq = 1, before wt plays it.
                        sx();
                        GameList.a();
                        AppState.oq = 1;
                        GameList.i[1].d = LaunchFlags.h;
                        GameList.i[1].e = global::System.IO.Path.GetFileNameWithoutExtension(LaunchFlags.h);

                        // Play video
                        CategoryState.j = "VIDEO";
                        AppState.te = 400;
                        bny = false;
                        try
                        {
                            wt(false, false, "", "", false, false, false, false, 0.0, 0.0);
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                }
                catch (global::System.Exception)
                {
                }
                base.Close();
                AppState.lv = true;
                return true;
            }
            FileHelper.h("Initial Emulator Load");
            // LoadConfiguration() is the first emulator load. The emulator counts below depend on
            // EmulatorRegistry.bf as it leaves it.
            LoadConfiguration();

            if (AppState.gx)
            {
                // ase is decided only while gx is set. The first branch applies when MAME is
                // unusable or its executable is demo.exe or sleep.exe, Daphne is off or am is set,
                // and slot 500 is inactive: hy below 2 keeps ase true, otherwise ase needs at most
                // one active emulator. In the other branch, hy below 1 keeps ase true, otherwise
                // ase needs none.
                if ((AppState.jr | StringCompare.a(StringUtil.aj(CoreInfo.p), "demo.exe", false) == 0 | StringCompare.a(StringUtil.aj(CoreInfo.p), "sleep.exe", false) == 0) & (!EmulatorRegistry.ai || EmulatorRegistry.am) & !EmulatorRegistry.bf[500].af)
                {
                    if (AppState.hy < 2)
                    {
                        ase = true;
                    }
                    else
                    {
                        ase = true;
                        int activeEmulators;
                        activeEmulators = 0;
                        // Counts slots 1 to 300 that are active and whose command in the
                        // Emulator_<n> section gives a StringUtil.af result below 1 for both
                        // sleep.exe and demo.exe.
                        for (int emu = 1; emu <= 300; emu++)
                        {
                            if (EmulatorRegistry.bf[emu].af && StringUtil.af(StringUtil.aj(AppState.be.a("Emulator_" + emu.ToString(), "command", "")), "sleep.exe") < 1 & StringUtil.af(StringUtil.aj(AppState.be.a("Emulator_" + emu.ToString(), "command", "")), "demo.exe") < 1)
                            {
                                activeEmulators += 1;
                            }
                        }
                        if (activeEmulators > 1)
                            ase = false;
                    }
                }
                else if (AppState.hy < 1)
                {
                    ase = true;
                }
                else
                {
                    ase = true;
                    int activeEmulators;
                    activeEmulators = 0;
                    for (int emu = 1; emu <= 300; emu++)
                    {
                        if (EmulatorRegistry.bf[emu].af && StringUtil.af(StringUtil.aj(AppState.be.a("Emulator_" + emu.ToString(), "command", "")), "sleep.exe") < 1 & StringUtil.af(StringUtil.aj(AppState.be.a("Emulator_" + emu.ToString(), "command", "")), "demo.exe") < 1)
                            activeEmulators += 1;
                    }
                    if (activeEmulators > 0)
                        ase = false;
                }
            }
            // The Internal NIC counter limits how often ase can stay true. Values 0 to 9 are
            // incremented and saved, and 10 clears ase. A stored 9 is saved as 10, and the next
            // start sees 10.
            if (ase)
            {
                int nicCount;
                nicCount = AppState.be.a("Internal", "NIC", 0);
                if (nicCount < 10)
                {
                    nicCount = nicCount + 1;
                    AppState.be.dfx("Internal", "NIC", nicCount);
                }
                else
                {
                    ase = false;
                }
            }
        }
        else
        {
            // Command-line branch. With gx, the form is shown maximised after vq(2600), and made
            // topmost unless BoolParser.h() is true; without gx it stays hidden. The Media Center
            // poll here runs up to 126 passes and ends with vq(400), and then the HideOS thread is
            // waited for.
            if (!BoolParser.caf)
            {
                if (AppState.gx)
                {
                    vq(2600);
                    base.Visible = true;
                    base.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
                    ed();
                    if (!BoolParser.h())
                        base.TopMost = true;
                    ed();
                }
                else
                {
                    base.Visible = false;
                }
            }
            ed();
            if (BoolParser.caf && s())
                return false;
            if (mediaCenterClosed)
            {
                FileHelper.h("Waiting for Media Center to close");
                for (AppState.ha = 0; AppState.ha <= 125; AppState.ha++)
                {
                    if (StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0)
                    {
                        vq(125);
                    }
                }
                vq(400);
            }
            if (hideOsThread != null)
            {
                while (hideOsThread.IsAlive)
                {
                    vq(4);
                }
            }
        }

        // When tx is set, the GameEx_Background Run value is blanked, and under caf start-up ends
        // with false.
        if (AppState.tx)
        {
            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Microsoft\Windows\CurrentVersion\Run", "GameEx_Background", (object)"", true);
            if (BoolParser.caf)
            {
                return false;
            }
        }

        AppState.gx = false;
        AppState.tx = false;
        AppState.br = "";

        if (!CategoryState.e)
        {
            ed();
        }
        if (BoolParser.caf && s())
            return false;
        // lf() runs outside command-line and video-creation modes, and sy() only on the first run.
        // Both are skipped under caf.
        if (!BoolParser.caf)
        {
            if (!CommandLineFlags.e & !CategoryState.e)
                lf();
            if (!reinitialise)
                sy();
        }
        // Startup video, skipped when jg is set or in video-creation, command-line or caf modes. A
        // CategoryState.f video plays on the first run, or on reload when the theme loading video
        // was found. Otherwise StartupVideo is tried as a file, then as a path relative to
        // AppState.car when both ':' checks pass, then through FileUtil.t. Each start creates a
        // foreground thread running xc.
        if (!AppState.jg && !CategoryState.e && !CommandLineFlags.e && !BoolParser.caf)
        {
            if (StringCompare.a(CategoryState.f, "", false) != 0)
            {
                if (!reinitialise || loadingVideoFound)
                {
                    FileHelper.h("Playing Startup Video On Thread");
                    atb = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(xc));
                    CategoryState.i = false;
                    atb.IsBackground = false;
                    atb.Start();
                }
            }
            else
            {
                var startupVideo = ConfigReader.a("StartupVideo", @"c:\startupcideo\d.avi");
                if (FileUtil.bc(ref startupVideo))
                {
                    if (!CategoryState.e && !reinitialise)
                    {
                        FileHelper.h("Playing Startup Video On Thread");
                        atb = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(xc));
                        CategoryState.i = false;
                        atb.IsBackground = false;
                        atb.Start();
                    }
                }
                else
                {
                    bool relativeVideoFound;
                    relativeVideoFound = false;
                    if (StringCompare.a(ConfigReader.a("StartupVideo", ""), "", false) != 0 && StringCompare.a(StringUtil.aq(ConfigReader.a("StartupVideo", ""), 2, 1), ":", false) != 0 && StringUtil.af(ConfigReader.a("StartupVideo", ""), ":") <= 0 && FileHelper.dhm(StringUtil.@as(AppState.car + @"\" + ConfigReader.a("StartupVideo", ""), @"\\", FileHelper.caz)))
                    {
                        relativeVideoFound = true;
                        if (!CategoryState.e && !reinitialise)
                        {
                            // Only the relative-path case sets CategoryState.i to true. The
                            // CategoryState.f and absolute-file cases set it false, and the
                            // FileUtil.t case leaves it unchanged.
                            CategoryState.i = true;
                            FileHelper.h("Playing Startup Video On Thread");
                            atb = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(xc));
                            atb.IsBackground = false;
                            atb.Start();
                        }
                    }
                    if (!relativeVideoFound)
                    {
                        startupVideo = ConfigReader.a("StartupVideo", @"c:\startupcideo\d.avi");
                        if (FileUtil.t(ref startupVideo) && !CategoryState.e && !reinitialise)
                        {
                            FileHelper.h("Playing Startup Video on thread");
                            atb = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(xc));
                            atb.IsBackground = false;
                            atb.Start();
                        }
                    }
                }
            }
        }

        ed();
        if (BoolParser.caf && s())
            return false;
        ed();
        if (BoolParser.caf && s())
            return false;
        string tvVideoPaths;
        // TVVideoPath is split on ';'. Each folder that passes FileUtil.t is appended after
        // FileUtil.be and StringUtil.aj, followed by ';'. So two valid folders give
        // ';<first>;<second>;' and none gives ';'. OtherVideoPath builds AppState.x the same way.
        tvVideoPaths = AppState.be.a("GENERAL", "TVVideoPath", "");
        AppState.w = ";";
        {
            string[] tvPaths;
            tvPaths = StringUtil.ax(tvVideoPaths, ";");
            for (int i = 0; i < tvPaths.Length; i++)
            {
                string tvPath = tvPaths[i];
                if (FileUtil.t(ref tvPath))
                {
                    AppState.w = AppState.w + StringUtil.aj(FileUtil.be(tvPath + FileHelper.caz)) + ";";
                }
            }
        }
        string otherVideoPaths;
        otherVideoPaths = AppState.be.a("GENERAL", "OtherVideoPath", "");
        AppState.x = ";";
        {
            string[] otherPaths;
            otherPaths = StringUtil.ax(otherVideoPaths, ";");
            for (int i = 0; i < otherPaths.Length; i++)
            {
                string otherPath = otherPaths[i];
                if (FileUtil.t(ref otherPath))
                {
                    AppState.x = AppState.x + StringUtil.aj(FileUtil.be(otherPath + FileHelper.caz)) + ";";
                }
            }
        }
        // NoGameInfo is forced on when CoreInfo.k was set by NoClones '2' or '3'.
        AppState.qo = BoolParser.dgx(ConfigReader.a("NoGameInfo", ""));
        if (CoreInfo.k)
            AppState.qo = true;
        // GameFilter is kept only when StringUtil.af finds ';' in its aj text and GameFilterOn is
        // true.
        if (StringUtil.af(StringUtil.aj(ConfigReader.a("GameFilter", "")), ";") > 0)
        {
            AppState.pt = ConfigReader.a("GameFilter", "");
        }
        else
        {
            AppState.pt = "";
        }
        // A DoNotFilterROMS value containing ';' becomes one array entry per part, each passed
        // through aj and ba. Otherwise it becomes a single entry, which may be empty.
        if (StringUtil.af(StringUtil.aj(ConfigReader.a("DoNotFilterROMS", "")), ";") > 0)
        {
            CoreInfo.e = StringUtil.ax(ConfigReader.a("DoNotFilterROMS", ""), ";");

            int lastRom = StringUtil.bl(CoreInfo.e);
            for (AppState.ha = 0; AppState.ha <= lastRom; AppState.ha++)
            {
                CoreInfo.e[AppState.ha] = StringUtil.ba(StringUtil.aj(CoreInfo.e[AppState.ha]));
            }
        }
        else
        {
            CoreInfo.e = new string[1];
            CoreInfo.e[0] = StringUtil.aj(ConfigReader.a("DoNotFilterROMS", ""));
        }
        if (!BoolParser.dgx(ConfigReader.a("GameFilterOn", "")))
        {
            AppState.pt = "";
        }
        if (!AppState.jr)
        {
            AppState.sw = false;
        }

        ArtworkSlots.j = false;
        if (!CommandLineFlags.e && !BoolParser.caf)
        {
            // The GameExtender port defaults to 8383. Custom images are on when
            // GameExtenderCustomImage is true or when marquee mode forces them.
            auc = AppState.be.a("GameExTender", "port", 8383);
            ArtworkSlots.j = BoolParser.dgx(AppState.be.a("GameExTender", "GameExtenderCustomImage", "FALSE"));
            if (ArtworkSlots.byr)
            {
                ArtworkSlots.j = true;
            }
            // The not-found image must exist as a file, and its extension, after the '.' is
            // removed and aj applied, must be png, jpg or gif. Otherwise it is cleared and a log
            // line is written.
            ArtworkSlots.k = AppState.be.a("GameExTender", "GameExtenderImageNotFound", "");
            if (StringCompare.a(ArtworkSlots.k, "", false) != 0)
            {
                if (!FileUtil.bc(ref ArtworkSlots.k))
                {
                    FileHelper.h("Invalid GameExtender not found image");
                    ArtworkSlots.k = "";
                }
                else
                {
                    string extension = StringUtil.aj(StringUtil.@as(global::System.IO.Path.GetExtension(ArtworkSlots.k), ".", ""));
                    if (StringCompare.a(extension, "png", false) == 0 || StringCompare.a(extension, "jpg", false) == 0 || StringCompare.a(extension, "gif", false) == 0)
                    {
                        FileHelper.h("GameExtender Not found snap: " + ArtworkSlots.k);
                    }
                    else
                    {
                        FileHelper.h("Invalid GameExtender not found image");
                        ArtworkSlots.k = "";
                    }
                }
            }
            if (!reinitialise & !BoolParser.caf)
            {
                // GameExtender built in server.
                if (BoolParser.dgx(AppState.be.a("GameExTender", "ENABLED", "FALSE")) | ArtworkSlots.byr)
                {
                    // On the first run outside caf, ENABLED or marquee mode starts the server. rg
                    // is set, an old Extenderlog.txt under LogDirectory is removed through
                    // FileHelper.dhl, and gm runs on a background thread at below-normal priority,
                    // with aub holding the IPADDRESS value.
                    AppState.rg = true;
                    FileHelper.h("Starting GameExtender Server on: " + ObjectText.dnk(auc));
                    try
                    {
                        if (FileHelper.dhm(AppState.LogDirectory + @"Extenderlog.txt"))
                        {
                            FileHelper.dhl(StringUtil.@as(AppState.LogDirectory + @"Extenderlog.txt", @"\", FileHelper.caz));
                        }
                    }
                    catch (global::System.Exception)
                    {
                    }
                    FileHelper.e("Starting GameExtender on: " + ObjectText.dnk(auc));
                    if (ArtworkSlots.j)
                    {
                        FileHelper.h("GameExtender using specific custom images for systems.");
                        FileHelper.e("GameExtender using specific custom images for systems.");
                    }
                    aub = AppState.be.a("GameExTender", "IPADDRESS", "127.0.0.1");
                    ArtworkSlots.e = new global::System.Threading.Thread(gm);
                    ArtworkSlots.e.IsBackground = true;
                    ArtworkSlots.e.Priority = global::System.Threading.ThreadPriority.BelowNormal;
                    ArtworkSlots.e.Start();
                }
            }

            // eBook Quality, TimeFormat and the saved list positions follow. The positions are
            // read with ConfigReader.b and the rest with ConfigReader.a.
            AppState.kb = AppState.be.a("eBook", "Quality", 0);
            AppState.hd = BoolParser.dgx(ConfigReader.a("TimeFormat", "True"));
            // Saved list positions are used only when StringUtil.az accepts the text and
            // StringUtil.c of it is above 0; empty or non-positive values keep the current
            // numbers. An Emulator index above the StringUtil.bl bound of bf becomes 0.
            if (StringUtil.az(ConfigReader.b("GameListTop", "")) && StringUtil.c(ConfigReader.b("GameListTop", "1")) > 0)
            {
                AppState.np = int.Parse(ConfigReader.b("GameListTop", ""));
            }
            if (StringUtil.az(ConfigReader.b("SelectedGame", "")) && StringUtil.c(ConfigReader.b("SelectedGame", "1")) > 0)
            {
                AppState.oq = int.Parse(ConfigReader.b("SelectedGame", ""));
            }
            if (StringUtil.az(ConfigReader.b("ListType", "")) && StringUtil.c(ConfigReader.b("ListType", "0")) > 0)
            {
                AppState.te = int.Parse(ConfigReader.b("ListType", "0"));
            }
            if (StringUtil.az(ConfigReader.b("Emulator", "")) && StringUtil.c(ConfigReader.b("Emulator", "0")) > 0)
            {
                EmulatorRegistry.bl = int.Parse(ConfigReader.b("Emulator", "0"));
                if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
                    EmulatorRegistry.bl = 0;
            }
            AppState.pc = ConfigReader.b("SpecialFilter", "");
            AppState.kz = AppState.pc;
            AppState.rc = ConfigReader.b("CatFilter", "");
            AppState.rd = ConfigReader.b("ManuFilter", "");
            AppState.re = ConfigReader.b("YearFilter", "");
            // Attract-mode values: MuteEmuAttractMode and EmusAttractMode as booleans,
            // AttractModeAudio with default 2, MAMEAudioMode with default 1.
            AttractState.d = BoolParser.dgx(ConfigReader.a("MuteEmuAttractMode", "False"));
            AttractState.c = BoolParser.dgx(ConfigReader.a("EmusAttractMode", "False"));
            AttractState.e = ConfigReader.a("AttractModeAudio", 2);
            CoreInfo.n = ConfigReader.a("MAMEAudioMode", 1);
            AppState.nw = ConfigReader.a("INTERNAL", "YearListTop", 1);
            AppState.nv = ConfigReader.a("INTERNAL", "ManuListTop", 1);
            AppState.nu = ConfigReader.a("INTERNAL", "catListTop", 1);
            AppState.os = ConfigReader.a("INTERNAL", "Yearselectedgame", 1);
            AppState.ot = ConfigReader.a("INTERNAL", "Manuselectedgame", 1);
            AppState.ou = ConfigReader.a("INTERNAL", "catselectedgame", 1);
            AppState.ny = ConfigReader.a("INTERNAL", "NameSelectedGame", 1);
            AppState.kh = ConfigReader.b("ROMName", "");
            AppState.io = ConfigReader.b("ROMName2", "");
            AppState.nz = ConfigReader.a("INTERNAL", "NameListTop", 1);

            // An empty first list entry resets list type, selection and top to 0, 1 and 1;
            // otherwise py is set to 2.
            if (StringCompare.a(GameList.i[1].d, "", false) == 0)
            {
                AppState.te = 0;
                AppState.oq = 1;
                AppState.np = 1;
            }
            else
            {
                AppState.py = 2; // draw start page
            }

            // Menu option flags follow. HideUpdateList is forced on when jr is set.
            AppState.ki = BoolParser.dgx(ConfigReader.a("AllowImperfect", "True"));
            AppState.lk = BoolParser.dgx(ConfigReader.a("HideUpdateList", "False"));
            if (AppState.jr)
                AppState.lk = true;
            AppState.ll = BoolParser.dgx(ConfigReader.a("DisableExit", "False"));
            AppState.an = BoolParser.dgx(ConfigReader.a("DisableChangeView", "False"));
            AppState.pp = BoolParser.dgx(ConfigReader.a("HideStandBy", "False"));
            AppState.pq = BoolParser.dgx(ConfigReader.a("HideHibernate", "False"));
            // MediaCenterOpenCheck sets hq only for MediaCenterMode 2 with ehshell.exe present
            // under FileUtil.ax()\ehome. Command-line mode then forces hq on and caf forces it
            // off, in that order.
            if (BoolParser.dgx(ConfigReader.a("MediaCenterOpenCheck", "True")))
            {
                AppState.hq = true;
                if (McePlugin.b == 1 || McePlugin.b == 0)
                {
                    AppState.hq = false;
                }
                if (!FileHelper.dhm(FileUtil.ax() + @"\ehome\ehshell.exe"))
                {
                    AppState.hq = false;
                }
            }
            else
            {
                AppState.hq = false;
            }
            if (CommandLineFlags.e)
                AppState.hq = true;
            if (BoolParser.caf) AppState.hq = false;
            AppState.gs = BoolParser.dgx(ConfigReader.a("DisableRemoveGame", "False"));
            AppState.lf = BoolParser.dgx(ConfigReader.a("HideShutDown", "False"));
            AppState.lg = BoolParser.dgx(ConfigReader.a("HideRestart", "False"));
            AppState.jv = BoolParser.dgx(ConfigReader.a("HideLogoff", "False"));
            BackgroundImages.cp = BoolParser.dgx(ConfigReader.a("HideCreateSnaps", "False"));
            // HideCreateSnaps is forced on when EmulatorRegistry.v is set without dz, or when
            // BoolParser.h() is true.
            if (EmulatorRegistry.v && !AppState.dz)
            {
                BackgroundImages.cp = true;
            }
            AppState.le = BoolParser.dgx(ConfigReader.a("EnableFavorites", "True"));
            if (BoolParser.h() == true)
            {
                BackgroundImages.cp = true;
            }
        }
        // avp is 8 in arcade mode without ControlSettings.v, and 0 otherwise. MenuFontSameSize
        // adds 2 further down.
        if (AppState.mp && !ControlSettings.v)
            avp = 8;
        else
            avp = 0;

        ed();
        if (BoolParser.caf && s())
            return false;
        AppState.fa = BoolParser.dgx(ConfigReader.a("SortMAMEThe", "True"));
        AppState.fb = BoolParser.dgx(ConfigReader.a("SortEmuThe", "True"));
        McePlugin.a = BoolParser.dgx(ConfigReader.a("ShowMCEExport", "True"));
        bool savedLogging;

        // In launcher modes, dd(false) runs with AppState.mq cleared. The catch drops failures, so
        // mq is always restored.
        if (LaunchFlags.d | LaunchFlags.e)
        {
            savedLogging = AppState.mq;
            AppState.mq = false;
            try
            {
                dd(false);
            }
            catch (global::System.Exception)
            {
            }
            AppState.mq = savedLogging;
        }
        AppState.ce = BoolParser.dgx(ConfigReader.a("EnableOtherSystems", "True"));
        // When the update list is not hidden and jr is clear, ld is set and lk is turned on.
        if (AppState.lk == false && AppState.jr == false)
        {
            AppState.ld = true;
            AppState.lk = true;
        }
        bool mameExeExists;
        string mameExePath;
        long mameFileSize;
        global::EmulatorDatabase mameFileInfo;
        DateTime mameFileModified;
        string mameDrive;
        global::System.IO.TextWriter batchWriter;
        global::System.Diagnostics.Process helpProcess;
        string helpOutput, mameVersion, intermediateVersion;
        int versionStart, versionEnd, suffixStart, suffixEnd;
        string[] helpLines;
        int lastHelpLine;
        if (!CommandLineFlags.e)
        {
            mameExeExists = true;
            mameExePath = CoreInfo.o + @"\" + CoreInfo.p;
            mameExeExists = FileUtil.bc(ref mameExePath);
            // MAME probing is skipped when jr is set, when the executable is absent, or when
            // MAMEEXE after aj is sleep.exe, demo.exe or empty.
            if (!AppState.jr && StringCompare.a(StringUtil.aj(CoreInfo.p), "sleep.exe", false) != 0 && StringCompare.a(StringUtil.aj(CoreInfo.p), "demo.exe", false) != 0 && StringCompare.a(StringUtil.aj(CoreInfo.p), "", false) != 0)
            {
                if (mameExeExists)
                {
                    // Versioning
                    mameFileSize = 0L;
                    mameFileInfo = null;
                    mameFileModified = new DateTime(2000, 1, 1);
                    mameExePath = CoreInfo.o + @"\" + CoreInfo.p;
                    // Size and modified time come from EmulatorDatabase on the executable; with
                    // BoolParser.h() and a path starting with '/', 'z:' is put in front. If
                    // FileUtil.bc fails, they stay at 0 and a fixed DateTime.
                    if (FileUtil.bc(ref mameExePath))
                    {
                        if (BoolParser.h() & StringCompare.a(StringUtil.aq(CoreInfo.o, 1, 1), "/", false) == 0)
                        {
                            mameFileInfo = new global::EmulatorDatabase("z:" + CoreInfo.o + @"\" + CoreInfo.p);
                        }
                        else
                        {
                            mameFileInfo = new global::EmulatorDatabase(CoreInfo.o + @"\" + CoreInfo.p);
                        }
                        mameFileSize = mameFileInfo.a();
                        mameFileModified = mameFileInfo.dhh();
                    }
                    try
                    {
                        // -help is run only when one cached INTERNAL key differs. MAMEis32Bit and
                        // MAMEVersion must be non-empty, and MAMEPath, MAMEFileSize and
                        // MAMEFileModified must equal the current values after aj. A changed
                        // executable size or timestamp therefore triggers the run again.
                        if (!(StringCompare.a(AppState.be.b("MAMEis32Bit", ""), "", false) != 0 & StringCompare.a(AppState.be.b("MAMEVersion", ""), "", false) != 0 & StringCompare.a(StringUtil.aj(AppState.be.b("MAMEPath", "")), StringUtil.aj(CoreInfo.o), false) == 0 & StringCompare.a(StringUtil.aj(AppState.be.b("MAMEFileSize", "")), StringUtil.aj(mameFileSize.ToString()), false) == 0 & StringCompare.a(StringUtil.aj(AppState.be.b("MAMEFileModified", "")), StringUtil.aj(mameFileModified.ToString()), false) == 0))
                        {
                            FileHelper.h("Running: " + CoreInfo.p + " -help");
                            try
                            {
                                mameDrive = "";

                                // runit.bat in DATA is rewritten with the encoding in asq. It gets
                                // a blank line, @ECHO OFF, StringUtil.al(path, 2) when the path
                                // matches '?[:]*' or has ':' at position 2, a CD into the folder,
                                // and the -help command redirected to help.txt.
                                batchWriter = new global::System.IO.StreamWriter(global::System.IO.File.Create(StringUtil.@as(AppState.car + @"\DATA\runit.bat", @"\", FileHelper.caz)), asq);
                                batchWriter.WriteLine("");
                                batchWriter.WriteLine("@ECHO OFF");
                                if (StringUtil.ca(CoreInfo.o, "?[:]*"))
                                {
                                    batchWriter.WriteLine(StringUtil.al(CoreInfo.o, 2));
                                    mameDrive = StringUtil.al(CoreInfo.o, 2);
                                }
                                else if (StringUtil.ai(CoreInfo.o) > 2 && StringCompare.a(StringUtil.aq(CoreInfo.o, 2, 1), ":", false) == 0)
                                {
                                    batchWriter.WriteLine(StringUtil.al(CoreInfo.o, 2));
                                    mameDrive = StringUtil.al(CoreInfo.o, 2);
                                }
                                batchWriter.WriteLine("CD \"" + CoreInfo.o + "\"");
                                batchWriter.WriteLine(CoreInfo.p + " -help > \"" + CoreInfo.o + @"\help.txt""");
                                batchWriter.Flush();
                                batchWriter.Close();
                                batchWriter.Dispose();
                                batchWriter = null;
                                // The -help output is captured directly: no window, no shell,
                                // standard output redirected and read to the end. FileUtil.bb
                                // decides between the full path and the bare file name. A start
                                // failure leaves helpOutput empty, which is logged as an error.
                                helpProcess = new global::System.Diagnostics.Process();
                                helpProcess.StartInfo.Arguments = "-help";
                                mameExePath = CoreInfo.o + FileHelper.caz + CoreInfo.p;
                                if (FileUtil.bb(ref mameExePath))
                                {
                                    helpProcess.StartInfo.FileName = CoreInfo.o + FileHelper.caz + CoreInfo.p;
                                }
                                else
                                {
                                    helpProcess.StartInfo.FileName = CoreInfo.p;
                                }
                                helpProcess.StartInfo.CreateNoWindow = true;
                                helpProcess.StartInfo.RedirectStandardOutput = true;
                                helpProcess.StartInfo.UseShellExecute = false;
                                helpOutput = "";
                                try
                                {
                                    helpProcess.Start();
                                    helpOutput = helpProcess.StandardOutput.ReadToEnd();
                                }
                                catch (global::System.Exception)
                                {
                                }
                                if (StringCompare.a(helpOutput, "", false) != 0)
                                {
                                    mameVersion = "";
                                    intermediateVersion = "";
                                    // The version starts one past the position StringUtil.af
                                    // returns for 'v0.' and ends at the next space. If a 'u' or
                                    // 'a' comes before that space, the end moves to it, and the
                                    // text from after it up to the next space becomes
                                    // intermediateVersion, with its value stored in CoreInfo.y.
                                    // mameVersion and CoreInfo.x come from the text between start
                                    // and end.
                                    versionStart = StringUtil.af(StringUtil.aj(helpOutput), "v0.");
                                    if (versionStart > 0)
                                    {
                                        versionStart = versionStart + 1;
                                        versionEnd = StringUtil.ae(versionStart, StringUtil.aj(helpOutput), " ");
                                        if (StringUtil.ae(versionStart, StringUtil.aj(helpOutput), "u") < versionEnd)
                                        {
                                            versionEnd = StringUtil.ae(versionStart, StringUtil.aj(helpOutput), "u");
                                            suffixStart = versionEnd + 1;
                                            suffixEnd = StringUtil.ae(suffixStart, StringUtil.aj(helpOutput), " ");
                                            intermediateVersion = StringUtil.aq(helpOutput, suffixStart, suffixEnd - suffixStart);
                                            if (StringUtil.az(intermediateVersion))
                                            {
                                                CoreInfo.y = BoolParser.a(intermediateVersion);
                                            }
                                        }
                                        if (StringUtil.ae(versionStart, StringUtil.aj(helpOutput), "a") < versionEnd)
                                        {
                                            versionEnd = StringUtil.ae(versionStart, StringUtil.aj(helpOutput), "a");
                                            suffixStart = versionEnd + 1;
                                            suffixEnd = StringUtil.ae(suffixStart, StringUtil.aj(helpOutput), " ");
                                            intermediateVersion = StringUtil.aq(helpOutput, suffixStart, suffixEnd - suffixStart);
                                            if (StringUtil.az(intermediateVersion))
                                            {
                                                CoreInfo.y = BoolParser.a(intermediateVersion);
                                            }
                                        }
                                        mameVersion = StringUtil.aq(helpOutput, versionStart, versionEnd - versionStart);
                                        CoreInfo.x = BoolParser.a(mameVersion);
                                    }
                                    bool hasOutput = StringCompare.a(helpOutput, "", false) != 0;
                                    mameExePath = CoreInfo.o + @"\" + CoreInfo.p;
                                    // The cache keys are refreshed whenever output arrived or the
                                    // file still exists, with MAMEis32Bit stored as 'False'. An
                                    // unchanged executable is then not probed on the next start.
                                    if (hasOutput | FileUtil.bc(ref mameExePath))
                                    {
                                        AppState.be.b("INTERNAL", "MAMEEXE", CoreInfo.p);
                                        AppState.be.b("INTERNAL", "MAMEPATH", CoreInfo.o);
                                        AppState.be.b("INTERNAL", "MAMEFileModified", mameFileModified.ToString());
                                        AppState.be.b("INTERNAL", "MAMEFileSize", mameFileSize.ToString());
                                        AppState.be.b("INTERNAL", "MAMEPromptUpdate", "True");
                                        AppState.be.b("INTERNAL", "MAMEis32Bit", "False");
                                    }
                                    if (CoreInfo.x > 0.0)
                                    {
                                        if (CoreInfo.y == 0.0)
                                        {
                                            FileHelper.h("Detected MAME Version as: " + mameVersion);
                                        }
                                        else
                                        {
                                            FileHelper.h("Detected MAME Version as: " + mameVersion + " Intermediate: " + intermediateVersion);
                                        }

                                        // BezelVersion comes from CoreInfo.x and y. Below 0.107 or
                                        // above 0.6 gives '1'. Above 0.141, or exactly 0.141 with
                                        // y of 4 or more, gives '3', or '30' from 0.212 up.
                                        // Anything else gives '2'. So 0.106 gives '1', 0.139 gives
                                        // '2', 0.141 with y 4 gives '3', and 0.215 gives '30'.
                                        if (CoreInfo.x < 0.107 | CoreInfo.x > 0.6)
                                        {
                                            AppState.be.b("INTERNAL", "BezelVersion", "1");
                                        }
                                        else if (CoreInfo.x > 0.141 || (CoreInfo.x == 0.141 & CoreInfo.y >= 4.0))
                                        {
                                            if (CoreInfo.x >= 0.212)
                                            {
                                                AppState.be.b("INTERNAL", "BezelVersion", "30");
                                            }
                                            else
                                            {
                                                AppState.be.b("INTERNAL", "BezelVersion", "3");
                                            }
                                        }
                                        else
                                        {
                                            AppState.be.b("INTERNAL", "BezelVersion", "2");
                                        }
                                        AppState.be.b("INTERNAL", "MAMEVersion", mameVersion);
                                    }

                                    // When StringUtil.af finds StringUtil.cdt in the output, every
                                    // line is copied to the log between the --BEGIN-- and --END--
                                    // markers.
                                    if (StringUtil.af(helpOutput, StringUtil.cdt) > 0)
                                    {
                                        helpLines = StringUtil.ax(helpOutput, StringUtil.cdt);
                                        FileHelper.h("");
                                        FileHelper.h("Now Outputing " + CoreInfo.p + " -Help");
                                        FileHelper.h("");
                                        FileHelper.h("");
                                        FileHelper.h("--BEGIN--");
                                        lastHelpLine = StringUtil.bl(helpLines);
                                        for (AppState.ha = 0; AppState.ha <= lastHelpLine; AppState.ha++)
                                        {
                                            FileHelper.h(helpLines[AppState.ha]);
                                        }
                                        helpLines = null;
                                        FileHelper.h("--END--");
                                        FileHelper.h("");
                                        FileHelper.h("");
                                    }
                                }
                                else
                                {
                                    FileHelper.h("ERROR while doing: " + CoreInfo.p + " - help");
                                }
                            }
                            catch (global::System.Exception helpError)
                            {
                                FileHelper.h("Exception while doing: " + CoreInfo.p + " -help");
                                FileHelper.h(helpError.Message);
                            }
                        }
                    }
                    catch (global::System.Exception)
                    {
                    }
                }
            }
        }
        try
        {
            // Whether or not the probe ran, the stored MAMEVersion is read back into CoreInfo.x,
            // and BezelVersion is set to '30' for 0.212 and up. A parse error is ignored.
            CoreInfo.x = BoolParser.a(AppState.be.a("INTERNAL", "MAMEVersion", "0"));
            if (CoreInfo.x >= 0.212)
                AppState.be.b("INTERNAL", "BezelVersion", "30");
        }
        catch (global::System.Exception)
        {
        }

        // MameOptions is only read and logged here.
        CoreInfo.ae = ConfigReader.a("MameOptions", "");
        FileHelper.h("MAME CMD options: " + CoreInfo.ae);
        bool changeResolution;

        // Video-creation mode ends start-up here with true. It needs ffmpeg.exe in AppState.car,
        // fills the dep() dialog with every usable system, and then loops on the user's choices
        // until the dialog closes or a batch finishes.
        if (CategoryState.e)
        {
            // Video creation mode
            bdl = false;
            bdm = false;

            ed();
            if (!FileHelper.dhm(AppState.car + @"\ffmpeg.exe"))
            {
                // Without ffmpeg.exe, a message is shown through StringUtil.bf and c returns true.
                // The form closes only when AppState.a() is true.
                StringUtil.bf("FFMPEG.exe not found in application folder. Cannot create videos.", 48, "Cannot Creaate Videos");
                if (AppState.a())
                {
                    AppState.lv = true;
                    base.Close();
                }
                return true;
            }
            SystemInfo.deo().dep().Show();
            SystemInfo.deo().dep().p.Items.Clear();
            SystemInfo.deo().dep().Enabled = false;
            if (!AppState.jr)
            {
                SystemInfo.deo().dep().t.Text = "MAME";
                ed();
                hi("", "", "", false, false);
                hh("", "", "", false, false);
            }
            this.e.Enabled = false;
            this.d.Enabled = false;
            SystemInfo.deo().dep().t.Text = "Loading Emulators";
            ed();
            LoadConfiguration();
            SystemInfo.deo().dep().t.Text = "Validating Emulators - Please Wait";
            ed();
            AppState.mq = false;
            dd(false);
            // systemIds runs parallel to the dialog list p. It holds 0 for MAME when that row was
            // added, the slot number for each emulator, and 1000 for Daphne at the end.
            // selectedIndex maps into it by position.
            global::System.Collections.ArrayList systemIds = new global::System.Collections.ArrayList();
            if (!AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
            {
                SystemInfo.deo().dep().p.Items.Add("MAME");
                SystemInfo.deo().dep().t.Text = "MAME";
                systemIds.Add(0);
                ed();
            }
            // Only slots up to 999 are scanned. An active emulator with an empty cg is listed if,
            // after GameList.a() and da(true, emu) have each run twice, the first entry has a d or
            // p text and an e text.
            for (int lastEmu = StringUtil.bl(EmulatorRegistry.bf), emu = 1; emu <= lastEmu; emu++)
            {
                if (emu > 999)
                    break;
                if (EmulatorRegistry.bf[emu].af & StringCompare.a(EmulatorRegistry.bf[emu].cg, "", false) == 0)
                {
                    SystemInfo.deo().dep().t.Text = EmulatorRegistry.bf[emu].ai;
                    ed();
                    GameList.a();
                    da(true, emu);
                    GameList.a();
                    da(true, emu);
                    if ((StringCompare.a(GameList.i[1].d, "", false) != 0 | StringCompare.a(GameList.i[1].p, "", false) != 0) & StringCompare.a(GameList.i[1].e, "", false) != 0)
                    {
                        SystemInfo.deo().dep().p.Items.Add(EmulatorRegistry.bf[emu].ai);
                        systemIds.Add(emu);
                    }
                }
            }
            if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai)
            {
                SystemInfo.deo().dep().t.Text = "Daphne";
                systemIds.Add(1000);
                ed();
                SystemInfo.deo().dep().p.Items.Add("Daphne");
            }
            SystemInfo.deo().dep().t.Text = "";
            ed();
            // With no system listed, a message is shown and c returns true.
            if (SystemInfo.deo().dep().p.Items.Count < 1)
            {
                StringUtil.bf("No systems found. Cannot create videos.", 48, "Cannot Creaate Videos");
                if (AppState.a())
                {
                    AppState.lv = true;
                    base.Close();
                }
                return true;
            }
            SystemInfo.deo().dep().Enabled = true;
            SystemInfo.deo().dep().p.SelectedIndex = 0;
            int loadedIndex = -2;
            int requestedIndex = -1;
            int selectedIndex, systemCount;
            bool overwrite;
            bool cancelled = false;
            SystemInfo.deo().dep().m = false;
            SystemInfo.deo().dep().bpn = false;
            SystemInfo.deo().dep().y.Visible = true;
            // Each outer pass waits, calling vq(2) and ed(), while the dialog exists, until its m
            // flag is set. If m is clear at that point the dialog was closed, and the loop ends.
            // bpo opens a folder, bpn makes one video, and anything else runs the whole selected
            // system.
            while (true)
            {
                while (SystemInfo.deo().dep().Created)
                {
                    vq(2);
                    ed();
                    if (SystemInfo.deo().dep().m)
                        break;
                }

                changeResolution = SystemInfo.deo().dep().u.Checked;
                if (!SystemInfo.deo().dep().m)
                    break;
                selectedIndex = SystemInfo.deo().dep().p.SelectedIndex;
                systemCount = SystemInfo.deo().dep().p.Items.Count;
                LaunchFlags.w = -1.0;
                if (SystemInfo.deo().dep().bpo)
                {
                    // Open the output folder
                    SystemInfo.deo().dep().m = false;
                    SystemInfo.deo().dep().bpo = false;
                    // The Daphne test is positional: Daphne must be configured and the last row
                    // selected. The other branches check for an id from 1 to 999, and for MAME at
                    // row 0.
                    if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai & systemCount - 1 == selectedIndex)
                    {
                        try
                        {
                            StringUtil.bk("explorer.exe \"" + EmulatorRegistry.z + "\"", 1, false, -1);
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                    else if (Convert.ToInt32(systemIds[selectedIndex]) > 0 && Convert.ToInt32(systemIds[selectedIndex]) < 1000)
                    {
                        try
                        {
                            EmulatorRegistry.bl = Convert.ToInt32(systemIds[selectedIndex]);
                            StringUtil.bk("explorer.exe \"" + EmulatorRegistry.bf[EmulatorRegistry.bl].ax + "\"", 1, false, -1);
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                    else if (!AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & selectedIndex == 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
                    {
                        try
                        {
                            StringUtil.bk("explorer.exe \"" + BackgroundImages.ck + "\"", 1, false, -1);
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                    continue;
                }
                if (SystemInfo.deo().dep().bpn)
                {
                    // Create a video for a single game
                    SystemInfo.deo().dep().m = false;
                    SystemInfo.deo().dep().bpn = false;
                    // loadedIndex records which system's list is loaded, so choosing the same row
                    // again reuses the game list in deq() without reloading it.
                    requestedIndex = selectedIndex;

                    if (loadedIndex != requestedIndex)
                    {
                        if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai & systemCount - 1 == selectedIndex)
                        {
                            GameList.a();
                            hm();
                        }
                        else if (!AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & selectedIndex == 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
                        {
                            GameList.a();
                            AppState.pc = "";
                            AppState.kz = "";
                            hh("", "", "", false, false);
                        }
                        else if (Convert.ToInt32(systemIds[selectedIndex]) > 0 && Convert.ToInt32(systemIds[selectedIndex]) < 1000)
                        {
                            EmulatorRegistry.bl = Convert.ToInt32(systemIds[selectedIndex]);
                            GameList.a();
                            da(true, EmulatorRegistry.bl);
                        }
                        loadedIndex = requestedIndex;
                        SystemInfo.deo().deq().z.Enabled = false;
                        SystemInfo.deo().deq().g = -1;
                        SystemInfo.deo().deq().ab.Items.Clear();
                        // The game dialog list takes the e text of each GameList.i entry from 1 up
                        // to the first empty one.
                        for (int lastGame = StringUtil.bl(GameList.i), game = 1; game <= lastGame; game++)
                        {
                            if (StringCompare.a(GameList.i[game].e, "", false) == 0)
                            {
                                break;
                            }
                            SystemInfo.deo().deq().ab.Items.Add(GameList.i[game].e);
                        }
                    }
                    SystemInfo.deo().deq().Show();
                    SystemInfo.deo().deq().Visible = false;
                    SystemInfo.deo().deq().ShowDialog();
                    // A negative deq().g means no game was chosen. Otherwise oq becomes g + 1,
                    // because dialog rows start at 0 and GameList.i starts at 1.
                    if (SystemInfo.deo().deq().g < 0)
                        continue;
                    AppState.oq = SystemInfo.deo().deq().g + 1;

                    // An existing mng, avi or mp4 video for the game in the target folder triggers
                    // the overwrite prompt. Any answer other than 6 skips this game.
                    overwrite = false;
                    if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai & systemCount - 1 == selectedIndex)
                    {
                        if (FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".avi") | FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mp4"))
                        {
                            overwrite = true;
                        }
                    }
                    else if (Convert.ToInt32(systemIds[selectedIndex]) > 0 && Convert.ToInt32(systemIds[selectedIndex]) < 1000)
                    {
                        if (FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".avi") | FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mp4"))
                        {
                            overwrite = true;
                        }
                    }
                    else if (!AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & selectedIndex == 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
                    {
                        if (FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".avi") | FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mng") | FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mp4"))
                        {
                            overwrite = true;
                        }
                    }
                    if (overwrite && StringUtil.bf("File exists. " + StringUtil.cdt + StringUtil.cdt + "Overwrite?", 36, null) != 6)
                    {
                        SystemInfo.deo().deq().g = -1;
                        continue;
                    }
                    SystemInfo.deo().dep().Enabled = false;
                    ed();
                    LaunchFlags.w = -1.0;
                    // Daphne games go through oq(), emulator games through LaunchGame(false), and
                    // MAME through RunGame(""). Exceptions from oq() and LaunchGame are dropped,
                    // and the dialog is enabled again afterwards.
                    if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai & systemCount - 1 == selectedIndex)
                    {
                        try
                        {
                            oq();
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                    else if (Convert.ToInt32(systemIds[selectedIndex]) > 0 && Convert.ToInt32(systemIds[selectedIndex]) < 1000)
                    {
                        try
                        {
                            LaunchGame(false);
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                    else if (!AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & selectedIndex == 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
                    {
                        RunGame("");
                    }
                    SystemInfo.deo().deq().g = -1;
                    SystemInfo.deo().dep().Enabled = true;
                    ed();
                    continue;
                }

                // Create videos for every game of the selected system
                SystemInfo.deo().dep().Close();
                ed();
                // Batch path: the dialog has closed. With the resolution box ticked, 640x480 and
                // then 800x600 are tried at 60, 59, 120, 144 and 100 in turn. If none succeeds,
                // changeResolution is cleared, so nothing is restored later.
                if (changeResolution)
                {
                    originalDisplay = Options.a();
                    if (!Options.a(640, 480, 60) && !Options.a(640, 480, 59) && !Options.a(640, 480, 120) && !Options.a(640, 480, 144) && !Options.a(640, 480, 100) && !Options.a(800, 600, 60) && !Options.a(800, 600, 59) && !Options.a(800, 600, 120) && !Options.a(800, 600, 144) && !Options.a(800, 600, 100))
                    {
                        changeResolution = false;
                    }
                    ed();
                    vq(500);
                    ed();
                }
                if (StringCompare.a(EmulatorRegistry.ak, "", false) != 0 & StringCompare.a(EmulatorRegistry.al, "", false) != 0 & EmulatorRegistry.ai & systemCount - 1 == selectedIndex)
                {
                    GameList.a();
                    hm();
                    // Daphne batch: every game from 1 up to the first entry with an empty d or e
                    // is recorded unless a video already exists. An exception from oq(), a nonzero
                    // InputState.ax(27), or nv() returning true cancels the rest.
                    for (int lastGame = StringUtil.bl(GameList.i), game = 1; game <= lastGame; game++)
                    {
                        AppState.oq = game;
                        if (StringCompare.a(GameList.i[game].d, "", false) == 0 | StringCompare.a(GameList.i[game].e, "", false) == 0)
                        {
                            break;
                        }
                        if (!FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".avi") & !FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(EmulatorRegistry.z + @"\" + GameList.i[AppState.oq].d + ".mp4"))
                        {
                            LaunchFlags.w = -1.0;
                            if (changeResolution)
                            {
                                // Before each recording, the preferred mode is applied again in
                                // the same order, ending with 800x600 at 100 if all else fails,
                                // followed by vq(2000).
                                if (!Options.a(640, 480, 60) && !Options.a(640, 480, 59) && !Options.a(640, 480, 120) && !Options.a(640, 480, 144) && !Options.a(640, 480, 100) && !Options.a(800, 600, 60) && !Options.a(800, 600, 59) && !Options.a(800, 600, 120) && !Options.a(800, 600, 144))
                                    Options.a(800, 600, 100);
                                ed();
                                vq(2000);
                                ed();
                            }
                            try
                            {
                                oq();
                            }
                            catch (global::System.Exception)
                            {
                                cancelled = true;
                                break;
                            }
                            if (InputState.ax(27) != 0 || nv())
                            {
                                cancelled = true;
                                break;
                            }
                        }
                    }
                }
                // The emulator batch runs only when not cancelled and the id is from 1 to 999. It
                // uses the same skip and cancel rules, through LaunchGame(false).
                if (!cancelled && Convert.ToInt32(systemIds[selectedIndex]) > 0 && Convert.ToInt32(systemIds[selectedIndex]) < 1000)
                {
                    EmulatorRegistry.bl = Convert.ToInt32(systemIds[selectedIndex]);
                    GameList.a();
                    da(true, EmulatorRegistry.bl);
                    LaunchFlags.w = -1.0;

                    for (int lastGame = StringUtil.bl(GameList.i), game = 1; game <= lastGame; game++)
                    {
                        AppState.oq = game;
                        if (StringCompare.a(GameList.i[game].d, "", false) == 0)
                        {
                            break;
                        }
                        if (!FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".avi") & !FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(EmulatorRegistry.bf[EmulatorRegistry.bl].ax + @"\" + GameList.i[AppState.oq].d + ".mp4"))
                        {
                            LaunchFlags.w = -1.0;
                            if (changeResolution)
                            {
                                if (!Options.a(640, 480, 60) && !Options.a(640, 480, 59) && !Options.a(640, 480, 120) && !Options.a(640, 480, 144) && !Options.a(640, 480, 100) && !Options.a(800, 600, 60) && !Options.a(800, 600, 59) && !Options.a(800, 600, 120) && !Options.a(800, 600, 144))
                                    Options.a(800, 600, 100);
                                ed();
                                vq(2000);
                                ed();
                            }
                            try
                            {
                                LaunchGame(false);
                            }
                            catch (global::System.Exception)
                            {
                                cancelled = true;
                                break;
                            }
                            if (InputState.ax(27) != 0 || nv())
                            {
                                cancelled = true;
                                break;
                            }
                        }
                    }
                }

                // The MAME batch also skips games whose o text is non-empty, and runs RunGame("").
                if (!cancelled && !AppState.jr & StringCompare.a(CoreInfo.p, "", false) != 0 & StringCompare.a(CoreInfo.o, "", false) != 0 & StringCompare.a(CoreInfo.s, "", false) != 0 & selectedIndex == 0 & StringCompare.a(GameList.k[1].e, "", false) != 0)
                {
                    GameList.a();
                    AppState.pc = "";
                    AppState.kz = "";
                    hh("", "", "", false, false);

                    for (int lastGame = StringUtil.bl(GameList.i), game = 1; game <= lastGame; game++)
                    {
                        AppState.oq = game;
                        if (StringCompare.a(GameList.i[game].d, "", false) == 0)
                        {
                            break;
                        }
                        if (!FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".avi") & !FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mng") & !FileHelper.dhm(BackgroundImages.ck + @"\" + GameList.i[AppState.oq].d + ".mp4") && StringCompare.a(GameList.i[AppState.oq].o, "", false) == 0)
                        {
                            LaunchFlags.w = -1.0;
                            if (changeResolution)
                            {
                                if (!Options.a(640, 480, 60) && !Options.a(640, 480, 59) && !Options.a(640, 480, 120) && !Options.a(640, 480, 144) && !Options.a(640, 480, 100) && !Options.a(800, 600, 60) && !Options.a(800, 600, 59) && !Options.a(800, 600, 120) && !Options.a(800, 600, 144))
                                    Options.a(800, 600, 100);
                                ed();
                                vq(2000);
                                ed();
                            }
                            try
                            {
                                RunGame("");
                            }
                            catch (global::System.Exception)
                            {
                                cancelled = true;
                                break;
                            }
                            if (InputState.ax(27) != 0 || nv())
                            {
                                cancelled = true;
                                break;
                            }
                        }
                    }
                }
                // A batch run ends the outer loop after one pass, whichever branch ran.
                break;
            }
            // Both the cancelled and the finished paths restore the saved display mode when it was
            // changed and close the form when AppState.a() is true, then return true.
            if (cancelled)
            {
                if (AppState.a())
                {
                    AppState.lv = true;
                    base.Close();
                }
                if (changeResolution)
                {
                    ed();
                    Options.a(originalDisplay);
                    ed();
                    ed();
                    changeResolution = false;
                }
                return true;
            }
            if (changeResolution)
            {
                ed();
                Options.a(originalDisplay);
                ed();
                ed();
                changeResolution = false;
            }
            if (AppState.a())
            {
                AppState.lv = true;
                base.Close();
            }
            return true;
        }
        // Command-line launch: the single entry CommandLineFlags.f becomes GameList.i[1] and
        // GameList.q, CoreInfo.n is set to 0, and timers a, f, e and d stop. The s marker picks
        // the route: no marker goes to RunGame(""), [APP] to ol(true, u), and [EMU] to
        // Constants(...) and then ot(). [DAPHNE] matches none of these here.
        if (CommandLineFlags.e)
        {
            CoreInfo.n = 0; // Don't launch emulator
            GameList.a();
            GameList.i[1] = CommandLineFlags.f;
            GameList.q = GameList.i[1];
            AppState.oq = 1;
            this.a.Enabled = false;
            this.f.Enabled = false;
            this.e.Enabled = false;
            this.d.Enabled = false;
            if (StringCompare.a(CommandLineFlags.f.s, "[EMU]", false) != 0 & StringCompare.a(CommandLineFlags.f.s, "[DAPHNE]", false) != 0 & StringCompare.a(CommandLineFlags.f.s, "[APP]", false) != 0)
            {
                base.Visible = false;
                ed();
                RunGame("");
            }
            if (StringCompare.a(CommandLineFlags.f.s, "[APP]", false) == 0)
            {
                base.Visible = false;
                ed();
                AppState.oq = 1;
                ol(true, CommandLineFlags.f.u);
            }
            if (StringCompare.a(CommandLineFlags.f.s, "[EMU]", false) == 0)
            {
                base.Visible = false;
                ed();
                EmulatorRegistry.bl = CommandLineFlags.f.u;
                EmulatorRegistry.bf[CommandLineFlags.f.u].cy = "";
                Constants(false, CommandLineFlags.f.u, "", "", "", "", false, true, false, false, true, false);
                GameList.i[1] = CommandLineFlags.f;
                GameList.q = GameList.i[1];
                AppState.oq = 1;
                ot();
            }
            ed();
            vq(200);
            ed();
            // When hq is set and ehshell is running, lv is set unless aua is alive. Each ehshell
            // process is killed, with pauses of vq(3000) and vq(400), and MediaCenterMode becomes
            // 2.
            if (AppState.hq && StringUtil.bl(global::System.Diagnostics.Process.GetProcessesByName("ehshell")) >= 0)
            {
                FileHelper.h("Detected Media Center launched");
                bool markForClose;
                markForClose = true;
                if (aua != null && aua.IsAlive)
                {
                    markForClose = false;
                }
                if (markForClose)
                    AppState.lv = true;
                global::System.Diagnostics.Process[] shells = global::System.Diagnostics.Process.GetProcessesByName("ehshell");
                for (int i = 0; i < shells.Length; i++)
                {
                    global::System.Diagnostics.Process shell = shells[i];
                    FileHelper.h("Killing Media Center");
                    shell.Kill();
                    McePlugin.c = true;
                    vq(3000);
                    ed();
                    vq(400);
                }
                McePlugin.b = 2;
            }
            if (AppState.a())
            {
                AppState.lv = true;
                base.Close();
            }
            return true;
        }
        skipIntro = false;
        // SkipIntro 'yes', 'on' or 'true' after aj jumps the intro state: nf 5, of 0, oh 5000, ng
        // 5, and ni and ob each moved by 114. With ob at -150 from a reload, it becomes -36.
        string skipIntroSetting = StringUtil.aj(ConfigReader.a("SkipIntro", ""));
        if (StringCompare.a(skipIntroSetting, "yes", false) == 0 || StringCompare.a(skipIntroSetting, "on", false) == 0 || StringCompare.a(skipIntroSetting, "true", false) == 0)
        {
            // If true, skip intro
            AppState.nf = 5;
            AppState.of = 0.0;
            AppState.oh = 5000.0;
            AppState.ni += 114.0;
            AppState.ob += 114.0;
            AppState.ng = 5.0;
            skipIntro = true;
        }
        if (ControlSettings.u)
            avp = avp + 2;
        // mm() runs after avp has its final value.
        mm();
        if (AppState.dz)
            AppState.py = 2;
        // The start page is list type 8 in both te and ti, with the special filter cleared.
        AppState.pc = "";
        AppState.te = 8;
        AppState.ti = 8;
        // A fixed emulator list (cn 0 or more) outside launcher modes clears fp, the showbuttons
        // value. It sets cp when that slot is active or is the Daphne slot 1000. cn 2100 with MAME
        // usable does the same.
        if ((AppState.cn >= 0 && !LaunchFlags.d) & !LaunchFlags.e)
        {
            AppState.fp = false;
            if (EmulatorRegistry.bf[AppState.cn].af | AppState.cn == 1000)
            {
                BackgroundImages.cp = true;
            }
        }
        if (AppState.cn == 2100 && !LaunchFlags.d && !AppState.jr && !LaunchFlags.e)
        {
            AppState.fp = false;
            BackgroundImages.cp = true;
        }

        // check there's something to display, if not reset
        if (StringUtil.bl(GameList.i) < AppState.oq || StringUtil.bl(GameList.i) < AppState.np)
        {
            // Saved positions are reset to 1 when they are beyond the StringUtil.bl bound of
            // GameList.i or below 1. Each year, manufacturer, category and name pair is reset
            // together when either half is below 1.
            AppState.np = 1;
            AppState.oq = 1;
        }
        if (AppState.oq < 1 || AppState.np < 1)
        {
            AppState.np = 1;
            AppState.oq = 1;
        }
        if (AppState.os < 1 || AppState.nw < 1)
        {
            AppState.nw = 1;
            AppState.os = 1;
        }
        if (AppState.ot < 1 || AppState.nv < 1)
        {
            AppState.nv = 1;
            AppState.ot = 1;
        }
        if (AppState.ou < 1 || AppState.nu < 1)
        {
            AppState.nu = 1;
            AppState.ou = 1;
        }
        if (AppState.ny < 1 || AppState.nz < 1)
        {
            AppState.nz = 1;
            AppState.ny = 1;
        }
        // FixToEmulatorGroup is honoured only when bi is within the StringUtil.bl bound of bg and
        // that group's a flag is set. Its first emulator, i[0], is loaded with list type 20 and
        // the info pages off.
        if (EmulatorRegistry.bi > 0 && StringUtil.bl(EmulatorRegistry.bg) >= EmulatorRegistry.bi && EmulatorRegistry.bg[EmulatorRegistry.bi].a)
        {
            EmulatorRegistry.bl = EmulatorRegistry.bg[EmulatorRegistry.bi].i[0];
            AppState.te = 20;
            bdl = false;
            bdm = false;
            da(true, EmulatorRegistry.bg[EmulatorRegistry.bi].i[0]);
        }
        // bk and ti keep copies of the emulator and list type chosen so far.
        EmulatorRegistry.bk = EmulatorRegistry.bl;
        AppState.ti = AppState.te;

        if (skipIntro || AppState.jg)
            AppState.oi = AppState.te;
        AppState.oy.X = 0;

        // jg applies the same intro offsets as SkipIntro. The !skipIntro guard keeps ni and ob
        // from being moved by 114 twice.
        if (AppState.jg && !skipIntro)
        {
            AppState.nf = 5;
            AppState.of = 0.0;
            AppState.oh = 5000.0;
            AppState.ni += 114.0;
            AppState.ob += 114.0;
            AppState.ng = 5.0;
        }
        // MusicPlayList is kept in AlbumList.i. j falls back to the user's My Music folder when
        // the value is not an existing folder. caf clears the playlist and Capabilities.f.
        AlbumList.i = ConfigReader.a("MusicPlayList", "");
        AlbumList.j = AlbumList.i;
        if (!FileUtil.t(ref AlbumList.j))
            AlbumList.j = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        if (BoolParser.caf)
        {
            AlbumList.i = "";
            Capabilities.f = false;
        }
        // A playlist is loaded here only when Capabilities.f is clear. fj is tried with true and
        // then with false, and failing both clears the path. Unless OptionFlags.a is set, a folder
        // goes through ro(false, "") and a file through rn(); afterwards i becomes 'PLAYLIST' and
        // control f is enabled.
        if (StringCompare.a(AlbumList.i, "", false) != 0 && !Capabilities.f)
        {
            if (!fj(AlbumList.i, true) && !fj(AlbumList.i, false))
            {
                FileHelper.h("Cannot Load Play List. Check Path and filename");
                AlbumList.i = "";
            }
            else if (!OptionFlags.a)
            {
                FileHelper.h("Loading Music Play List");
                if (FileUtil.t(ref AlbumList.i))
                {
                    FileHelper.h("Loading Playlist Directory");
                    ro(false, "");
                    AlbumList.i = "PLAYLIST";
                    Capabilities.f = true;
                    this.f.Enabled = true;
                }
                else
                {
                    FileHelper.h("Loading Playlist File");
                    rn();
                    AlbumList.i = "PLAYLIST";
                    Capabilities.f = true;
                    this.f.Enabled = true;
                }
            }
        }
        // With LoadPlayListAtStartup outside caf, the last radio station plays when Radio is
        // enabled and both station values are present; ll() runs first on the first run. Music
        // then loads on the aum thread when ii is set and no station was chosen, and otherwise
        // directly through xh.
        if (BoolParser.dgx(ConfigReader.a("LoadPlayListAtStartup", "false")) & !BoolParser.caf)
        {
            if (BoolParser.dgx(ConfigReader.a("Radio", "RadioEnabled", "false")) && StringCompare.a(ConfigReader.b("CurrentStationURL", ""), "", false) != 0 && StringCompare.a(ConfigReader.b("CurrentStation", ""), "", false) != 0)
            {
                // Play the last radio station
                RadioState.e = ConfigReader.b("CurrentStation", "");
                RadioState.f = ConfigReader.b("CurrentStationURL", "");
                FileHelper.h("Playing Station: " + RadioState.f);
                if (!reinitialise)
                {
                    ll();
                }
                oo(RadioState.f, false, true);
            }
            if (Capabilities.f)
            {
                if (AppState.ii && StringCompare.a(RadioState.e, "", false) == 0)
                {
                    FileHelper.h("Loading music on thread");
                    aum = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(xe));
                    aum.Priority = global::System.Threading.ThreadPriority.Normal;
                    aum.IsBackground = true;
                    aum.Start();
                    ed();
                    ed();
                }
                else
                {
                    FileHelper.h("Loading music");
                    xh(true, false, false);
                    Capabilities.c = true;
                }
            }
        }
        else
        {
            // turn play lists off as default
            if (Capabilities.f && StringCompare.a(AlbumList.i, "PLAYLIST", false) != 0)
            {
                // Without startup loading, lists other than 'PLAYLIST' are cleared, and threaded
                // loading is switched off for every case.
                AlbumList.i = "";
                Capabilities.c = false;
            }
            AppState.ii = false;
        }
        if (StringCompare.a(AlbumList.i, "", false) != 0)
        {
            // The registry PlayListPosition sets AlbumList.n only when StringUtil.bx accepts it.
            if (StringUtil.bx(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "PlayListPosition", "1")))
            {
                AlbumList.n = Convert.ToInt32(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\GameEx", "PlayListPosition", "1"));
            }
        }
        InputState2.bo = nz();
        InputState2.bp = oa();
        if (!reinitialise)
        {
            NavigationHistory.c = BoolParser.dgx(ConfigReader.a("EnableSound", "True"));
            if (!NavigationHistory.c)
            {
                FileHelper.h("Sound Disabled");
            }
        }
        if (!reinitialise)
        {
            // Joystick set-up runs on the first run when BoolParser.b() is false. EnableJoystick
            // true enables full input if bha.i() succeeds, the value 2 enables activity checking
            // only (aa), and anything else disables it.
            if (!BoolParser.b())
            {
                if (BoolParser.dgx(ConfigReader.a("EnableJoystick", "FALSE")))
                {
                    FileHelper.h("Initialising DirectInput for Gamepad support");
                    if (bha.i())
                    {
                        InputState2.z = true;
                    }
                }
                else if (ConfigReader.a("EnableJoystick", 0) == 2) // check for activity instead of all controls
                {
                    FileHelper.h("Initialising DirectInput for Gamepad support");
                    FileHelper.h("GameEx will just check for activity on Gamepad");
                    if (bha.i())
                    {
                        InputState2.z = true;
                        InputState2.aa = true;
                    }
                }
                else
                {
                    InputState2.z = false;
                    FileHelper.h("Gamepad/Joystick disabled");
                }
            }
            else
            {
                InputState2.z = false;
                FileHelper.h("Gamepad/Joystick disabled");
            }
            // The DirectInput keyboard is set up when SlikStik or DirectInput keyboard mode asked
            // for it. bze then follows whether bhb.a(false) succeeded.
            if (useDirectInputKeyboard)
            {
                FileHelper.h("Initialising Keyboard support");
                if (bhb.a(false))
                {
                    InputState2.bze = true;
                }
                else
                {
                    InputState2.bze = false;
                }
            }
        }
        // AttractModeTimer is in minutes, so the default 4 gives 240. Timer e is enabled only when
        // the result is positive.
        AttractState.b = ConfigReader.a("AttractModeTimer", 4) * 60;
        if (AttractState.b > 0)
        {
            this.e.Enabled = true;
        }
        else
        {
            this.e.Enabled = false;
        }

        // On reload, a nonzero NavigationHistory.i is passed to AudioHelper.bb by reference.
        if (reinitialise && NavigationHistory.i != 0)
            AudioHelper.bb(ref NavigationHistory.i);
        if (StringCompare.a(AlbumList.i, "", false) != 0)
            this.f.Enabled = true;
        bdn = BoolParser.dgx(ConfigReader.a("ShowAllGames", "True"));
        // Builds the launcher list in LaunchFlags.bzo. Active emulators come first, then category
        // entries or the games of menu 1, then Daphne, favourites, most and last played, and
        // finally entry 10000. GameList.i is saved first and restored after each rebuild, because
        // building the entries reuses it.
        if (LaunchFlags.d | LaunchFlags.e)
        {
            InputState2.bt = true;

            dd(false);
            AppState.ia = false;
            AppState.ga = false;
            // bzo starts empty, so a launcher build never keeps entries from an earlier call.
            LaunchFlags.bzo = new global::LaunchFlags.LaunchEntry[0];

            int savedGameCount;
            int lastEntry;
            savedGameCount = AppState.oo;
            lastEntry = -1;

            // Backup games list in case there are no emulators
            global::GameList.GameEntry[] savedGames;
            // savedGames holds GameList.i[1..oo] at positions 0..oo-1. The restore loops copy them
            // back to 1..oo and reset oo.
            savedGames = new global::GameList.GameEntry[AppState.oo - 1 + 1];
            int lastSaved = AppState.oo - 1;
            for (AppState.ha = 0; AppState.ha <= lastSaved; AppState.ha++)
            {
                savedGames[AppState.ha] = GameList.i[AppState.ha + 1];
            }
            // lastEntry is hy - 1 when hy is positive, else -1. The first array is sized lastEntry
            // + 1, so hy of 0 gives an empty array.
            if (AppState.hy > 0)
            {
                lastEntry = AppState.hy - 1;
            }
            LaunchFlags.bzo = new global::LaunchFlags.LaunchEntry[lastEntry + 1];
            int entryIndex;
            string seenGroups;
            entryIndex = 0;
            seenGroups = "";

            // Build a list of the active emulators
            int emulatorLimit;
            // Only the first bl(bf)/1.6 slots are scanned, rounded by Convert.ToInt32 to the
            // nearest integer with ties to even. A bound of 1001 gives 626.
            emulatorLimit = Convert.ToInt32(StringUtil.bl(EmulatorRegistry.bf) / 1.6);
            for (AppState.ha = 1; AppState.ha <= emulatorLimit; AppState.ha++)
            {
                // Group 0 emulators are always added. For other groups, the ';g;' marker in
                // seenGroups allows one emulator per group: once slot 3 of group 2 has added
                // ';2;', a later slot 7 in group 2 is skipped when StringUtil.af reports the
                // marker. Entries whose k is false get an empty cy.
                if (EmulatorRegistry.bf[AppState.ha].af && (EmulatorRegistry.bf[AppState.ha].ag == 0 | StringUtil.af(seenGroups, ";" + EmulatorRegistry.bf[AppState.ha].ag.ToString() + ";") == 0))
                {
                    lastEntry = entryIndex;
                    LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[entryIndex + 1]);
                    seenGroups = seenGroups + ";" + EmulatorRegistry.bf[AppState.ha].ag.ToString() + ";";
                    LaunchFlags.bzo[entryIndex].a = AppState.ha;
                    LaunchFlags.bzo[entryIndex].h = EmulatorRegistry.bf[AppState.ha].ag;
                    if (!EmulatorRegistry.bf[AppState.ha].k)
                        EmulatorRegistry.bf[AppState.ha].cy = "";
                    entryIndex += 1;
                }
            }

            // Category lists
            if (!AppState.jr & LaunchFlags.c & StringUtil.bl(GameList.k) > 0)
            {
                // Category entries need MAME usable, LaunchFlags.c set and a category list. hk()
                // fills GameList.i, and each name up to the first empty e or d is collected and
                // sorted. Without launcher e, or with no emulator group, the categories replace
                // bzo; otherwise they are appended, and the array grows only when its last slot is
                // already used. No categories clears LaunchFlags.c.
                global::System.Collections.ArrayList categories = new global::System.Collections.ArrayList();
                if (!LaunchFlags.e)
                    lastEntry = 0;
                hk();
                for (int lastGame = StringUtil.bl(GameList.i), game = 1; game <= lastGame; game++)
                {
                    if (StringCompare.a(GameList.i[game].e, "", false) == 0 | StringCompare.a(GameList.i[game].d, "", false) == 0)
                    {
                        break;
                    }
                    string category = GameList.i[game].e;
                    lastEntry += 1;
                    categories.Add(category);
                }
                if (categories.Count >= 1)
                {
                    categories.Sort();
                    if (!LaunchFlags.e || StringCompare.a(seenGroups, "", false) == 0)
                    {
                        LaunchFlags.bzo = new global::LaunchFlags.LaunchEntry[categories.Count - 1 + 1];
                        for (int lastCategory = StringUtil.bl(LaunchFlags.bzo), cat = 0; cat <= lastCategory; cat++)
                        {
                            LaunchFlags.bzo[cat].i = categories[cat].ToString();
                        }
                        GameList.a();
                        int lastRestore = savedGameCount - 1;
                        for (AppState.ha = 0; AppState.ha <= lastRestore; AppState.ha++)
                        {
                            GameList.i[AppState.ha + 1] = savedGames[AppState.ha];
                        }
                        AppState.oo = savedGameCount;
                    }
                    else
                    {
                        for (int lastCategory = categories.Count - 1, cat = 0; cat <= lastCategory; cat++)
                        {
                            if (LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].a > 0 || StringCompare.a(LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].e, "", false) != 0 || StringCompare.a(LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq, "", false) != 0 || StringCompare.a(LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].c, "", false) != 0 || StringCompare.a(LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].i, "", false) != 0)
                            {
                                LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                            }
                            LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].i = categories[cat].ToString();
                        }
                        GameList.a();
                        int lastRestore = savedGameCount - 1;
                        for (AppState.ha = 0; AppState.ha <= lastRestore; AppState.ha++)
                        {
                            GameList.i[AppState.ha + 1] = savedGames[AppState.ha];
                        }
                        AppState.oo = savedGameCount;
                    }
                }
                else
                {
                    LaunchFlags.c = false;
                }
            }

            // Put games into a structure if it's not there
            if (!AppState.jr & !LaunchFlags.c)
            {
                // Without categories, menu 1 is built and its games become entries after
                // lastEntry. The array grows by oo - 1 when the last game is the update marker and
                // by oo otherwise, and the last-game marker is skipped while copying.
                GameList.a();
                BuildMenu(1);
                if (StringCompare.a(GameList.i[AppState.oo].p, "-|-Update-|-", false) == 0)
                {
                    LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + AppState.oo - 1 + 1]);
                }
                else
                {
                    LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + AppState.oo + 1]);
                }
                entryIndex = 1;
                int firstNew = lastEntry + 1;
                int lastNew = StringUtil.bl(LaunchFlags.bzo);
                for (AppState.ha = firstNew; AppState.ha <= lastNew; AppState.ha++)
                {
                    if (StringCompare.a(GameList.i[entryIndex].p, "-|-LASTGAME-|-", false) != 0)
                    {
                        LaunchFlags.bzo[AppState.ha].bzq = GameList.i[entryIndex].p;
                        LaunchFlags.bzo[AppState.ha].c = GameList.i[entryIndex].d;
                        LaunchFlags.bzo[AppState.ha].d = GameList.i[entryIndex].e;
                        entryIndex += 1;
                    }
                }
                GameList.a();
                int lastRestore = savedGameCount - 1;
                for (AppState.ha = 0; AppState.ha <= lastRestore; AppState.ha++)
                {
                    GameList.i[AppState.ha + 1] = savedGames[AppState.ha];
                }
                // restore all games list
                AppState.oo = savedGameCount;
            }
            // Selection resets to the top with list type 8 before the extra entries are appended.
            // Those entries need the list to be non-empty already, and most and last played also
            // need MAME usable or a nonzero hy.
            AppState.oq = 1;
            AppState.of = 0.0;
            AppState.py = 2;
            AppState.te = 8;
            LaunchFlags.m = 0;
            if (EmulatorRegistry.ai && !EmulatorRegistry.am)
            {
                // Daphne
                LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                // Daphne is appended as slot 1000 unless am is set.
                LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].a = 1000;
                LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq = "";
            }
            if (StringUtil.bl(LaunchFlags.bzo) > -1)
            {
                // Favourites are added when EnableFavorites (AppState.le) is on, under the
                // OTHERLIST marker with c set to 'MameFavor'.
                if (AppState.le)
                {
                    LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                    LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq = "OTHERLIST";
                    LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].c = "MameFavor";
                    LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].e = "-|-MAMEF-|-";
                    LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].d = Resources.DefaultStrings.dv;
                }
                if (BoolParser.dgx(ConfigReader.a("ShowMostPlayed", "False")))
                {
                    if (!AppState.jr || AppState.hy != 0)
                    {
                        LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq = "OTHERLIST";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].c = "Most";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].e = "-|-Most-|-";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].d = Resources.DefaultStrings.kw;
                    }
                }
                if (BoolParser.dgx(ConfigReader.a("ShowLastPlayed", "True")))
                {
                    if (!AppState.jr || AppState.hy != 0)
                    {
                        LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq = "OTHERLIST";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].c = "Last";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].e = "-|-Last-|-";
                        LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].d = Resources.DefaultStrings.ky;
                    }
                }
            }

            // By precedence this is (!ll | empty) || (!jr && ld). Entry 10000 is appended when
            // exit is not disabled, when the list is still empty (which also clears ll), or when
            // MAME is usable and ld was set.
            if (!AppState.ll | StringUtil.bl(LaunchFlags.bzo) == -1 || !AppState.jr && AppState.ld)
            {
                if (StringUtil.bl(LaunchFlags.bzo) == -1)
                {
                    AppState.ll = false;
                }

                LaunchFlags.bzo = (global::LaunchFlags.LaunchEntry[])ArrayHelper.a(LaunchFlags.bzo, new global::LaunchFlags.LaunchEntry[StringUtil.bl(LaunchFlags.bzo) + 1 + 1]);
                LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].a = 10000;
                LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].bzq = "";
                LaunchFlags.bzo[StringUtil.bl(LaunchFlags.bzo)].h = 0;
            }
            // LastGlaunchList selects the opening entry, clamped to 0..bl(bzo). A category entry
            // opens through qg(true), a named list through BuildMenu, 10000 through BuildMenu(5)
            // with type 8, 1000 through hm() with type 9, and any other slot through da with type
            // 20. The per-entry GLaunchListSelected_ and GLaunchListTop_ positions are restored.
            LaunchFlags.m = AppState.be.a("INTERNAL", "LastGlaunchList", 0);

            if (LaunchFlags.m > StringUtil.bl(LaunchFlags.bzo))
                LaunchFlags.m = 0;
            if (LaunchFlags.m < 0)
                LaunchFlags.m = 0;

            if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].i, "", false) != 0)
            {
                AppState.te = 1;
                GameList.i[AppState.oq].e = LaunchFlags.bzo[LaunchFlags.m].i;
                GameList.i[AppState.oq].d = "||catlist||";
                // A category list is represented as a synthetic first entry: d '||catlist||', p
                // '0||||=' plus the name, and s '90349'. qg(true) then opens it.
                GameList.i[AppState.oq].p = "0||||=" + LaunchFlags.bzo[LaunchFlags.m].i;
                GameList.i[AppState.oq].s = "90349";
                AppState.mr = true;
                AppState.pc = "";
                qg(true);
            }
            else if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].bzq, "", false) != 0)
            {
                if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].bzq, "OTHERLIST", false) == 0)
                {
                    BuildMenu(0);
                    GameList.i[1].p = LaunchFlags.bzo[LaunchFlags.m].e;
                    GameList.i[1].d = LaunchFlags.bzo[LaunchFlags.m].c;
                }
                else
                {
                    BuildMenu(1);
                    GameList.i[1].p = LaunchFlags.bzo[LaunchFlags.m].bzq;
                    GameList.i[1].d = LaunchFlags.bzo[LaunchFlags.m].c;
                }
                AppState.mr = true;
                qg(true);
            }
            else if (LaunchFlags.bzo[LaunchFlags.m].a == 10000)
            {
                AppState.te = 8;
                BuildMenu(5);
                AppState.oq = AppState.be.a("INTERNAL", "GLaunchListSelected_" + LaunchFlags.m.ToString(), 1);
                AppState.np = AppState.be.a("INTERNAL", "GLaunchListTop_" + LaunchFlags.m.ToString(), 1);
            }
            else if (LaunchFlags.bzo[LaunchFlags.m].a == 1000)
            {
                // Daphne
                AppState.te = 9;
                hm();
                AppState.oq = AppState.be.a("INTERNAL", "GLaunchListSelected_" + LaunchFlags.m.ToString(), 1);
                AppState.np = AppState.be.a("INTERNAL", "GLaunchListTop_" + LaunchFlags.m.ToString(), 1);
            }
            else
            {
                AppState.te = 20;
                da(true, LaunchFlags.bzo[LaunchFlags.m].a);
                AppState.oq = AppState.be.a("INTERNAL", "GLaunchListSelected_" + LaunchFlags.m.ToString(), 1);
                AppState.np = AppState.be.a("INTERNAL", "GLaunchListTop_" + LaunchFlags.m.ToString(), 1);
            }
        }
        // ResumeLastAtStartup applies on the first run outside launcher modes, with
        // DATA\LastList.txt present, and restores the LastStatus values. An out-of-range te,
        // emulator slot or game count, or a vanished file, falls back to the start page through
        // iq.
        if ((BoolParser.dgx(AppState.be.dfz("ResumeLastAtStartup", "false")) && !reinitialise && FileHelper.dhm(AppState.car + @"\DATA\LastList.txt")) & !LaunchFlags.d & !LaunchFlags.e)
        {
            AppState.pc = AppState.be.a("LastStatus", "SpecialFilter", AppState.pc);
            GameList.q.e = AppState.be.a("LastStatus", "GameName", "");
            AppState.kz = AppState.be.a("LastStatus", "OldSpecialFilter", AppState.kz);
            EmulatorRegistry.bl = AppState.be.a("LastStatus", "CurEmulator", EmulatorRegistry.bl);
            AppState.ol = AppState.be.a("LastStatus", "ListType", AppState.te);
            AppState.ji = (PathConstants.BakSelected)AppState.be.a("LastStatus", "CurBak", (int)AppState.ji);
            AppState.oo = AppState.be.a("LastStatus", "MaxGames", AppState.oo);
            if (AppState.te > StringUtil.bl(GameList.t) | AppState.te < 0 | EmulatorRegistry.bl < 0 | EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf) | AppState.oo < 1 | !FileHelper.dhm(AppState.car + @"\DATA\LastList.txt"))
            {
                GameList.a();
                AppState.te = 8;
                AppState.ti = 8;
                EmulatorRegistry.bl = 0;
                AppState.pc = "";
                AppState.kz = "";
                AppState.ji = PathConstants.BakSelected.Start;
                FileHelper.h("Loading Start Page");
                iq(AppState.te, false, false, false);
            }
            else
            {
                // Resume path: ir loads LastList.txt, and om marks the resume so that command 3 is
                // not sent at the end. CommandSender.n(9, true) runs, te takes the saved list
                // type, and the intro is skipped, moving ni and ob by 114 unless SkipIntro is on.
                FileHelper.h("Resuming Last Status");
                GameList.a();
                AppState.oq = 1;
                ir(AppState.car + @"\DATA\LastList.txt");
                AppState.om = true;
                lf();
                AppState.mo = -20;
                GameList.i[1].aa = "";
                GameList.q = GameList.i[1];
                asd = false;
                if (StringCompare.a(AppState.be.a("LastStatus", "GameName", ""), "", false) != 0)
                {
                    GameList.q.e = AppState.be.a("LastStatus", "GameName", "");
                }
                CommandHub.CommandSender.n(9, true);
                AppState.te = AppState.ol;
                lm(true);
                this.m.Visible = false;
                global::System.Windows.Forms.PictureBox resumeSurface;
                resumeSurface = this.m;
                global::System.Drawing.Image resumeImage;
                resumeImage = resumeSurface.Image;
                BitmapHelper.a(ref resumeImage);
                resumeSurface.Image = resumeImage;
                iq(AppState.te, false, false, false);
                AppState.of = 0.0;
                AppState.oh = 5000.0;
                if (!BoolParser.dgx(ConfigReader.a("SkipIntro", "")))
                {
                    AppState.ni += 114.0;
                    AppState.ob += 114.0;
                }
                AppState.ng = 5.0;
                skipIntro = true;
            }
        }
        else if (!LaunchFlags.d & !LaunchFlags.e)
        {
            // Normal start: menu 0 is built with list type 8, and iq runs at once only when the
            // intro is skipped.
            FileHelper.h("Loading Start Page");
            BuildMenu(0);
            AppState.te = 8;
            if (skipIntro || AppState.jg)
            {
                iq(AppState.te, false, false, false);
                AppState.of = 0.0;
                AppState.oh = 5000.0;
                AppState.ng = 5.0;
                skipIntro = true;
            }
        }
        CategoryState.cap += ";*.iso";
        // Outside caf, se() runs and every ehshell Process object is refreshed. Errors are
        // ignored.
        if (!BoolParser.caf)
        {
            try
            {
                FileHelper.h("Initializing MCE Remote");
                se();
                global::System.Diagnostics.Process[] shells = global::System.Diagnostics.Process.GetProcessesByName("ehshell");
                for (int i = 0; i < shells.Length; i++)
                {
                    shells[i].Refresh();
                }
            }
            catch (global::System.Exception)
            {
            }
        }
        // A theme selection opens the picker as list type 550 with the filter 'THEMES', sets the
        // transition values and tm, tn and tk, and then calls vm().
        if (StringCompare.a(themeSelection, "", false) != 0)
        {
            // Open the theme picker
            AppState.te = 550;
            AppState.pc = "THEMES";
            AppState.mo = -20;
            GameList.i[AppState.oq].aa = "";
            LaunchFlags.aa = 1.0;
            AppState.eo = 0.0;
            LaunchFlags.w = 1.0;
            AppState.tm = true;
            AppState.tn = true;
            AppState.tk = true;
            vm();
        }
        if (reinitialise)
        {
            AlbumList.n = AlbumList.n + 2; // To make sure it skips a frame with music after restarting
            AudioHelper.bb(ref AppState.dq);
            AppState.dq = 0;
            AppState.kv = true;
        }
        // lo() runs and control d is enabled. Start-up then waits for the startup-video thread atb
        // to reach Stopped, calling ed() and vq(30) on each pass; an exception ends the wait.
        lo();
        this.d.Enabled = true;

        // Wait for the startup video to finish
        if (atb != null)
        {
            try
            {
                while (atb.ThreadState != global::System.Threading.ThreadState.Stopped)
                {
                    ed();
                    vq(30);
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        // The main picture box stays hidden. Its image is passed through BitmapHelper.a by
        // reference and set back before the intro sound.
        this.m.Visible = false;
        global::System.Windows.Forms.PictureBox mainSurface;
        mainSurface = this.m;
        global::System.Drawing.Image mainImage;
        mainImage = mainSurface.Image;
        BitmapHelper.a(ref mainImage);
        mainSurface.Image = mainImage;

        // th() plays only when not in video creation, when asd survived the reload, jg and resume
        // checks, when sound is on, and when caf is clear.
        if ((!CategoryState.e && asd && NavigationHistory.c) & !BoolParser.caf)
            th();

        // DeviceInfo.caa is saved as TV Available on every path that gets this far. caf returns
        // here, before lo(), command 3, AssetCache.a and control a.
        AppState.be.b("TV", "Available", DeviceInfo.caa.ToString());
        if (BoolParser.caf)
        {
            return true;
        }
        lo();
        // Command 3 goes to CommandSender unless in video creation or resuming. Control a is
        // enabled last.
        if (!CategoryState.e && !AppState.om)
            CommandHub.CommandSender.n(3, true);
        AssetCache.a(ref AssetCache.z);
        this.a.Enabled = true;
        return true;

        // Local abort used by the Model 2 and ZiNc checks. It sets AppState.li, then, when a
        // startup-video thread exists, polls with vq(20) while the thread state has neither
        // Unstarted nor Stopped, so a running thread is waited out. It returns false, which c
        // returns in turn.
        bool AbortStartup()
        {
            AppState.li = true;
            if (atb != null)
            {
                while ((atb.ThreadState & (global::System.Threading.ThreadState.Unstarted | global::System.Threading.ThreadState.Stopped)) == 0)
                {
                    vq(20);
                }
            }
            return false;
        }
    }
}

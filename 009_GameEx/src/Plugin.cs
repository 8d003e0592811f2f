/*
 * Acts as a plugin for a game frontend that reprograms every connected UltraStik joystick with a
 * map chosen by the event being handled: frontend start and exit, game run and game exit, and MAME
 * pause and unpause. The host calls Initialize first, which reads PlugInUltraStik.ini into the
 * Settings table and then programs the start map. Each later event calls UltraStikMap to turn
 * emulator, ROM, parent ROM and MAME control type into a map name, then calls ProgramUltraStiks to
 * send it to the sticks. Messages for the host are queued as pipe-separated strings, and the host
 * pulls them one at a time through App_GetEvent.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Management;

namespace GameEx
{
    public class Plugin : IDisposable
    {
        /// <summary>
        /// Holds outgoing commands as "type|int|text|text2" strings until the host reads them
        /// through App_GetEvent; entries are removed in FIFO order, one per read.
        /// </summary>
        public Queue<string> GameExEventQueue = new Queue<string>();
        private bool disposed = false;
        /// <summary>
        /// Parsed ini contents: lowercase section name to a table of lowercase key to value, as
        /// built by GetSettings. Lookups use the default case-sensitive string comparer, so callers
        /// must pass lowercase names.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> Settings;
        private string AppPath;
        /// <summary>
        /// Folder that relative map (.um) and config (.ugc) names are resolved against, set in
        /// Initialize from the plugin assembly's folder.
        /// </summary>
        private string UltraStikMapsPath;
        private UltraStik UltraStik;
        /// <summary>
        /// True only when the gameex section's debug setting is exactly "true"; turns on
        /// system-configuration output and the lookup trace in UltraStikMap.
        /// </summary>
        private bool Debug;
        private MameInterop MameInterop;
        /// <summary>
        /// Map chosen by the last Event_GameRun, kept so OnMameUnPaused can restore it after the
        /// pause map. Stays null until a game has run.
        /// </summary>
        private string CurrentMap;

        public Plugin()
        {
            // Constructor
        }

        public bool Initialize(IntPtr InfoPtr)
        {
            GameExInfo Data = (GameExInfo)(Marshal.PtrToStructure(InfoPtr, typeof(GameExInfo)));

            try
            {
                // Both the stick wrapper and the paths must exist before GetSettings and
                // UltraStikMap run, since GetSettings reads from AppPath and ProgramUltraStiks
                // reads UltraStik.NumDevices and UltraStikMapsPath.
                UltraStik = new UltraStik();
                UltraStik.Initialize();
                AppPath = Path.GetDirectoryName(this.GetType().Assembly.Location);
                UltraStikMapsPath = Path.Combine(AppPath, "UltraStikMaps");
                LogFile.FileName = Path.Combine(AppPath, "PlugInUltraStik.log");
                LogFile.ClearLog();

                this.MameInterop = new MameInterop();
                // Pause and unpause notifications from MAME arrive through these two handlers,
                // which swap the sticks to the pause map and back to CurrentMap.
                this.MameInterop.Initialize(8989, "UltraStik");
                this.MameInterop.OnMamePaused += new MameInterop.MamePausedHandler(this.OnMamePaused);
                this.MameInterop.OnMameUnPaused += new MameInterop.MameUnPausedHandler(this.OnMameUnPaused);

                // Settings has to be loaded before GetSetting and UltraStikMap, because both
                // return null while Settings is null and no map would be programmed.
                Settings = GetSettings();
                string setting = GetSetting("gameex", "debug");
                // The comparison is case-sensitive and ini values are not lowercased, so "True"
                // leaves Debug off. When gameex has no debug key, GetSetting returns the section's
                // "default" value instead.
                if (!string.IsNullOrEmpty(setting) && setting == "true")
                {
                    Debug = true;
                }

                if (Debug)
                {
                    LogFile.OutputSystemConfiguration();
                }

                // With the defaults added by GetSettings, an ini that has no gameex start key
                // programs "joy4way" here.
                string map = UltraStikMap("gameex", null, "start", null);
                ProgramUltraStiks(map);
            }
            catch (Exception e)
            {
                // Any setup failure is only logged, and Initialize still reports true to the host.
                LogFile.WriteEntry("Initialize", "PlugIn", e.Message, e.StackTrace);
            }

            return true;
        }

        public void OnMamePaused()
        {
            // Looks up the "pause" key in the [mame] section; when there is none, UltraStikMap
            // falls back to that section's default and then to "analog".
            string map = UltraStikMap("mame", null, "pause", null);
            ProgramUltraStiks(map);
        }

        public void OnMameUnPaused()
        {
            // If no game has run yet, CurrentMap is null and ProgramUltraStiks returns false
            // without touching the sticks.
            ProgramUltraStiks(this.CurrentMap);
        }

        public void Configure()
        {
            using (Configuration configDlg = new Configuration())
            {
                configDlg.ShowDialog();
            }
        }

        public bool Input_Joystick(bool[] Buttons)
        {
            return true;
        }

        public bool Input_MCERemote(uint Key, uint Command, uint Raw)
        {
            return true;
        }

        public bool Input_Keyboard(int code, bool usingdirectinput)
        {
            return true;
        }

        public bool Event_MenuChange(int MenuNumber)
        {
            return true;
        }

        public bool Event_EmulatorLoad(string EmuName)
        {
            return true;
        }

        public void Event_App_Exit()
        {
            // Uses the gameex "exit" key, which GetSettings sets to "mouse" when the ini does not
            // set it.
            string map = UltraStikMap("gameex", null, "exit", null);
            ProgramUltraStiks(map);
        }

        public void Event_Timer()
        {
        }

        public void Event_Timer(IntPtr InfoPtr)
        {
        }

        public void Event_GameShowInfo(IntPtr InfoPtr)
        {

        }

        public void Event_GameSelect(IntPtr InfoPtr)
        {
            Game_Info Info = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));
        }

        public bool Event_GameRun(IntPtr InfoPtr)
        {
            // The host passes a pointer to a Game_Info laid out as the struct below.
            // PtrToStructure copies it into managed fields, so the struct's field order has to
            // match the host's layout.
            Game_Info Info = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));
            // Emulator and ROM names are lowercased to match the lowercased section names and keys
            // in Settings. The parent ROM is passed as given, and the control string is lowercased
            // later inside UltraStikMap.
            this.CurrentMap = UltraStikMap(Info.EmulatorName.ToLower(), Info.MameInfo.ParentRom, Info.ROMName.ToLower(), Info.MameInfo.Control);
            ProgramUltraStiks(this.CurrentMap);
            return true;
        }

        public void Event_GameExit(IntPtr InfoPtr)
        {
            try
            {
                // The "gameexit" key defaults to "joy4way", which puts the sticks back into menu
                // mode after a game ends.
                string map = UltraStikMap("gameex", null, "gameexit", null);
                ProgramUltraStiks(map);
            }
            catch (Exception e)
            {
                // Failures here go back to the host as a queued MsgBox command instead of the log
                // file. With MsgBox at enum index 10, the entry reads "10|0|UltraStik
                // Plugin|<message>".
                App_RunCommand(App_CMD_Type.MsgBox, 0, "UltraStik Plugin", e.Message);
            }
        }

        public void Event_MAMEListUpdate(int Type, string MAMEROMPath, string MAMEPath, string MAMEExe)
        {
        }

        public bool Event_ScreenSaver(int Type)
        {
            // Every recognised screensaver phase simply breaks, so the method always answers true
            // and never blocks the screensaver.
            switch (Type)
            {
                case (int)EventType.Complete: // Complete - Ok to extend screensaver
                    break;
                case (int)EventType.Started:  // Started - About to start
                    break;
                case (int)EventType.Stopped:  // Stopped - About to stop but can't be cancled
                    break;
            }
            return true;
        }

        public bool Event_GameExControl(int type)
        {
            // The raw int is cast without a range check; values outside the enum match no case and
            // still return true.
            switch ((GameExControl_Type)type)
            {
                case GameExControl_Type.Up:
                    break;
                case GameExControl_Type.Down:
                    break;
                case GameExControl_Type.Left:
                    break;
                case GameExControl_Type.Right:
                    break;
                case GameExControl_Type.Select:
                    break;
                case GameExControl_Type.Back:
                    break;
                case GameExControl_Type.Home:
                    break;
                case GameExControl_Type.PageUp:
                    break;
                case GameExControl_Type.PageDown:
                    break;
                case GameExControl_Type.AlphaPageUp:
                    break;
                case GameExControl_Type.AlphaPageDown:
                    break;
                case GameExControl_Type.VolumeUp:
                    break;
                case GameExControl_Type.VolumeDown:
                    break;
            }

            return true;
        }

        public bool Event_Favourites(Favourites_Type Type, Game_Info Info)
        {
            switch (Type)
            {
                case Favourites_Type.Add:
                    break;
                case Favourites_Type.Remove:
                    break;
            }

            return true;
        }

        private void App_RunCommand(App_CMD_Type Type, int CMD_int, string CMD_String, string CMD_String2)
        {
            // Sends the enum's integer value rather than its name, so the member order of
            // App_CMD_Type sets the number the host receives.
            GameExEventQueue.Enqueue(Convert.ToString(Convert.ToInt32(Type)) + "|" + Convert.ToString(CMD_int) + "|" + CMD_String + "|" + CMD_String2);
        }

        public string App_GetEvent
        {
            // Each read removes one entry from the queue, so reading the property twice returns
            // two different events.
            get { return _App_GetEvent(); }
        }

        private string _App_GetEvent()
        {
            // An empty queue yields "" rather than null, which tells the caller there is nothing
            // pending.
            string sRetVal = "";
            if (GameExEventQueue.Count > 0)
            {
                sRetVal = GameExEventQueue.Dequeue().ToString();
            }
            return sRetVal;
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization is harmless even though the class declares no finalizer.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The map string selects the programming route by suffix. A name ending ".ugc" goes to
        /// LoadConfigFile, a name ending ".um" is loaded as a map file on every stick, and anything
        /// else is passed as a named map to every stick.
        /// </summary>
        private bool ProgramUltraStiks(string map)
        {
            // Shared loop index for both per-device loops below. NumDevices is read again on each
            // pass.
            int i;

            try
            {
                // This is the only path that returns false; every other outcome, including no
                // sticks or a caught exception, returns true.
                if (string.IsNullOrEmpty(map))
                {
                    return false;
                }

                // With no sticks connected, nothing is loaded and no error is raised.
                if (UltraStik.NumDevices > 0)
                {
                    // The suffix checks are ordinal and case-sensitive, so "pacman.UM" misses both
                    // branches and goes to LoadMap as a named map.
                    if (map.EndsWith(".ugc"))
                    {
                        // The config name is passed together with the folder and left for
                        // UltraStik to resolve, rather than being combined into a path here.
                        UltraStik.LoadConfigFile(UltraStikMapsPath, map);
                    }

                    else if (map.EndsWith(".um"))
                    {
                        for (i = 0; i < UltraStik.NumDevices; i++)
                        {
                            // For example, "pacman.um" loads UltraStikMapsPath\pacman.um onto
                            // device 0, then device 1, and so on.
                            UltraStik.LoadMapFile(i, Path.Combine(UltraStikMapsPath, map));
                        }
                    }
                    else
                    {
                        for (i = 0; i < UltraStik.NumDevices; i++)
                        {
                            // Here the map is a built-in name such as "joy8way" or "analog" rather
                            // than a file.
                            UltraStik.LoadMap(i, map);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.WriteEntry("ProgramUltraStiks", "PlugIn", e.Message, e.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Resolves a map name in order: the ROM's entry in the emulator's section, then the parent
        /// ROM's entry, then for MAME the control-type table, then the emulator's "default" key,
        /// then "analog". It returns null when Settings is missing or when EmuName or ROMName is
        /// empty.
        /// </summary>
        private string UltraStikMap(string EmuName, string Parent, string ROMName, string Controls)
        {
            Dictionary<string, string> games;
            Dictionary<string, string> mamemaps;

            if (Debug)
            {
                LogFile.WriteEntry(string.Format("EmuName:{0} ROMName:{1} Parent:{2} Controls:{3}", EmuName, ROMName, Parent, Controls));
            }

            if (Settings == null)
                return null;

            if (string.IsNullOrEmpty(EmuName) || string.IsNullOrEmpty(ROMName))
            {
                return null;
            }

            string result = null;

            try
            {
                string defaultValue = null;
                games = null;
                // A ROM key whose value is empty counts as missing, because the IsNullOrEmpty
                // check below sends it down the fallback path.
                if (Settings.TryGetValue(EmuName, out games) && games != null)
                {
                    // A failed TryGetValue resets result to null, so the parent lookup starts from
                    // a clean value.
                    if (!games.TryGetValue(ROMName, out result))
                    {
                        if (!string.IsNullOrEmpty(Parent))
                        {
                            games.TryGetValue(Parent, out result);
                        }
                    }
                    // The emulator-level default is read even when the ROM matched, but it is only
                    // used if result is still empty.
                    games.TryGetValue("default", out defaultValue);
                }

                if (string.IsNullOrEmpty(result))
                {
                    // Check for default map
                    if (EmuName == "mame" && !string.IsNullOrEmpty(Controls))
                    {
                        // cut off both players, keep just the player 1, socket 1
                        // MAME sets reserved sockets with ';'
                        //i.e. just "JOY8WAY" for example
                        if (Controls.Contains(";"))
                        {
                            // Example: "JOY8WAY;JOY8WAY" becomes "JOY8WAY". The substring is
                            // lowercased at the mamemaps lookup below to match its keys.
                            Controls = Controls.Substring(0, Controls.IndexOf(';'));
                        }

                        // Example: ROM "pacman" has no entry and Controls is "JOY4WAY". The lookup
                        // uses "joy4way", which finds the built-in default "joy4way". A control
                        // not in the table, such as "pedal", falls back to the [mame] default if
                        // present, otherwise to the mamemaps "default" of "joy8way".
                        mamemaps = null;
                        if (Settings.TryGetValue("mamemaps", out mamemaps) && mamemaps != null)
                        {
                            // A failed lookup sets result to null. If neither default is found
                            // afterwards, null is returned and ProgramUltraStiks leaves the sticks
                            // unchanged.
                            if (!mamemaps.TryGetValue(Controls.ToLower(), out result))
                            {
                                if (!string.IsNullOrEmpty(defaultValue))
                                {
                                    result = defaultValue;
                                }
                                else if (mamemaps.TryGetValue("default", out result))
                                {
                                    // do nothing
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(defaultValue))
                    {
                        result = defaultValue;
                    }
                    else
                    {
                        // Non-MAME emulators with no ROM entry and no default end up here, as does
                        // MAME when no control string was supplied.
                        result = "analog";
                    }
                }

                if (Debug)
                {
                    LogFile.WriteEntry(string.Format("Map: {0}", result));
                }
            }
            catch (Exception e)
            {
                // On an exception, whatever result was set before the failure is returned.
                LogFile.WriteEntry("UltraStikMap", "PlugIn", e.Message, e.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Reads a .ugc file of key=value lines and loads the map file named for each connected
        /// stick. Device index i reads key "ultrastik{i+1}mapfile", so device 0 reads
        /// ultrastik1mapfile, and a value of "joy8way" loads joy8way.um from the maps folder.
        /// </summary>
        private void LoadUltraStikConfig(string ugcName)
        {
            Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>();

            string file = Path.Combine(UltraStikMapsPath, ugcName);
            try
            {
                if (File.Exists(file))
                {
                    Dictionary<string, string> current = new Dictionary<string, string>();

                    string line;
                    string setting;
                    string value;

                    foreach (string s in File.ReadAllLines(file))
                    {
                        line = s.Trim();
                        if (!string.IsNullOrEmpty(line) && !line.StartsWith("#"))
                        {
                            if (line.Contains("="))
                            {
                                // A value containing '=' splits into three or more parts, and the
                                // line is skipped.
                                string[] keyValue = line.Split('=');
                                if (keyValue.Length == 2)
                                {
                                    setting = keyValue[0].Trim().ToLower();
                                    value = keyValue[1].Trim();

                                    // Keys are lowercased and the first occurrence wins; later
                                    // duplicates are ignored.
                                    if (current != null && !current.ContainsKey(setting))
                                    {
                                        current.Add(setting, value);
                                    }
                                }
                            }
                        }
                    }
                    if (current != null)
                    {
                        value = null;
                        // A file with no version key is still processed. Only a version key with a
                        // value other than exactly "1.0" stops loading.
                        if (current.TryGetValue("ultrastikgameconfigurationfileformatversion", out value) && value != "1.0")
                        {
                            return;
                        }

                        for (int i = 0; i < UltraStik.NumDevices; i++)
                        {
                            // Sticks whose key is absent keep their current map.
                            if (current.TryGetValue(string.Format("ultrastik{0}mapfile", i + 1), out value))
                            {
                                UltraStik.LoadMapFile(i, Path.Combine(UltraStikMapsPath, value + ".um"));
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                LogFile.WriteEntry("LoadUltraStikConfig", "PlugIn", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Reads Settings[Name][Value] and falls back to that section's "default" entry. It returns
        /// null when the section or both keys are missing. Name and Value must already be lowercase
        /// to match the parsed keys.
        /// </summary>
        private string GetSetting(string Name, string Value)
        {
            if (Settings == null)
                return null;

            try
            {
                string result = null;
                string defaultValue = null;

                Dictionary<string, string> settings = null;

                if (Settings.TryGetValue(Name, out settings) && settings != null)
                {
                    if (settings.TryGetValue(Value, out result))
                    {
                        return result;
                    }

                    if (settings.TryGetValue("default", out defaultValue))
                    {
                        return defaultValue;
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.WriteEntry("GetSetting", "PlugIn", e.Message, e.StackTrace);
            }

            return null;
        }

        private Dictionary<string, Dictionary<string, string>> GetSettings()
        {
            Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>();

            // The ini sits next to the plugin assembly. A missing file still yields a table
            // holding the built-in defaults below.
            string file = Path.Combine(AppPath, "PlugInUltraStik.ini");
            try
            {
                if (File.Exists(file))
                {
                    string section = null;
                    Dictionary<string, string> current = null;

                    string line;
                    string setting;
                    string value;

                    foreach (string s in File.ReadAllLines(file))
                    {
                        line = s.Trim();
                        if (!string.IsNullOrEmpty(line) && !line.StartsWith("#"))
                        {
                            // Text after the first '#' is treated as an inline comment, so values
                            // cannot contain '#'. A line that becomes empty here matches neither
                            // branch below and is ignored.
                            if (line.Contains("#"))
                            {
                                line = line.Substring(0, line.IndexOf('#')).Trim();
                            }
                            if (line.StartsWith("[") && line.EndsWith("]"))
                            {
                                // For "[MAME]" the section becomes "mame". A repeated section name
                                // still gets a fresh dictionary that is never added, so its keys
                                // are dropped and the first block wins.
                                section = line.Substring(1, line.IndexOf(']') - 1).ToLower();
                                current = new Dictionary<string, string>();
                                if (!settings.ContainsKey(section))
                                {
                                    settings.Add(section, current);
                                }
                            }
                            else
                            {
                                if (line.Contains("="))
                                {
                                    string[] keyValue = line.Split('=');
                                    if (keyValue.Length == 2)
                                    {
                                        setting = keyValue[0].Trim().ToLower();
                                        value = keyValue[1].Trim();

                                        // current is null until the first section header, so
                                        // key=value lines above any header are ignored.
                                        if (current != null && !current.ContainsKey(setting))
                                        {
                                            current.Add(setting, value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Verify / default a few settings
                if (!settings.ContainsKey("gameex"))
                {
                    settings.Add("gameex", new Dictionary<string, string>());
                }
                if (!settings.ContainsKey("mamemaps"))
                {
                    settings.Add("mamemaps", new Dictionary<string, string>());
                }

                // Reused for both the gameex and mamemaps sections.
                Dictionary<string, string> dic = null;

                if (settings.TryGetValue("gameex", out dic) && dic != null)
                {
                    if (!dic.ContainsKey("start"))
                    {
                        dic.Add("start", "joy4way");
                    }
                    if (!dic.ContainsKey("exit"))
                    {
                        dic.Add("exit", "mouse");
                    }
                    if (!dic.ContainsKey("gameexit"))
                    {
                        dic.Add("gameexit", "joy4way");
                    }
                }
                // mamemaps turns a lowercased MAME control type into a map name. Variants collapse
                // to a base map; for example, "doublejoy8way" maps to "joy8way" and "trackball" to
                // "analog".
                if (settings.TryGetValue("mamemaps", out dic) && dic != null)
                {
                    if (!dic.ContainsKey("default"))
                    {
                        dic.Add("default", "joy8way");
                    }
                    if (!dic.ContainsKey("joy4way"))
                    {
                        dic.Add("joy4way", "joy4way");
                    }
                    if (!dic.ContainsKey("joy8way"))
                    {
                        dic.Add("joy8way", "joy8way");
                    }
                    if (!dic.ContainsKey("joy2way"))
                    {
                        dic.Add("joy2way", "joy2way");
                    }
                    if (!dic.ContainsKey("vjoy2way"))
                    {
                        dic.Add("vjoy2way", "vjoy2way");
                    }
                    if (!dic.ContainsKey("doublejoy8way"))
                    {
                        dic.Add("doublejoy8way", "joy8way");
                    }
                    if (!dic.ContainsKey("doublejoy4way"))
                    {
                        dic.Add("doublejoy4way", "joy4way");
                    }
                    if (!dic.ContainsKey("doublejoy2way"))
                    {
                        dic.Add("doublejoy2way", "joy2way");
                    }
                    if (!dic.ContainsKey("vdoublejoy2way"))
                    {
                        dic.Add("vdoublejoy2way", "vjoy2way");
                    }
                    if (!dic.ContainsKey("djoy4way"))
                    {
                        dic.Add("djoy4way", "djoy4way");
                    }
                    if (!dic.ContainsKey("diagonaljoy4way"))
                    {
                        dic.Add("diagonaljoy4way", "rdjoy4way");
                    }
                    if (!dic.ContainsKey("trackball"))
                    {
                        dic.Add("trackball", "analog");
                    }
                    if (!dic.ContainsKey("dial"))
                    {
                        dic.Add("dial", "joy2way");
                    }
                    if (!dic.ContainsKey("lightgun"))
                    {
                        dic.Add("lightgun", "analog");
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.WriteEntry("GetSettings", "PlugIn", e.Message, e.StackTrace);
            }

            return settings;
        }

        private void Dispose(bool disposing)
        {
            // Repeat calls skip the release, and each field is nulled so it is disposed only once.
            if (!this.disposed)
            {
                if (this.UltraStik != null)
                {
                    this.UltraStik.Dispose();
                    this.UltraStik = null;
                }
                if (this.MameInterop != null)
                {
                    this.MameInterop.Dispose();
                    this.MameInterop = null;
                }
            }

            disposed = true;
        }

        #region Support Enums
        /// <summary>
        /// Members are numbered implicitly from 0, and App_RunCommand sends that number, so
        /// inserting or reordering members changes the codes the host receives.
        /// </summary>
        public enum App_CMD_Type
        {
            Exit,
            ShutdownPC,
            RestartPC,
            Minimize,
            Restore,
            ShowPicture,
            ShowWebPage,
            PlayAudioFile,
            LoadSnapImage,
            LoadBackgroundImage,
            MsgBox,
        }

        public enum GameExControl_Type
        {
            Up,
            Down,
            Left,
            Right,
            Select,
            Back,
            Home,
            PageUp,
            PageDown,
            AlphaPageUp,
            AlphaPageDown,
            VolumeUp,
            VolumeDown,
        }

        /// <summary>
        /// Values are explicit and not consecutive (for example, Jukebox_ViewPlayList is 15 while
        /// Jukebox_PlayList is 17), so an int cast to this enum only names a member when it matches
        /// one of these exact numbers.
        /// </summary>
        public enum MenuNumber_Type
        {
            MenuLeft_Item1 = 0,
            MenuLeft_Item2 = 1,
            MenuLeft_Item3 = 3,
            MenuLeft_Item4 = 5,
            SelectedGame = 7,
            Start = 8,
            Jukebox_ByTitle = 10,
            Jukebox_ByArtist = 11,
            Jukebox_ByAlbum = 12,
            Jukebox_ByGenre = 13,
            Jukebox_PlayList = 17,
            Jukebox_ViewPlayList = 15,
            Jukebox_Visualize = 18,
            Videos = 40,
            CPViewer = 50,
            LastMameGame = 60,
            Mame = 81,
            EmulatedGames = 82,
            Media = 83,       // MediaGRID
            GamesAndApps = 84,
            Karaoke = 110,
            Pictures = 120,
            Radio = 130,
            DVD = 410,
            News = 500,
            ThemePicker = 550,
            MostPlayed = 800,
        }
        public enum Favourites_Type
        {
            Add,
            Remove,
        }
        #endregion

        #region Support structures
        public struct Database
        {
            public String Category;
            public String Year;
            public String Developer;
            public String Description;
        }

        /// <summary>
        /// Embedded inside Game_Info and filled by the same PtrToStructure call; Control is the
        /// source of the MAME control-type lookup and ParentRom the fallback ROM key.
        /// </summary>
        public struct Mame_Info
        {
            public String Players;
            public String Control;
            public String ParentRom;
        }

        /// <summary>
        /// Field order defines the sequential layout read from the host's pointer, so reordering or
        /// inserting fields shifts every field after the change.
        /// </summary>
        public struct Game_Info
        {
            public String EmulatorName;
            public String GameName;
            public String ROMPath;
            public String ROMName;
            public Database GameData;
            public Mame_Info MameInfo;
        }
        #endregion

        #region Plugin Properties
        /// <summary>
        /// Matches the client name passed to MameInterop.Initialize.
        /// </summary>
        public string Name
        {
            get { return "UltraStik"; }
        }

        public string Version
        {
            get { return "1.21"; }
        }

        public string Author
        {
            get { return "Sam Porter"; }
        }

        public string Description
        {
            get { return "Sets the UltraMap settings for your Ultra-Stik(s)"; }
        }

        public Plugin_Type PluginType
        {
            // Reports the plugin to the host as an emulator-type plugin.
            get { return Plugin_Type.Emulator; }
        }
        public string PluginVersion
        {
            get
            {
                return "1.30";
            }
        }
        #endregion
    }
}

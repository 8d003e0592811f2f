using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GameEx
{
    /// <summary>
    /// Plugin Class
    /// </summary>
    public class Plugin : IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call so ProgramManager.Shutdown runs at most once, however
        /// often Dispose is called.
        /// </summary>
        bool disposed = false;
        /// <summary>
        /// Commands waiting for the host, one string per command in the form
        /// "type|int|string|string2", removed one at a time through App_GetEvent.
        /// </summary>
        public Queue<string> GameExEventQueue = new Queue<string>();

        /// <summary>
        /// Plugin
        /// Constructor
        /// </summary>
        public Plugin()
        {
            // Initialize Global Variables
            Global.Plugin = this;
        }

//
// Called to initialize the plugin
//
        public bool Initialize(IntPtr InfoPtr)
        {
            // Copy the Info structure
            Global.GameExInfo = (GameExInfo)Marshal.PtrToStructure(InfoPtr, typeof(GameExInfo));

            // Any exception from creating or starting the ProgramManager, or from the start
            // events, makes Initialize report false instead of reaching the host.
            try
            {
                // Create The ProgramManager
                Global.ProgramManager = new ProgramManager();

                // Load LCD Settings
                bool bReturn = Global.ProgramManager.Initialize(null, System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location));
                // Random events, the "Start" event and the first lighting happen only after
                // settings loaded; on false nothing is started.
                if (bReturn)
                {
                    // Start Random Events
                    StartRandomEvents();

                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Start");
                    // Null emulator and game is the same call made after every menu change and
                    // when attract mode ends.
                    Global.LEDFunctions.LightControls(null, null);
                }
                // Return Success
                return (bReturn);
            }
            catch
            {
                // Return Failure
                return (false);
            }
        }

        /// <summary>
        /// StartRandomEvents
        /// </summary>
        public void StartRandomEvents()
        {
            // Start and Stop test the same Enabled flags, so a disabled generator is neither
            // started nor stopped here.
            if (Global.RandomSample.Enabled)
            {
                Global.RandomSample.Start();
            }

            if (Global.RandomSpeech.Enabled)
            {
                Global.RandomSpeech.Start();
            }

            if (Global.RandomLCD.Enabled)
            {
                Global.RandomLCD.Start();
            }
        }

        public void StopRandomEvents()
        {
            if (Global.RandomSample.Enabled)
            {
                Global.RandomSample.Stop();
            }

            if (Global.RandomSpeech.Enabled)
            {
                Global.RandomSpeech.Stop();
            }

            if (Global.RandomLCD.Enabled)
            {
                Global.RandomLCD.Stop();
            }
        }

        //
        // Called to perform the Configuration for the plugin
        //
        public void Configure()
        {            
            // Set before the dialog opens; ShowDialog blocks until the form closes, and the using
            // block then disposes it.
            Global.PluginMode = Global.PluginModeType.Config;
            using (frmConfig pConfigForm = new frmConfig())
            {                
                pConfigForm.ShowDialog(null);
            }
        }

        //
        // Called when GameEx has joystick input
        //
        public bool Input_Joystick(bool[] Buttons)
        {
            // Ignore These Messages
            return (true);
        }

        //
        // Called when GameEx has MCERemote Input
        //
        public bool Input_MCERemote(uint Key, uint Command, uint Raw)
        {
            // Ignore These Messages
            return (true);
        }

        //
        // Called when GameEx has keyboard input
        //
        public bool Input_Keyboard(int code, bool usingdirectinput)
        {
            // Ignore These Messages
            return (true);
        }

        //
        // Called when GameEx has control messages
        //
        public bool Event_GameExControl(int type)
        {
            // Get the Game Control Message
            GameExControl_Type cControl = (GameExControl_Type)type;

            // Take The Appropriate Action
            switch (cControl)
            {
                // Back and Home both stop any running "Speak N Flash" events; every other control
                // is accepted with no action.
                case GameExControl_Type.Back:
                case GameExControl_Type.Home:
                    Global.Events.StopEvents("Speak N Flash");
                    break;
            }

            // Return Success
            return (true);
        }

        //
        // Called when a Menu event occurs
        //
        public bool Event_MenuChange(int MenuNumber)
        {
            // Update Last Menu
            Settings.GameEx.LastMenu = MenuNumber;

            // A number with no MenuNumber_Type member logs as the bare number and matches no case,
            // so MenuName and the lights stay as they were while LastMenu still changes.
            LogFile.VerboseWriteEntry("Event_MenuChange", "Plugin", String.Format("MenuNumber: {0}", ((MenuNumber_Type)MenuNumber).ToString()));
            switch ((MenuNumber_Type)MenuNumber)
            {
                // MenuName is set first so it already names the new menu when "Menu Change" plays
                // and the controls are relit.
                case MenuNumber_Type.Start:
                    Global.MenuName = "Start";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                case MenuNumber_Type.Videos:
                    Global.MenuName = "Videos";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                case MenuNumber_Type.CPViewer:
                    // The CP Viewer keeps the previous MenuName and plays no menu event; it only
                    // runs SpeakNFlash.
                    Global.LEDFunctions.SpeakNFlash();
                    break;
                 case MenuNumber_Type.LastMameGame:
                    Global.MenuName = "Last Mame Game";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                case MenuNumber_Type.Mame:
                    Global.MenuName = "Mame";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                 case MenuNumber_Type.EmulatedGames:
                    Global.MenuName = "Emulated Games";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                case MenuNumber_Type.Media:
                    Global.MenuName = "Media";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                case MenuNumber_Type.GamesAndApps:
                    Global.MenuName = "Games And Apps";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                case MenuNumber_Type.Karaoke:
                    Global.MenuName = "Karaoke";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                  break;
                case MenuNumber_Type.Pictures:
                    Global.MenuName = "Pictures";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                 case MenuNumber_Type.Radio:
                    Global.MenuName = "Radio";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                case MenuNumber_Type.DVD:
                    Global.MenuName = "DVD";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
                case MenuNumber_Type.News:
                    Global.MenuName = "News";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                 case MenuNumber_Type.ThemePicker:
                    Global.MenuName = "Theme Picker";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                   break;
                case MenuNumber_Type.MostPlayed:
                    Global.MenuName = "Most Played";
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Menu Change");
                    Global.LEDFunctions.LightControls(null, null);
                    break;
            }
            return (true);
        }
        
        //
        // Called when the app exits
        //
        public void Event_App_Exit()
        {
            Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Exit");
        }

        //
        // Called only for the attract progress event
        //
        public void Event_Timer(IntPtr InfoPtr)
        {
            // Read the Info structure
            Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // Ignore These Messages
        }

        //
        // Called when an emulator is started
        //
        public bool Event_EmulatorLoad(string EmuName)
        {
            // Log Entry
            LogFile.VerboseWriteEntry("Event_EmulatorLoad", "Plugin", String.Format("EmuName: {0}", EmuName));

            // Update Game Information
            Global.GameInfo.EmulatorName = EmuName;
            // No game is chosen yet, so the lookup for this emulator uses the name "Default" for
            // both ROM and game.
            Global.GameInfo.ROMName = "Default";
            Global.GameInfo.GameName = "Default";

            // Light Default
            Global.LEDWiz.SetLEDStateAll(false);
            // All outputs on both devices are cleared first so no light from the previous layout
            // survives into the default one.
            Global.PACDrive.SetLEDStateAll(false);

            Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Emulator Load");
            
            // Lights the "Default" entry set above for the new emulator.
            LightGame();

            // Return success
            return (true);
        }

        //
        // Called when the game info is shown
        //
        public void Event_GameShowInfo(IntPtr InfoPtr)
        {
            // Errors are logged and swallowed so a bad structure does not reach the host.
            try
            {
                // Log Entry
                LogFile.VerboseWriteEntry("Event_GameShowInfo", "Plugin", null);

                // Clear No Game Info
                Settings.GameEx.NoGameInfo = false;

                // Copy the Info structure
                Global.GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

                // Settings.GameEx.NoGameInfo is cleared and GameInfo replaced before the event
                // plays, so the event sees the new game.
                Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Game Info");

                LightGame();
            }
            catch (Exception e)
            {
                // Log Error
                LogFile.WriteEntry("Event_GameShowInfo", "Plugin", e.Message, e.StackTrace);
            }
        }

        //
        // Called when a game is selected
        //
        public void Event_GameSelect(IntPtr InfoPtr)
        {
            try
            {
                 // Copy the Info structure
                Global.GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

                // Log Message
                LogFile.VerboseWriteEntry("Event_GameSelect", "Plugin", String.Format("Emulator: {0}, ROMName: {1}, GameName: {2}",
                    Global.GameInfo.EmulatorName, Global.GameInfo.ROMName, Global.GameInfo.GameName));

                // Light the LED
                Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Game Select");
                LightGame();
            }
            catch (Exception e)
            {
                // Log Error
                LogFile.WriteEntry("Event_GameSelect", "Plugin", e.Message, e.StackTrace);
            }
        }

        void LightGame()
        {
            string GameEmuName = Global.GameInfo.EmulatorName;
            // MAME games are keyed by ROM name, all other emulators by game name; the test is an
            // exact, case-sensitive match on "MAME".
            string GameType = (Global.GameInfo.EmulatorName == "MAME") ? Global.GameInfo.ROMName : Global.GameInfo.GameName;

            Global.LEDFunctions.LightControls(GameEmuName, GameType);
        }

        //
        // Called to run a game
        //
        public bool Event_GameRun(IntPtr InfoPtr)
        {
            // Copy the Info structure
            Global.GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // Do Nothing If Attract Mode Is On
            if (Settings.AttractMode.Running)
                return (true);

            // Log Entry
            LogFile.VerboseWriteEntry("Event_GameRun", "Plugin", String.Format("Emulator: {0}, ROMName: {1}, GameName: {2}", Global.GameInfo.EmulatorName, Global.GameInfo.ROMName, Global.GameInfo.GameName));

            // Don't Allow Plugin To Make LED Changes
            Settings.GameEx.GameRunning = true;

            // Stop Events
            StopRandomEvents();

            // Play Sound
            Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Game Run");

            // With LEDsOffGameRun the "Off" event replaces relighting; otherwise the game's layout
            // stays lit while it runs.
            if (Settings.LED.LEDsOffGameRun)
            {
                // Turn LEDs Off
                Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Off");
            }
            else
            {
                // GameRunning is already true and random events are stopped before this relight.
                LightGame();
            }

            // Return Success
            return (true);
        }

        //
        // Called to exit a game
        //
        public void Event_GameExit(IntPtr InfoPtr)
        {
            // Copy the Info structure
            Global.GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // Do Nothing If Attract Mode Is On
            if (Settings.AttractMode.Running)
                return;

            // Log Entry
            LogFile.VerboseWriteEntry("Event_GameExit", "Plugin", String.Format("Emulator: {0}, ROMName: {1}, GameName: {2}", Global.GameInfo.EmulatorName, Global.GameInfo.ROMName, Global.GameInfo.GameName));

            // Clear GameRunning Flag
            Settings.GameEx.GameRunning = false;

            // Random events restart only here and in Initialize; during attract mode this method
            // returns early, matching Event_GameRun which also skips stopping them then.
            StartRandomEvents();

            // Play Sound
            Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Game Exit");

            // The game's layout is restored after the "Game Exit" event plays.
            LightGame();
        }

        //
        // Called When Mame 32 DAT files are updated
        //
        public void Event_MAMEListUpdate(int Type, string MAMEROMPath, string MAMEPath, string MAMEExe)
        {
            // 0 plays "List Update", 1 does nothing, and any other value is ignored.
            switch (Type)
            {
                case 0: // Starting
                    // Play Sound
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "List Update");
                    break;
                case 1: // Ending
                    break;
            }
        }

        //
        // Called to start/stop the screen saver
        //
        public bool Event_ScreenSaver(int Type)
        {
            // Every path returns true; only the value of Type changes what happens.
            switch (Type)
            {
                case 0:     // Error
                    return (true);
                case 1:     // Starting
                    // We Are Running The Attract Mode
                    Settings.AttractMode.Running = true;

                    // Running is set before the event plays, so game run, game exit and MAME
                    // handlers already ignore input during attract start.
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Attract Mode Start");

                    // With attract lighting enabled the light show takes over; otherwise the
                    // controls keep their current state.
                    if (Settings.AttractMode.Enabled)
                    {
                        Global.LEDAttract.StartAttractRandom();
                        return (true);
                    }
                    break;
                case 2:     // Ending
                    // We Are No Longer In Attract Mode
                    Settings.AttractMode.Running = false;

                    // Running is cleared first, then the light show stops before the end event
                    // plays.
                    if (Settings.AttractMode.Enabled)
                    {
                        Global.LEDAttract.StopAttractRandom();
                    }
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Attract Mode End");

                    // The menu lighting is reapplied because the light show leaves the outputs in
                    // whatever state it last set.
                    Global.LEDFunctions.LightControls(null, null);
                    break;
            }
            // Ignore These Messages
            return (true);
        }

        /// <summary>
        /// Event_Favourites
        /// 
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="InfoPtr"></param>
        /// <returns></returns>
        public bool Event_Favourites(int Type, IntPtr InfoPtr)
        {
            // Copy the Info structure
            Global.GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // GameInfo is replaced whatever Type is; only Add and Remove play an event.
            switch ((Favourites_Type)Type)
            {
                case Favourites_Type.Add: // Item Added
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Favorites Add");
                    break;
                case Favourites_Type.Remove: // Item Removed
                    Global.Events.PlayEvent(EventNode.SystemType.GameEx, "Favorites Remove");
                    break;
            }
            return (true);
        }

        // Plugin To App Commands

        #region " App_RunCommand() "

        /// <summary>
        /// App_RunCommand
        /// Called To Hand Off Event Info To GameEx For Execution
        /// </summary>
        /// <param name="Type">App_CMD_Type</param>
        /// <param name="CMD_int">C# Integer</param>
        /// <param name="CMD_String">C# String</param>
        /// <param name="CMD_String2">C# String</param>
        void App_RunCommand(App_CMD_Type Type, int CMD_int, string CMD_String, string CMD_String2)
        {
            // Add To The Queue
            GameExEventQueue.Enqueue(System.Convert.ToString(System.Convert.ToInt32(Type)) + "|" + System.Convert.ToString(CMD_int) + "|" + CMD_String + "|" + CMD_String2);
        }
        #endregion

        #region " App_GetEvent "

        /// <summary>
        /// App_GetEvent
        /// Called To Handle The Command Queue From Gameex
        /// </summary>
        /// <returns>String</returns>
        public string App_GetEvent
        {
            get
            {
                // Each read removes one queued entry, so reading the property twice returns two
                // different commands.
                return (_App_GetEvent());
            }
        }

        /// <summary>
        /// _App_GetEvent
        /// Called To Handle The Command Queue From Gameex
        /// </summary>
        /// <returns>String</returns>
        private string _App_GetEvent()
        {
            // An empty queue gives an empty string rather than null.
            string sEvent = "";

            // If We Have Event Notifications
            if (GameExEventQueue.Count > 0)
            {
                // Deque The Event Notification
                sEvent = GameExEventQueue.Dequeue().ToString();
            }

            // Return The Event Notification
            return (sEvent);
        }
        #endregion


        #region " IDisposable Members "

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The class has no finalizer; SuppressFinalize keeps the standard dispose pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Shutdown runs only on the first call with disposing true.
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose Program Manager

                    Global.ProgramManager.Shutdown();
                }
            }
            disposed = true;
        }
        #endregion


        #region "GameEx Properties"

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get 
            { 
                return ("LCD/LED Plugin"); 
            }
        }

        /// <summary>
        /// Version
        /// </summary>
        public string Version
        {
            get 
            {
                return("2.87");
            }
        }

        /// <summary>
        /// Author
        /// </summary>
        public string Author
        {
            get 
            { 
                return ("Sam Porter"); 
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return ("LEDWiz, PACDrive, BetaBrite, BPP-440, CrystalFontz, PJRC, ProLite");
            }
        }

        /// <summary>
        /// Plugin Type
        /// </summary>
        public Plugin_Type PluginType
        {
            get
            {
                return (Plugin_Type.Emulator);
            }
        }

        /// <summary>
        /// Plugin Version
        /// </summary>
        public string PluginVersion
        {
            get
            {
                return ("1.30");
            }
        }

        #endregion


        #region "Database / Marquee Structures and Enums"
        ///'''''''''''''''
        ///'DATABASE STUFF
        ///'''''''''''''''
        /// <summary>
        /// Databse Structure
        /// </summary>
        public struct Database
        {
            public string Category;
            public string Year;
            public string Developer;
            public string Description;
        }

        /// <summary>
        /// Filled by Marshal.PtrToStructure, so field order and types must match the host's
        /// structure; reordering fields here or in Database and Mame_Info breaks every copy.
        /// </summary>
        public struct Game_Info
        {
            public string EmulatorName;
            public string GameName;
            public string ROMPath;
            public string ROMName;
            public Database GameData;
            public Mame_Info MameInfo;
        }

        /// <summary>
        /// Mame_Info Structure
        /// </summary>
        public struct Mame_Info
        {
            public string Players;
            public string Control;
            public string ParentRom;
        }

        /// <summary>
        /// The numeric value is written into queue entries, so each must match the host's command
        /// number; for example ShowPicture, 0, "a.png", "" becomes "5|0|a.png|".
        /// </summary>
        public enum  App_CMD_Type
        {
            Exit = 0,
            ShutdownPC = 1,
            RestartPC = 2,
            Minimize = 3,
            Restore = 4,
            ShowPicture = 5,
            ShowWebPage = 6,
            PlayAudioFile = 7,
            LoadSnapImage = 8,
            LoadBackgroundImage = 9,
            MsgBox = 10
        }

        /// <summary>
        /// Cast from the host's int; other values match no case in Event_Favourites.
        /// </summary>
        public enum Favourites_Type
        {
            Add = 0,                    // Item Added
            Remove = 1                  // Item Removed
        }

        /// <summary>
        /// Cast from the host's int; only Back and Home are acted on.
        /// </summary>
        public enum GameExControl_Type
        {
            Up = 0,
            Down = 1,
            Left = 2,
            Right = 3,
            Select = 4,
            Back = 5,
            Home = 6,
            PageUp = 7,
            PageDown = 8,
            AlphaPageUp = 9,
            AlphaPageDown = 10,
            VolumeUp = 11,
            VolumeDown = 12
        }

        /// <summary>
        /// MenuNumber_Type
        /// </summary>
        public enum MenuNumber_Type
        {
            /// <summary>
            /// These are the host's menu numbers, not a sequence; gaps such as 2, 4 and 6 have no
            /// member, and Jukebox_ViewPlayList (15) is listed after Jukebox_PlayList (17).
            /// </summary>
            MenuLeft_Item1 = 0,            // Left Menu
            MenuLeft_Item2 = 1,
            MenuLeft_Item3 = 3,
            MenuLeft_Item4 = 5,
            SelectedGame = 7,              // Selected Game
            Start = 8,                     // Start
            Jukebox_ByTitle = 10,          // Jukebox Menu
            Jukebox_ByArtist = 11,         // Music By Artist
            Jukebox_ByAlbum = 12,          // Music By Album
            Jukebox_ByGenre = 13,          // Music By Genre
            Jukebox_PlayList = 17,         // Play List
            Jukebox_ViewPlayList = 15,     // View Play List
            Jukebox_Visualize = 18,        // Visualize Music

            Videos = 40,                   // Videos Menu

            CPViewer = 50,                 // CP Viewer

            LastMameGame = 60,             // Last MAME Game
            Mame = 81,                     // MAME
            EmulatedGames = 82,            // Emulated Games
            Media = 83,                    // Media
            GamesAndApps = 84,             // Games & Apps
            Karaoke = 110,                  // Karaoke

            Pictures = 120,                // Pictures
            Radio = 130,                   // Radio

            DVD = 410,                     // DVD

            News = 500,                    // News
            ThemePicker = 550,             // Theme Picker
            MostPlayed = 800               // Most Played
        }
        #endregion
    }
}

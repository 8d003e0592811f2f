/*
 * Implements the plugin entry points the host calls and uses them to decide when the system
 * cursors are hidden. Initialize reads two settings from config\gameex.ini under the working
 * directory. One says whether cursors stay visible in the front end. The other is a semicolon list
 * of emulator names that keep a visible cursor. Event_GameRun matches the launching emulator
 * against that list and shows or hides the cursors. Event_GameExit returns to the front-end
 * setting, and Dispose restores the cursors. Initialize has to run before Event_GameRun, because
 * it creates Logger and fills DoNotHide.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GameEx
{
    #region Required Information

    public struct GameExInfo
    {
        public string GameExVersion;
    }

    /// <summary>
    /// These integer values are what the host sees; Emulator (0) is the type this plugin reports.
    /// </summary>
    public enum Plugin_Type
    {
        Emulator = 0,
        Stand_Alone = 1
    }

    /// <summary>
    /// Constant plugin identity; the property getters at the end of Plugin return the same
    /// literals, so the two must be edited together.
    /// </summary>
    public struct PluginInfo
    {
        public const string Name = "Cursor Hider";
        public const string Version = "1.01";
        public const string Author = "Galraro";
        public const string Description = "Hides the cursor while GameEx is running";
        public const Plugin_Type PluginType = Plugin_Type.Emulator;
        public const string PluginVersion = "1.30";
        public string Dummy;
    }

    #endregion

    #region Plugin Parent Class
    public class Plugin
    {
        /// <summary>
        /// Set once Dispose has run, so the cursors are restored only on the first call.
        /// </summary>
        private Boolean disposed = false;

        #region App Commands
        /// <summary>
        /// Command codes sent back to the host; App_RunCommand writes the integer value as the
        /// first field of a queued string.
        /// </summary>
        public enum App_CMD_Type
        {
            ExitGameEx = 0,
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
        #endregion

        #region Structures

        /// <summary>
        /// Mirrors the block the host passes to Event_GameRun. It is copied with
        /// Marshal.PtrToStructure, so field order and types must match that native layout. The
        /// nested Database and Mame_Info structs are laid out inline.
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

        public struct Database
        {
            public string Category;
            public string Year;
            public string Developer;
            public string Description;
        }

        public struct Mame_Info
        {
            public string Players;
            public string Control;
            public string ParentRom;
        }

        public enum Favourites_Type
        {
            Add,
            Remove
        }

        /// <summary>
        /// Codes compared against the Key argument of Input_MCERemote.
        /// </summary>
        public enum MCE_Remote_Key
        {
            MCEButton_OK = 13,
            MCEButton_Clear = 27,
            MCEButton_MoveLeft = 37,
            MCEButton_MoveUp = 38,
            MCEButton_MoveRight = 39,
            MCEButton_MoveDown = 40,
            MCEButton_Number0 = 48,
            MCEButton_Number1 = 49,
            MCEButton_Number2 = 50,
            MCEButton_Number3 = 51,
            MCEButton_Number4 = 52,
            MCEButton_Number5 = 53,
            MCEButton_Number6 = 54,
            MCEButton_Number7 = 55,
            MCEButton_Number8 = 56,
            MCEButton_Number9 = 57,
            MCEButton_Number0_2 = 58
        }

        /// <summary>
        /// Codes compared against the Raw argument of Input_MCERemote.
        /// </summary>
        public enum MCE_Remote_Raw
        {
            MCEButton_MoreInfo = 9,
            MCEButton_DVDMenu = 36,
            MCEButton_LiveTV = 37,
            MCEButton_MyTV = 70,
            MCEButton_MyMusic = 71,
            MCEButton_RecordedTV = 72,
            MCEButton_MyPictures = 73,
            MCEButton_MyVideos = 74,
            MCEButton_DVDAngle = 75,
            MCEButton_DVDAudio = 76,
            MCEButton_DVDSubtitle = 77,
            MCEButton_OEM1 = 128,
            MCEButton_OEM2 = 129,
            MCEButton_Guide = 141,
            MCEButton_Mute = 226,
            MCEButton_VolumeUp = 233,
            MCEButton_VolumeDown = 234
        }

        /// <summary>
        /// Codes compared against the Command argument of Input_MCERemote.
        /// </summary>
        public enum MCE_Remote_Command
        {
            MCEButton_Back = 65536,
            MCEButton_Skip = 720896,
            MCEButton_Replay = 786432,
            MCEButton_Stop = 851968,
            MCEButton_Play = 271450112,
            MCEButton_Pause = 271515648,
            MCEButton_Record = 271581184,
            MCEButton_Forward = 271646720,
            MCEButton_Rewind = 271712256,
            MCEButton_ChannelUp = 271777792,
            MCEButton_ChannelDown = 271843328
        }

        /// <summary>
        /// Implicit values 0 through 12 in declaration order; Event_GameExControl compares its int
        /// argument against them.
        /// </summary>
        public enum GameExControl_Type
        {
            Up,
            Down,
            Left,
            Right,
            SelectEnter,
            Back,
            Home,
            PageUp,
            PageDown,
            AlphaPageUp,
            AlphaPageDown,
            VolumeUp,
            VolumeDown
        }

        #endregion

        #region CursorHider Variables

        /// <summary>
        /// FIFO of pipe-delimited command strings: App_RunCommand appends to the end and
        /// App_GetEvent removes from the front.
        /// </summary>
        public System.Collections.ArrayList GameExEventQueue;

        private LogClass Logger;

        public CursorHiderClass CursorHider;
        /// <summary>
        /// Emulator names that keep a visible cursor during a game; GetDoNotHide fills it during
        /// Initialize.
        /// </summary>
        public Microsoft.VisualBasic.Collection DoNotHide;

        /// <summary>
        /// Read from the DoNotHideInGameEx setting; true leaves cursors visible while the front end
        /// itself is on screen.
        /// </summary>
        public bool DoNotHideInGameEX;

        public int EscapeCount;

        #endregion

        public Plugin()
        {   // Contructor   
            GameExEventQueue = new System.Collections.ArrayList();
            // Creating the hider takes a snapshot of the current cursors at once, before any
            // setting is read. The first restore therefore uses the cursors in effect when the
            // plugin was constructed.
            CursorHider = new CursorHiderClass();
        }

        public void Destroy()
        {   // Destructor
        }

        #region Events

        public bool Initialize(IntPtr InfoPtr)
        {
            // Logging is disabled here too, so the Log calls below write nothing.
            Logger = new LogClass("HideCursor.log");
            Logger.EnableLogging = false;

            Logger.Log("Initialising...");

            try
            {
                Logger.Log("Loading settings...");

                // The path is resolved against the process's current working directory, not the
                // location of this assembly.
                IniReader ini = new IniReader(System.IO.Directory.GetCurrentDirectory() + @"\config\gameex.ini");
                // A missing key defaults to false, which means the cursors get hidden.
                DoNotHideInGameEX = ini.ReadBoolean("CursorHider", "DoNotHideInGameEx", false);
                DoNotHide = GetDoNotHide();

                // Event_GameExit makes the same choice, so the front end has the same cursor state
                // before and after a game.
                if (!DoNotHideInGameEX)
                {
                    CursorHider.HideCursors();
                }
                else
                {
                    CursorHider.ShowCursors();
                }
            }
            catch (Exception ex)
            {

                // Any failure while reading settings or changing cursors is logged (a no-op with
                // logging off) and reported to the host as false.
                Logger.Log("Failed to initialise... " + ex.Message);
                return false;
            }

            Logger.Log("Successfully initialised.");

            return true;
        }

        /// <summary>
        /// Splits the DoNotHide value on semicolons and keeps every piece, empty ones included.
        /// "A;B" yields "A" and "B", and "A;" yields "A" and an empty string. An absent setting
        /// yields one empty string, which matches an emulator whose name is null or empty in
        /// Event_GameRun.
        /// </summary>
        public Microsoft.VisualBasic.Collection GetDoNotHide()
        {
            IniReader ini = new IniReader(System.IO.Directory.GetCurrentDirectory() + @"\config\gameex.ini");
            string DoNotHideString = ini.ReadString("CursorHider", "DoNotHide", "");

            Microsoft.VisualBasic.Collection tempCollection = new Microsoft.VisualBasic.Collection();
            string[] tempString = DoNotHideString.Split(';');
            // UBound of dimension 1 is Length - 1, so the inclusive bound visits every element.
            for (int i = 0; i <= (Microsoft.VisualBasic.Information.UBound(tempString, 1)); i++)
            {
                tempCollection.Add(tempString[i]);
            }

            return tempCollection;
        }

        public void Configure()
        {
            Configuration MyConfiguration = new Configuration();
            // ShowDialog blocks until the configuration form closes.
            MyConfiguration.ShowDialog();
        }

        public Boolean Input_Joystick(Boolean[] Buttons)
        {
            return true;
        }

        public Boolean Input_MCERemote(int Key, int Command, int Raw)
        {   // This event is called when the plugin recievers raw input from a MCE Remote Control
            // Each case only breaks, so the method returns true for any key, command or raw code.
            switch (Key)
            {
                case (int)MCE_Remote_Key.MCEButton_OK:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Clear:
                    break;
                case (int)MCE_Remote_Key.MCEButton_MoveLeft:
                    break;
                case (int)MCE_Remote_Key.MCEButton_MoveUp:
                    break;
                case (int)MCE_Remote_Key.MCEButton_MoveRight:
                    break;
                case (int)MCE_Remote_Key.MCEButton_MoveDown:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number0:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number1:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number2:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number3:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number4:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number5:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number6:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number7:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number8:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number9:
                    break;
                case (int)MCE_Remote_Key.MCEButton_Number0_2:
                    break;
            }

            switch (Command)
            {
                case (int)MCE_Remote_Command.MCEButton_Back:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Skip:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Replay:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Stop:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Play:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Pause:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Record:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Forward:
                    break;
                case (int)MCE_Remote_Command.MCEButton_Rewind:
                    break;
                case (int)MCE_Remote_Command.MCEButton_ChannelUp:
                    break;
                case (int)MCE_Remote_Command.MCEButton_ChannelDown:
                    break;
            }

            switch (Raw)
            {
                case (int)MCE_Remote_Raw.MCEButton_MoreInfo:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_DVDMenu:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_LiveTV:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_RecordedTV:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_MyTV:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_MyMusic:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_MyPictures:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_MyVideos:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_DVDAngle:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_DVDAudio:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_DVDSubtitle:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_OEM1:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_OEM2:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_Guide:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_Mute:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_VolumeUp:
                    break;
                case (int)MCE_Remote_Raw.MCEButton_VolumeDown:
                    break;
            }

            return true;
        }

        public Boolean Event_MenuChange(int MenuNumber)
        {   // This event is called when an Active GameEX Menu changes ...
            return true;
        }

        public Boolean Event_GameExControl(int Type)
        {   // This event is called when the general GameEX Core Controls have changed ...
            // Every named control type and the default return true, so the result is the same for
            // any input.
            switch (Type)
            {
                case (int)GameExControl_Type.AlphaPageDown:
                    return true;
                case (int)GameExControl_Type.AlphaPageUp:
                    return true;
                case (int)GameExControl_Type.Back:
                    return true;
                case (int)GameExControl_Type.Down:
                    return true;
                case (int)GameExControl_Type.Home:
                    return true;
                case (int)GameExControl_Type.Left:
                    return true;
                case (int)GameExControl_Type.PageDown:
                    return true;
                case (int)GameExControl_Type.PageUp:
                    return true;
                case (int)GameExControl_Type.Right:
                    return true;
                case (int)GameExControl_Type.SelectEnter:
                    return true;
                case (int)GameExControl_Type.Up:
                    return true;
                case (int)GameExControl_Type.VolumeDown:
                    return true;
                case (int)GameExControl_Type.VolumeUp:
                    return true;
                default:
                    return true;
            }
        }

        public Boolean Input_Keyboard(int code, Boolean usingdirectinput)
        {
            return true;
        }

        public Boolean Event_EmulatorLoad(string EmuName)
        {
            return true;    // We have nothing for this event.
        }

        public void Event_App_Exit()
        {   // This event is called when the actual APPLICATION Closes ...
        }

        public void Event_Timer(IntPtr InfoPtr)
        {
        }

        public void Event_GameShowInfo(IntPtr InfoPtr)
        {   // Event_GameShowInfo ... This Event is Called When You Select Game Information
        }

        public void Event_GameSelect(IntPtr InfoPtr)
        {   // Event_GameSelect ... This Event is Called When You Select On a Game From The Main Menu
        }

        public Boolean Event_GameRun(IntPtr InfoPtr)
        {   // Called When Ever Emulator Starts ...
            Game_Info Info = new Game_Info();
            // PtrToStructure copies the native block into a boxed Game_Info; on a null result Info
            // keeps its default, with null strings.
            object Data = Marshal.PtrToStructure(InfoPtr, Info.GetType());
            if (Data != null)
            {
                Info = (Game_Info)Data;
            }

            // Logger is created in Initialize, so this line needs Initialize to have run first.
            Logger.Log("Launching " + Info.EmulatorName);

            Boolean foundRom = false;

            // Exact, case-sensitive comparison against each configured name. A null emulator name
            // is treated as an empty string, so it matches an empty list entry.
            foreach (string Rom in DoNotHide)
            {
                if (Rom == (Info.EmulatorName ?? ""))
                {
                    foundRom = true;
                    break;
                }
            }

            // A listed emulator gets visible cursors for the whole game; any other emulator hides
            // them, even when the front end shows them.
            if (foundRom)
            {
                CursorHider.ShowCursors();
            }
            else
            {
                CursorHider.HideCursors();
            }

            return true;
        }

        public void Event_GameExit(IntPtr InfoPtr)
        {   // Event Called When Emulator is finished ... 
            // Returns to the front-end preference read in Initialize and undoes whatever
            // Event_GameRun chose.
            if (!DoNotHideInGameEX)
            {
                CursorHider.HideCursors();
            }
            else
            {
                CursorHider.ShowCursors();
            }
        }

        public void Event_MAMEListUpdate(int Type, string MAMEROMPath, string MAMEPath, string MAMEExe)
        {
            switch (Type)
            {
                case 0:
                    break;
                case 1:
                    break;
            }
        }

        public Boolean Event_ScreenSaver(int Type)
        {
            switch (Type)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }

            return true;
        }

        public Boolean Event_Favourites(Favourites_Type Type, Game_Info Info)
        {   // This event is called when we need to add or remove a rom from the favourites
            switch (Type)
            {
                case Favourites_Type.Add:
                    break;
                case Favourites_Type.Remove:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Encodes a command as type|int|string|string2 using the enum's integer value. For
        /// example, ShowWebPage with 0, "x" and "" becomes "6|0|x|".
        /// </summary>
        private void App_RunCommand(App_CMD_Type Type, int CMD_int, string CMD_String, string CMD_String2)
        {   // This procedure is only needed for plugins that need to send GameEX commands rather 
            // then execute actions / operations within in the plugin themselves.
            // GameEx calls the App_GetEvent Property below to receive commands if any ...
            GameExEventQueue.Add(Convert.ToString(Convert.ToInt32(Type)) + "|" + Convert.ToString(CMD_int) + "|" + CMD_String + "|" + CMD_String2);
        }

        /// <summary>
        /// Each read takes one queued command off the queue, so reading this property changes
        /// state.
        /// </summary>
        public string App_GetEvent
        {   // This Function is Called by GameEX Continiously to read in plugin commands ...
            get
            {
                return _App_GetEvent();
            }
        }

        /// <summary>
        /// Returns the oldest queued command and removes it, or an empty string when the queue is
        /// empty.
        /// </summary>
        private string _App_GetEvent()
        {
            string _Data = "";
            if (GameExEventQueue.Count > 0)
            {
                _Data = Convert.ToString(GameExEventQueue[0]);
                GameExEventQueue.RemoveAt(0);
            }
            return _Data;
        }

        public void Dispose()
        {
            // Restores any cursors the plugin has hidden.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            // Only an explicit Dispose(true) on an instance not yet disposed calls ShowCursors;
            // after that the flag makes later calls do nothing.
            if (!this.disposed)
            {
                if (disposing)
                {
                    CursorHider.ShowCursors();
                }
            }
            this.disposed = true;
        }

        #region Property Events
        /// <summary>
        /// These getters return the same literals as the PluginInfo constants.
        /// </summary>
        public string Name
        {
            get
            {
                return "Cursor Hider";
            }
        }

        public string Version
        {
            get
            {
                return "1.01";
            }
        }

        public string Author
        {
            get
            {
                return "Galraro";
            }
        }

        public string Description
        {
            get
            {
                return "Hides the cursor while GameEx is running";
            }
        }

        public Plugin_Type PluginType
        {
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

        #endregion
    }

    #endregion
}

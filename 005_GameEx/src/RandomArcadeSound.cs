/*
 * Implements a front-end plugin that, at randomly varying intervals of timer events, queues
 * requests to play a randomly chosen .ogg clip found at startup. Initialize must run first: it
 * seeds the random generator, lists the clips and works out the playback volume from the front
 * end's ini file. Event_Timer counts its calls and, once the count passes a randomized threshold,
 * adds a play command to GameExEventQueue through App_RunCommand. The queued strings leave one at
 * a time through App_GetEvent. Most remaining handlers only unpack their arguments and return
 * true, and the marshalled structs mirror the native layout of the data passed in by pointer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace GameEx
{
    /// <summary>
    /// Sequential layout keeps fields in declared order so Marshal.PtrToStructure can read the
    /// native block in Initialize; LPStr means the field is a pointer to an ANSI, null-terminated
    /// string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GameExInfo
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string GameExVersion;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PluginInfo
    {
        /// <summary>
        /// The Name, Version, Author, Description, PluginType and PluginVersion properties of
        /// Plugin return these same literals instead of reading these constants, so an edit here
        /// must be repeated there.
        /// </summary>
        public const string Name = "Random Arcade Sound";
        public const string Version = "1.11";
        public const string Author = "Alex Morgan";
        public const string Description = "Plays random arcade classic sounds";
        public const Plugin_Type PluginType = Plugin_Type.Emulator;
        public const string PluginVersion = "1.40";

        /// <summary>
        /// This is the only instance field, so the struct marshals as a single string pointer; the
        /// constants above take no space in the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string Dummy;
    }

    /// <summary>
    /// Emulator is 0 and Stand_Alone is 1; the PluginType property reports Emulator.
    /// </summary>
    public enum Plugin_Type
    {
        Emulator = 0,
        Stand_Alone
    }

    /// <summary>
    /// One instance holds the clip list, the timer counters, the volume and the outgoing command
    /// queue for the whole session.
    /// </summary>
    public class Plugin
    {
        /// <summary>
        /// Game_Info embeds this struct by value, so its four string pointers sit inline in that
        /// struct's layout rather than behind a further pointer.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential)]
        public struct Database
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string Category;

            [MarshalAs(UnmanagedType.LPStr)]
            public string Year;

            [MarshalAs(UnmanagedType.LPStr)]
            public string Developer;

            [MarshalAs(UnmanagedType.LPStr)]
            public string Description;
        }

        public enum Favourites_Type
        {
            Add = 0,
            Remove
        }

        /// <summary>
        /// The integer values line up with the cases in Event_GameExControl: Up is 0, VolumeUp is
        /// 11 (written 0xb there) and VolumeDown is 12.
        /// </summary>
        public enum GameExControl_Type
        {
            Up = 0,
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

        /// <summary>
        /// Unpacked from the InfoPtr argument of the game events. Field order, including the inline
        /// Database and Mame_Info, must match the native structure exactly, or every later field is
        /// read from the wrong offset.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential)]
        public struct Game_Info
        {
            public int EmulatorNumber;

            [MarshalAs(UnmanagedType.LPStr)]
            public string EmulatorName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string GameName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string ROMPath;

            [MarshalAs(UnmanagedType.LPStr)]
            public string ROMName;

            public Plugin.Database GameData;

            public Plugin.Mame_Info MameInfo;

            [MarshalAs(UnmanagedType.LPStr)]
            public string RomFilter;

            [MarshalAs(UnmanagedType.LPStr)]
            public string SnapPath;

            [MarshalAs(UnmanagedType.LPStr)]
            public string TitlePath;

            [MarshalAs(UnmanagedType.LPStr)]
            public string CmdLine;
        }

        public enum MCE_Remote_Command
        {
            MCEButton_Back = 0x010000,
            MCEButton_Skip = 0x0b0000,
            MCEButton_Replay = 0x0c0000,
            MCEButton_Stop = 0x0d0000,
            MCEButton_Play = 0x10280000,
            MCEButton_Pause = 0x10290000,
            MCEButton_Record = 0x102a0000,
            MCEButton_Forward = 0x102b0000,
            MCEButton_Rewind = 0x102c0000,
            MCEButton_ChannelUp = 0x102d0000,
            MCEButton_ChannelDown = 0x102e0000
        }

        /// <summary>
        /// The values equal the Windows virtual-key codes for Enter, Escape, the four arrow keys
        /// and the digits 0 to 9.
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
        /// This struct has no StructLayout attribute, but C# structs default to sequential layout,
        /// so it still marshals in declared order; its bool field marshals as a 4-byte Win32 BOOL
        /// by default.
        /// </summary>
        public struct Mame_Info
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string Players;

            [MarshalAs(UnmanagedType.LPStr)]
            public string Control;

            [MarshalAs(UnmanagedType.LPStr)]
            public string CloneOf;

            [MarshalAs(UnmanagedType.LPStr)]
            public string Orientation;

            public int VideoWidth;

            public int VideoHeight;

            public bool Cocktail;
        }

        private bool disposed = false;

        /// <summary>
        /// Holds outgoing commands as pipe-delimited strings. App_RunCommand appends them and
        /// App_GetEvent removes them oldest first.
        /// </summary>
        public ArrayList GameExEventQueue = new ArrayList();

        /// <summary>
        /// Counts Event_Timer calls since the last sound and is reset to 0 each time the threshold
        /// is passed.
        /// </summary>
        private int TimerCount = 0;
        /// <summary>
        /// Holds the full paths of the .ogg clips found by Initialize; it stays null if that
        /// listing fails.
        /// </summary>
        private string[] MP3List;
        /// <summary>
        /// Extra ticks, from 0 to 30, added to the base of 10 before the next sound.
        /// </summary>
        private int TimerWait = 0;
        /// <summary>
        /// The volume sent with each play command, computed once in Initialize.
        /// </summary>
        private int Volume;

        public Plugin()
        {
        }

        public void a()
        {
        }

        /// <summary>
        /// Returns false if the clip folder can't be listed. MP3List then stays null, so
        /// Event_Timer never queues a sound, and Volume stays 0 because the ini read is skipped.
        /// </summary>
        public bool Initialize(IntPtr InfoPtr)
        {
            GameExInfo Info = default(GameExInfo);
            Info = (GameExInfo)(Marshal.PtrToStructure(InfoPtr, Info.GetType()) ?? default(GameExInfo));

            // Seeds VBMath.Rnd from the system timer so that each session draws a different
            // sequence of delays and clips.
            VBMath.Randomize();

            try
            {
                // Looks only for *.ogg files, despite the field name, and only in
                // PlugIns/RandomArcadeSound under the current working directory. A relative
                // working directory other than the front end's folder makes this throw or find
                // nothing.
                MP3List = Directory.GetFiles(Path.Combine(Directory.GetCurrentDirectory(), "PlugIns", "RandomArcadeSound"), "*.ogg");
            }
            catch (Exception ex)
            {
                // Records and then clears the Visual Basic error state, so the failure is reported
                // only by the false return.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return false;
            }

            //Check audio settings
            IniReader IniReader = new IniReader(Directory.GetCurrentDirectory() + "\\config\\gameex.ini");

            //Volume setting
            Volume = (IniReader.ReadInteger("ArcadeSoundPlugin", "Volume", 8) + 1) * 10;

            return true;
        }

        public void Configure()
        {
            // ShowDialog blocks the caller until the window closes. Volume is computed only in
            // Initialize, so a changed ini value takes effect after the next Initialize call.
            Configuration cfg = new Configuration();
            cfg.ShowDialog();
        }

        public bool Input_Joystick(bool[] Buttons)
        {
            return true;
        }

        /// <summary>
        /// Each of the three switches matches a code against its enum, but every case only breaks,
        /// so the method returns true for any key, command or raw code.
        /// </summary>
        public bool Input_MCERemote(int Key, int Command, int Raw)
        {
            switch ((MCE_Remote_Key)Key)
            {
                case MCE_Remote_Key.MCEButton_OK:
                    break;

                case MCE_Remote_Key.MCEButton_Clear:
                    break;

                case MCE_Remote_Key.MCEButton_MoveLeft:
                    break;

                case MCE_Remote_Key.MCEButton_MoveUp:
                    break;

                case MCE_Remote_Key.MCEButton_MoveRight:
                    break;

                case MCE_Remote_Key.MCEButton_MoveDown:
                    break;

                case MCE_Remote_Key.MCEButton_Number0:
                    break;

                case MCE_Remote_Key.MCEButton_Number1:
                    break;

                case MCE_Remote_Key.MCEButton_Number2:
                    break;

                case MCE_Remote_Key.MCEButton_Number3:
                    break;

                case MCE_Remote_Key.MCEButton_Number4:
                    break;

                case MCE_Remote_Key.MCEButton_Number5:
                    break;

                case MCE_Remote_Key.MCEButton_Number6:
                    break;

                case MCE_Remote_Key.MCEButton_Number7:
                    break;

                case MCE_Remote_Key.MCEButton_Number8:
                    break;

                case MCE_Remote_Key.MCEButton_Number9:
                    break;

                case MCE_Remote_Key.MCEButton_Number0_2:
                    break;
            }

            switch ((MCE_Remote_Command)Command)
            {
                case MCE_Remote_Command.MCEButton_Back:
                    break;

                case MCE_Remote_Command.MCEButton_Skip:
                    break;

                case MCE_Remote_Command.MCEButton_Replay:
                    break;

                case MCE_Remote_Command.MCEButton_Stop:
                    break;

                case MCE_Remote_Command.MCEButton_Play:
                    break;

                case MCE_Remote_Command.MCEButton_Pause:
                    break;

                case MCE_Remote_Command.MCEButton_Record:
                    break;

                case MCE_Remote_Command.MCEButton_Forward:
                    break;

                case MCE_Remote_Command.MCEButton_Rewind:
                    break;

                case MCE_Remote_Command.MCEButton_ChannelUp:
                    break;

                case MCE_Remote_Command.MCEButton_ChannelDown:
                    break;
            }

            switch ((MCE_Remote_Raw)Raw)
            {
                case MCE_Remote_Raw.MCEButton_MoreInfo:
                    break;

                case MCE_Remote_Raw.MCEButton_DVDMenu:
                    break;

                case MCE_Remote_Raw.MCEButton_LiveTV:
                    break;

                case MCE_Remote_Raw.MCEButton_MyTV:
                    break;

                case MCE_Remote_Raw.MCEButton_MyMusic:
                    break;

                case MCE_Remote_Raw.MCEButton_RecordedTV:
                    break;

                case MCE_Remote_Raw.MCEButton_MyPictures:
                    break;

                case MCE_Remote_Raw.MCEButton_MyVideos:
                    break;

                case MCE_Remote_Raw.MCEButton_DVDAngle:
                    break;

                case MCE_Remote_Raw.MCEButton_DVDAudio:
                    break;

                case MCE_Remote_Raw.MCEButton_DVDSubtitle:
                    break;

                case MCE_Remote_Raw.MCEButton_OEM1:
                    break;

                case MCE_Remote_Raw.MCEButton_OEM2:
                    break;

                case MCE_Remote_Raw.MCEButton_Guide:
                    break;

                case MCE_Remote_Raw.MCEButton_Mute:
                    break;

                case MCE_Remote_Raw.MCEButton_VolumeUp:
                    break;

                case MCE_Remote_Raw.MCEButton_VolumeDown:
                    break;
            }

            return true;
        }

        public bool Event_MenuChange(int MenuNumber)
        {
            return true;
        }

        /// <summary>
        /// Type values follow GameExControl_Type order, so 0xb is VolumeUp and 12 is VolumeDown.
        /// Values outside 0 to 12 fall through the switch, and true is returned either way.
        /// </summary>
        public bool Event_GameExControl(int Type)
        {
            int num = Type;
            switch (num)
            {
                case 0xb:
                    break;

                case 12:
                    break;

                case 0:
                    break;

                case 1:
                    break;

                case 2:
                    break;

                case 3:
                    break;

                case 4:
                    break;

                case 5:
                    break;

                case 6:
                    break;

                case 7:
                    break;

                case 8:
                    break;

                case 9:
                    break;

                case 10:
                    break;
            }
            return true;
        }

        public bool Input_Keyboard(int code, bool usingdirectinput)
        {
            return true;
        }

        public bool Event_EmulatorLoad(string EmuName)
        {
            return true;
        }

        public void Event_App_Exit()
        {
        }

        /// <summary>
        /// Queues a sound on a randomized cadence; the unpacked GameInfo is not used for the
        /// choice.
        /// </summary>
        public void Event_Timer(IntPtr InfoPtr)
        {
            int Choice;

            Game_Info GameInfo = default(Game_Info);
            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));

            TimerCount = TimerCount + 1;

            // TimerWait starts at 0, so the first sound is queued on the 11th call because the
            // count must exceed 10. After that the gap is 11 to 41 calls: for example, Rnd 0.5
            // gives TimerWait 15 and the next sound on call 26.
            if (TimerCount > 10 + TimerWait)
            {
                TimerWait = (int)Math.Round(VBMath.Rnd() * 30);
                TimerCount = 0;
                // The next delay is drawn even when there are no clips, so an empty folder just
                // keeps the counter cycling.
                if (MP3List != null && MP3List.Length > 0)
                {
                    // UBound returns the last index, Length - 1, and Rnd lies in [0,1), so the
                    // rounded product stays in 0..UBound. With 5 clips, Rnd 0.6 gives 2.4, which
                    // rounds to index 2.
                    Choice = (int)Math.Round(VBMath.Rnd() * Information.UBound(MP3List, 1));
                    // PlayAudioFile is the eighth App_CMD_Type member, value 7, so with the
                    // default ini volume the queued text is "7|90|<clip path>|".
                    App_RunCommand(App_CMD_Type.PlayAudioFile, Volume, MP3List[Choice], "");
                }
            }
        }

        /// <summary>
        /// Unpacks the game info but keeps nothing from it. Event_GameSelect, Event_GameRun and
        /// Event_GameExit do the same, and Event_GameRun also returns true.
        /// </summary>
        public void Event_GameShowInfo(IntPtr InfoPtr)
        {
            Game_Info GameInfo = default(Game_Info);
            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));
        }

        public void Event_GameSelect(IntPtr InfoPtr)
        {
            Game_Info GameInfo = default(Game_Info);

            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));
        }

        public bool Event_GameRun(IntPtr InfoPtr)
        {
            Game_Info GameInfo = default(Game_Info);
            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));
            return true;
        }

        /// <summary>
        /// Returns the incoming CmdLine unchanged, so the launch command line passes through
        /// exactly as given.
        /// </summary>
        public string Event_CommandLine(IntPtr InfoPtr)
        {
            string ret = default(string);

            Game_Info GameInfo = default(Game_Info);
            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));

            ret = GameInfo.CmdLine;

            return ret;
        }

        public void Event_GameExit(IntPtr InfoPtr)
        {
            Game_Info GameInfo = default(Game_Info);
            GameInfo = (Game_Info)(Marshal.PtrToStructure(InfoPtr, GameInfo.GetType()) ?? default(Game_Info));
        }

        /// <summary>
        /// Both cases only break, so the call has no effect for any Type or path.
        /// </summary>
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

        /// <summary>
        /// The three cases do nothing, and true is returned for every Type.
        /// </summary>
        public bool Event_ScreenSaver(int Type)
        {
            int localType = Type;
            switch (localType)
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

        /// <summary>
        /// Info arrives by value rather than through a pointer. Both favourite actions return true
        /// and change nothing.
        /// </summary>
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

        /// <summary>
        /// Member order sets the number written into each queued command: ExitGameEx is 0 and
        /// PlayAudioFile is 7. Reordering the members changes what already-written command strings
        /// mean.
        /// </summary>
        public enum App_CMD_Type
        {
            ExitGameEx = 0,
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
            Log,
            RotateTo0,
            RotateTo90,
            RotateTo270
        }

        /// <summary>
        /// Writes the enum as its integer and joins the four parts with pipes. For example,
        /// PlayAudioFile, 90, "a.ogg" and "" become "7|90|a.ogg|".
        /// </summary>
        private void App_RunCommand(App_CMD_Type Type, int CMD_int, string CMD_String, string CMD_String2)
        {
            GameExEventQueue.Add(Convert.ToString(Convert.ToInt32(Type)) + "|" + Convert.ToString(CMD_int) + "|" + CMD_String + "|" + CMD_String2);
        }

        /// <summary>
        /// Reading this property has a side effect: each get removes the returned command from the
        /// queue, so two reads yield two different entries.
        /// </summary>
        public string App_GetEvent
        {
            get
            {
                return _App_GetEvent();
            }
        }

        private string _App_GetEvent()
        {
            // Returns the empty string when the queue has nothing, so a caller can keep reading
            // until it gets "".
            string GetEvent = "";

            if (GameExEventQueue.Count > 0)
            {
                GetEvent = Convert.ToString(GameExEventQueue[0]);
                GameExEventQueue.RemoveAt(0);
            }

            return GetEvent;
        }

        /// <summary>
        /// Calling Dispose more than once is harmless, because Dispose(bool) only sets the disposed
        /// flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }

            this.disposed = true;
        }

        /// <summary>
        /// This and the five properties below return the same literals as the PluginInfo constants,
        /// so they must be kept in step with them.
        /// </summary>
        public string Name
        {
            get
            {
                return "Random Arcade Sound";
            }
        }

        public string Version
        {
            get
            {
                return "1.11";
            }
        }

        public string Author
        {
            get
            {
                return "Alex Morgan";
            }
        }

        public string Description
        {
            get
            {
                return "Plays random arcade classic sounds";
            }
        }

        public Plugin_Type PluginType
        {
            get
            {
                return Plugin_Type.Emulator;
            }
        }

        public string PluginVersion
        {
            get
            {
                return "1.40";
            }
        }
    }
}

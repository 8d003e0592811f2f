/*
 * Holds process-wide configuration as static fields grouped in nested classes, so any code reads
 * or writes a setting through its path, such as Settings.LEDWiz.Enabled, without creating an
 * instance. Booleans and numbers start with built-in defaults, while string paths and names have
 * no initializer and stay null until something assigns them. A few entries, such as
 * GameEx.GameRunning and AttractMode.Running, hold runtime state rather than configuration.
 */
using System;


namespace GameEx
{
    class Settings
    {
        public class General
        {
            public static bool VerboseLogging = false;
        }
        
        public class LEDWiz
        {
            public static bool Enabled = true;
            public static int PulseSpeed = 1;
        }

        public class PACDrive
        {
            public static bool Enabled = true;
        }

        public class LED
        {
            public static bool LEDsOffGameRun = true;
            public static bool UseGameExProfileInList = false;
            public static bool LightGameButtonsInList = true;
        }

        public class AttractMode
        {
            public static bool Enabled = true;
            /// <summary>
            /// Running starts false and is separate from Enabled, so attract mode can be allowed
            /// but not currently active.
            /// </summary>
            public static bool Running = false;
            /// <summary>
            /// Defaults to 10; no unit or bound is defined or enforced here.
            /// </summary>
            public static int ChangeAttract = 10;
            /// <summary>
            /// All four attract sources default to true, so every kind is on unless changed.
            /// </summary>
            public static bool LWAXAttract = true;
            public static bool DemoAttract = true;
            public static bool AudioAttract = true;
            public static bool PlasmaAttract = true;
        }


        /// <summary>
        /// Inside Settings, the bare name GameEx resolves to this nested class rather than to the
        /// GameEx namespace.
        /// </summary>
        public class GameEx
        {
            public static bool NoGameInfo = false;
            public static int LastMenu = 0;
            public static bool GameRunning = false;

            /// <summary>
            /// A separate set from Settings.Folders and Settings.Mame.Folders; the same member
            /// names mean different paths depending on the enclosing class.
            /// </summary>
            public class Folders
            {
                public static string GameEx;
                public static string Config;
                public static string Data;
                public static string Log;
                public static string Media;
                public static string Plugins;
                public static string Themes;
                
            }

            public class Files
            {
                public static string Config;
                public static string Database;
            }

        }

        public class Daphne
        {
            public static string DaphnePath;
         }

        public class Mame
        {
            public class Folders
            {
                public static string Root;
                public static string Cfg;
                public static string Ctrlr;
                public static string Ini;
            }
            public class Files
            {
                public static string Exe;
            }

            public static string Version;
            public static string IniName;
            public static string GameName;

            /// <summary>
            /// Has no initializer, so it starts at the default value of MameXml.GameNode.
            /// </summary>
            public static MameXml.GameNode GameInfo;

        }

        public class LastWriteTime
        {
            /// <summary>
            /// Stored as strings rather than DateTime values, so their format and how they are
            /// compared are left to the code that sets them.
            /// </summary>
            public static string ControlsDat;
            public static string ColorsIni;
            public static string Mame;
        }

        public class Files
        {
            public static string LogFile;
            public static string Ini;
            public static string Ctrlr;
            public static string ControlsDat;
            public static string ColorsIni;
            /// <summary>
            /// Inside Settings.Files, the bare name InputCodes refers to this nested class, not to
            /// the InputCodes type held by Global.
            /// </summary>
            public class InputCodes
            {
                public static string MameDefault;
                public static string ControlsToLabels;
                public static string DescriptionsToControls;
                public static string EmuCodes;
                public static string GroupCodes;
                public static string JoyCodes;
                public static string KeyCodes;
                public static string MiscCodes;
                public static string MouseCodes;
                public static string PlayerCodes;
                public static string AnalogToDigital;
            }

            public static string ListInfo;
            public static string MiniInfo;
            public static string CommandDat;
            public static string LEDInputMap;

            public static string AnimEditor;

            public static string GameExEvents;
            public static string MameEvents;
        }

        public class Folders
        {
            public static string App;
            public static string Plugin;
            public static string LWAX;
            public static string Profiles;
            public static string Events;
            public static string Samples;
            public static string RandomSamples;
            public static string InputCodes;
        }

        public class Speech
        {
            public static bool Enabled = true;
            /// <summary>
            /// Null until set, so no voice is chosen here; Rate 0 and Volume 100 are starting
            /// values with no clamping applied.
            /// </summary>
            public static string Voice = null;
            public static int Rate = 0;
            public static int Volume = 100;
        }

        public class Sample
        {
            public static bool Enabled = true;
            public static int Volume = 100;
        }

    }
}

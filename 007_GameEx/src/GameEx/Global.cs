using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace GameEx
{
    /// <summary>
    /// Every member is static, so each field is one process-wide object shared by the whole
    /// plug-in. The reference fields start null and nothing here assigns them, so any code that
    /// reads one has to run after the step that creates it, or check for null first. GameExInfo is
    /// a struct, so the field always exists, but its GameExVersion string is null until set.
    /// MenuName holds the placeholder text "Menu Name" until a menu change writes it. Random is one
    /// shared instance. Instances created close together in time can get the same clock seed and
    /// return the same numbers, so reuse this one rather than making new ones.
    /// </summary>
    class Global
    {
        /// <summary>
        /// Normal Mode for normal GameEx behavior
        /// Config Mode is for PlugIn Configuration.ini modifications
        /// </summary>
        public enum PluginModeType { GameEx, Config }
        /// <summary>
        /// The whole plug-in reads this single static value, so switching it to Config changes
        /// behaviour for every reader at once. It starts in GameEx mode, so normal front-end
        /// behaviour applies unless something switches it.
        /// </summary>
        public static PluginModeType PluginMode = PluginModeType.GameEx;

        /// <summary>
        /// Holds GameEx Info
        /// </summary>
        public static GameExInfo GameExInfo;

        /// <summary>
        /// Holds PlugIn Info
        /// </summary>
        public static Plugin.Game_Info GameInfo;

        /// <summary>
        /// Holds Plugin Info
        /// </summary>
        public static Plugin Plugin = null;

        /// <summary>
        /// Menu Name of Current GameEx Menu
        /// Message from GameEx on Some Menu Changes
        /// Other Menu Changes will be caught in Monitor Thread
        /// </summary>
        public static string MenuName = "Menu Name";

        /// <summary>
        /// Random Object for Generating Random Numbers
        /// </summary>
        public static Random Random = new Random();

        /// <summary>
        /// Handles Overall Active State of All Programs
        /// </summary>
        public static ProgramManager ProgramManager = null;

        /// <summary>
        /// Holds Properties for LEDWiz
        /// </summary>
        public static LEDWiz LEDWiz = null;

        /// <summary>
        /// Handles LED Functions
        /// </summary>
        public static LEDFunctions LEDFunctions = null;

        /// <summary>
        /// Manages Resources for Animations
        /// </summary>
        public static LEDAnim LEDAnim = null;

        /// <summary>
        /// Manages Resources for Attract Mode
        /// </summary>
        public static LEDAttract LEDAttract = null;

        /// <summary>
        /// Holds Properties for PACDrive
        /// </summary>
        public static PACDrive PACDrive = null;

        /// <summary>
        /// Holds Properties for LogicWare .lwax
        /// </summary>
        public static LWAXXml LWAXXml = null;

        /// <summary>
        /// Holds Properteis for LayoutXml.xml
        /// </summary>
        public static LayoutXml LayoutXml = null;

        /// <summary>
        /// Manages Resources for LogicWare Layouts
        /// </summary>
        public static LayoutManager LayoutManager = null;

        /// <summary>
        /// Public Access to DirectInput State Functions
        /// </summary>
        public static DirectInput DirectInput = null;

        /// <summary>
        /// Public Access to Input State Functions
        /// </summary>
        public static InputManager InputManager = null;

        /// <summary>
        /// Manages Input Codes from Codes.*.ini
        /// </summary>
        public static InputCodes InputCodes = null;

        /// <summary>
        /// MAME Event Functions
        /// </summary>
        public static MameEvents MameEvents = null;

        /// <summary>
        /// Emulator Codes Functions
        /// </summary>
        public static Emulators Emulators = null;

        /// <summary>
        /// GameEx Event Functions
        /// </summary>
        public static GameExFunctions GameExFunctions = null;

        /// <summary>
        /// Functions for Favorites
        /// </summary>
        public static Favorites Favorites = null;

        /// <summary>
        /// Functions for Daphne Games
        /// </summary>
        public static Daphne Daphne = null;

        /// <summary>
        /// Manage Data from controls.dat 
        /// </summary>
        public static ControlsDat ControlsDat = null;

        /// <summary>
        /// Manages Data from colors.ini
        /// </summary>
        public static ColorsIni ColorsIni = null;

        /// <summary>
        /// Methods for Parsing Data from MAME.xml
        /// </summary>
        public static MameXml MameXml = null;

        /// <summary>
        /// Functions for Setting Switches in MAME.Ini
        /// </summary>
        public static MameIni MameIni = null;

        /// <summary>
        /// Manages MameCfg Updates
        /// </summary>
        public static MameCfg MameCfg = null;

        /// <summary>
        /// Handles Interop Events with MAME
        /// </summary>
        public static MameInterop MameInterop = null;

        /// <summary>
        /// Speech Functions
        /// </summary>
        public static Speech Speech = null;

        /// <summary>
        /// Sample Functions
        /// </summary>
        public static Sample Sample = null;

        /// <summary>
        /// LCD Manager
        /// </summary>
        public static LCDFunctions LCDFunctions = null;

        /// <summary>
        /// Manages data for BetaBrite
        /// </summary>
        public static BetaBrite BetaBrite = null;

        /// <summary>
        /// Manages Data for BPP-440
        /// </summary>
        public static BPP440 BPP440 = null;

        /// <summary>
        /// Manages Data for Crystal Fontz 631
        /// </summary>
        public static CrystalFontz631 CrystalFontz631 = null;

        /// <summary>
        /// Manages Data for Crystal Fontz 632
        /// </summary>
        public static CrystalFontz632 CrystalFontz632 = null;

        /// <summary>
        /// Manages Data for PJRC
        /// </summary>
        public static PJRC PJRC = null;

        /// <summary>
        /// Manages Data for ProLite
        /// </summary>
        public static ProLite ProLite = null;

        /// <summary>
        /// Manages KeyMap and ControlsMap Methods
        /// </summary>
        public static InputMaps InputMaps = null;

        /// <summary>
        /// Profile Manager
        /// </summary>
        public static Profiles Profiles = null;

        /// <summary>
        /// Manages Events
        /// </summary>
        public static Events Events = null;

        /// <summary>
        /// Random Call Program for Speech
        /// </summary>
        public static RandomEvent RandomSpeech = null;

        /// <summary>
        /// Random Call Program for Sample
        /// </summary>
        public static RandomEvent RandomSample = null;

        /// <summary>
        /// Random Call Program for LCD
        /// </summary>
        public static RandomEvent RandomLCD = null;
    }

}

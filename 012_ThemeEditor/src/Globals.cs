/*
 * Holds the editor's shared state and fixed lookup data as static fields, so any form reads and
 * writes them through the type name without passing instances around. Globals keeps the main form,
 * the working bitmap, the object collection, the emulator and module lists, the current mouse
 * tool, the default fonts and several index-aligned name tables. Theme, General, Editor, Folders
 * and Logging hold settings that start at their type defaults (null, 0, false, Color.Empty) until
 * assigned. TaskbarDefault, ButtonsDefault and LayoutDefault give each screen element its default
 * rectangles as a two-element array. Because everything is static and mutable, a change made by
 * one form is seen at once by every other form.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ThemeEditor
{
    class Globals
    {
        /// <summary>
        /// Null until assigned. frmWelcome calls NewTheme and OpenThemeIni through it, so it must
        /// be set before that dialog is shown.
        /// </summary>
        static public frmMain MainForm;
        static public String Version = "2.25";
        static public Bitmap MainBitmap;
        static public Boolean bSaveOnExit = false;
        /// <summary>
        /// The collection and the two lists are created when the type initializes and start empty.
        /// </summary>
        static public ThemeObjectArray MyObjects = new ThemeObjectArray();
        static public List<String> EmulatorList = new List<String>();
        static public List<String> ModuleList = new List<String>();
        static public MouseTools CurrentTool = MouseTools.NoTool;
        /// <summary>
        /// Default fonts are kept as separate name, size and style fields rather than Font objects:
        /// main text is 14 and titles are 36, both bold.
        /// </summary>
        static public String DefaultMainFontName = "Trebuchet MS";
        static public int DefaultMainFontSize = 14;
        static public FontStyle DefaultMainFontStyle = FontStyle.Bold;
        static public String DefaultTitleFontName = "Trebuchet MS";
        static public int DefaultTitleFontSize = 36;
        static public FontStyle DefaultTitleFontStyle = FontStyle.Bold;
        static public int MaxEmulators = 255;
        /// <summary>
        /// These are display names, index-aligned with VideoFiles, so entry i names the video whose
        /// base name is VideoFiles[i]. For example, index 4 "MAME" pairs with "Bak". Both arrays
        /// hold 22 entries and must keep the same length and order.
        /// </summary>
        static public String[] VideoNames = {
            "Start",
            "Daphne",
            "Emulator",
            "Jukebox",
            "MAME",
            "MAME Select",
            "Emulator Select",
            "All Games",
            "Most Played",
            "Last Played",
            "Favorites",
            "Pictures",
            "Radio",
            "Video",
            "Ebooks",
            "YouTube",
            "Karaoke",
            "DVDs",
            "News",
            "Search",
            "Library",
            "Theme Picker"
        };

        /// <summary>
        /// Base names carry no extension, unlike ModuleBackgrounds, whose otherwise identical names
        /// end in .png.
        /// </summary>
        static public String[] VideoFiles = {
            "StartBak",
            "DaphneBak",
            "EmuBak",
            "JukeboxBak",
            "Bak",
            "MameSelectBak",
            "EmulatorSelectBak",
            "AllGamesBak",
            "MostPlayedBak",
            "LastPlayedBak",
            "FavoritesBak",
            "PicturesBak",
            "RadioBak",
            "VideoBak",
            "EbookBak",
            "YouTubeBak",
            "KaraokeBak",
            "DVDBak",
            "NewsBak",
            "SearchBak",
            "LibBak",
            "ThemePickerBak"
        };

        /// <summary>
        /// These have the same contents as VideoNames and VideoFiles, but each initializer creates
        /// its own array. Writing into VideoNames[i] or VideoFiles[i] therefore leaves these copies
        /// unchanged.
        /// </summary>
        static public String[] VideoNames_Orig = {
            "Start",
            "Daphne",
            "Emulator",
            "Jukebox",
            "MAME",
            "MAME Select",
            "Emulator Select",
            "All Games",
            "Most Played",
            "Last Played",
            "Favorites",
            "Pictures",
            "Radio",
            "Video",
            "Ebooks",
            "YouTube",
            "Karaoke",
            "DVDs",
            "News",
            "Search",
            "Library",
            "Theme Picker"
        };

        static public String[] VideoFiles_Orig = {
            "StartBak",
            "DaphneBak",
            "EmuBak",
            "JukeboxBak",
            "Bak",
            "MameSelectBak",
            "EmulatorSelectBak",
            "AllGamesBak",
            "MostPlayedBak",
            "LastPlayedBak",
            "FavoritesBak",
            "PicturesBak",
            "RadioBak",
            "VideoBak",
            "EbookBak",
            "YouTubeBak",
            "KaraokeBak",
            "DVDBak",
            "NewsBak",
            "SearchBak",
            "LibBak",
            "ThemePickerBak"
        };

        /// <summary>
        /// The five video extensions are lowercase and each includes its leading dot.
        /// </summary>
        static public String[] VideoExtensions = {
            ".avi",
            ".mpg",
            ".mpeg",
            ".mp4",
            ".flv"
        };

        /// <summary>
        /// Holds the same 22 names in the same order as VideoNames. Index i here lines up with
        /// ModuleBackgrounds[i] and ModuleForegrounds[i].
        /// </summary>
        static public String[] ModuleNames = {
            "Start",
            "Daphne",
            "Emulator",
            "Jukebox",
            "MAME",
            "MAME Select",
            "Emulator Select",
            "All Games",
            "Most Played",
            "Last Played",
            "Favorites",
            "Pictures", 
            "Radio",
            "Video",
            "Ebooks",
            "YouTube",
            "Karaoke",
            "DVDs",
            "News",
            "Search",
            "Library",
            "Theme Picker"
        };

        /// <summary>
        /// Each entry is the matching VideoFiles base name plus .png, so "MAME" at index 4 maps to
        /// "Bak.png".
        /// </summary>
        static public String[] ModuleBackgrounds = {
            "StartBak.png",
            "DaphneBak.png",
            "EmuBak.png",
            "JukeboxBak.png",
            "Bak.png",
            "MameSelectBak.png",
            "EmulatorSelectBak.png", 
            "AllGamesBak.png",
            "MostPlayedBak.png",
            "LastPlayedBak.png",
            "FavoritesBak.png",
            "PicturesBak.png",
            "RadioBak.png",
            "VideoBak.png",
            "EbookBak.png",
            "YouTubeBak.png", 
            "KaraokeBak.png",
            "DVDBak.png",
            "NewsBak.png",
            "SearchBak.png",
            "LibBak.png",
            "ThemePickerBak.png"
        };

        /// <summary>
        /// Each entry inserts _Foreground before the .png of the matching background, so "Bak.png"
        /// becomes "Bak_Foreground.png".
        /// </summary>
        static public String[] ModuleForegrounds = {
            "StartBak_Foreground.png",
            "DaphneBak_Foreground.png",
            "EmuBak_Foreground.png",
            "JukeboxBak_Foreground.png",
            "Bak_Foreground.png",
            "MameSelectBak_Foreground.png",
            "EmulatorSelectBak_Foreground.png", 
            "AllGamesBak_Foreground.png",
            "MostPlayedBak_Foreground.png",
            "LastPlayedBak_Foreground.png",
            "FavoritesBak_Foreground.png",
            "PicturesBak_Foreground.png",
            "RadioBak_Foreground.png",
            "VideoBak_Foreground.png",
            "EbookBak_Foreground.png",
            "YouTubeBak_Foreground.png", 
            "KaraokeBak_Foreground.png",
            "DVDBak_Foreground.png",
            "NewsBak_Foreground.png",
            "SearchBak_Foreground.png",
            "LibBak_Foreground.png",
            "ThemePickerBak_Foreground.png"
        };

        /// <summary>
        /// Lists 13 layout object names. Their order differs from the LayoutDefault fields (here
        /// List Num comes after Menu, there ListNum follows SelectLine2), so index i here does not
        /// line up with the i-th LayoutDefault field.
        /// </summary>
        static public String[] LayoutObjectNames = {
            "Title",
            "Date",
            "Time",
            "List",
            "Select Line 1",
            "Select Line 2",
            "Image",
            "Image2",
            "Scroller",
            "Weather",
            "Menu",
            "List Num",
            "Description"
        };
    }

    /// <summary>
    /// Holds settings of the theme being edited as static fields, so only one theme's values exist
    /// at a time. Fields without initializers start as null, 0, false or Color.Empty.
    /// </summary>
    public class Theme
    {
        /// <summary>
        /// This is an int and is separate from the editor's Globals.Version string.
        /// </summary>
        public static int Version;
        public static String Name;
        public static int Width;
        public static int Height;
        public static int ResX;
        public static int ResY;
        /// <summary>
        /// These are Font objects, unlike the name, size and style defaults in Globals, and they
        /// stay null until assigned.
        /// </summary>
        public static Font MainFont;
        public static Font TitleFont;
        public static Color TextColor;
        public static Color OutlineColor;
        public static Boolean ArcadeMode;
        public static Boolean AlphaChannel;
        public static Boolean PopUpDescription;
        public static Boolean StaticStartPageList;
        public static Boolean WeatherConditionIcon;
        public static Boolean DontZoomStartPageLogos;
        public static Boolean BackgroundImage;
        public static Boolean BackgroundSnap;
        public static Boolean AnimateBackground;
        public static Boolean AlphaBlendVideos;
        public static Boolean WhiteDialogText;
        public static Boolean OutlineFonts;
        public static Boolean AnimatedSelector;
        public static Boolean ShowButtons;
        public static Boolean ShowWeather;
        public static Boolean ForeGroundTopMost;
        public static Boolean ShowDateTime;
        public static Boolean DisplayTitleText;
        public static Boolean ShowListNumbers;
        public static Boolean CustomEmulatorLayouts;
        public static Boolean CustomModuleLayouts;
        public static Boolean CustomControlPanel;
        public static Boolean DisplayEmulatorMenus;
        public static Boolean RotatePlus90;
        public static Boolean LowerCaseTitleFont;
        public static Boolean ShowSelectionText;
        public static Boolean RightJustifyTitleText;
        public class Files
        {
            public static String Ini;
        }
        /// <summary>
        /// Inside Theme the simple name Folders binds to this nested class, while elsewhere in the
        /// namespace it binds to the top-level Folders class. Theme.Folders.Media and Folders.Media
        /// are therefore different fields.
        /// </summary>
        public class Folders
        {
            public static String Path;
            public static String Media;
            public static String Logos;

        }
       
    }

    public class General
    {
        /// <summary>
        /// frmWelcome's checkbox writes this on every change, including once while that form is
        /// being constructed.
        /// </summary>
        public static Boolean ShowWelcome;
    }

    public class Editor
    {
        public static String ImageEditor;
        public static int GridSize;
    }

    /// <summary>
    /// Holds application-level folder paths, distinct from Theme.Folders. ControlPanel nests a
    /// further Path and Media pair.
    /// </summary>
    internal class Folders
    {
       

        public static String App;
        public static String Config;
        public static String Media;
        public static String Themes;
        public static String V2ToolBar;

        public class ControlPanel
        {
            public static String Path;
            public static String Media;
        }
       
    }

    internal class Logging
    {
        public static Boolean Verbose;
    }

    /// <summary>
    /// Each field is a two-entry array of Rectangle(x, y, width, height). In this class both
    /// entries of every array are equal.
    /// </summary>
    internal class TaskbarDefault
    {
        public static Rectangle[] MCEButtonOver = { new Rectangle(24,  0, 80, 46), new Rectangle(24,  0, 80, 46) };
        public static Rectangle[] MCEButtonDown = { new Rectangle(24,  0, 80, 46), new Rectangle(24,  0, 80, 46) };
        public static Rectangle[] BackButtonOver = { new Rectangle(118, 0, 49, 46), new Rectangle(118, 0, 49, 46) };
        public static Rectangle[] BackButtonDown = { new Rectangle(118, 0, 49, 46), new Rectangle(118, 0, 49, 46) };
        public static Rectangle[] HelpButtonOver = { new Rectangle(176, 0, 47, 46), new Rectangle(176, 0, 47, 46) };
        public static Rectangle[] HelpButtonDown = { new Rectangle(176, 0, 47, 46), new Rectangle(176, 0, 47, 46) };
        public static Rectangle[] MediaControl = { new Rectangle(848,  0, 148, 46), new Rectangle(848,  0, 148, 46) };
        public static Rectangle[] MediaControlStop = { new Rectangle(848,  0, 148, 46), new Rectangle(848,  0, 148, 46) };
        public static Rectangle[] TopBarLeft = { new Rectangle(24,   0, 206, 46), new Rectangle(24,   0, 206, 46) };
        public static Rectangle[] TopBarMiddle = { new Rectangle(0,    0, 1024, 46), new Rectangle(0,    0, 1024, 46) };
        public static Rectangle[] Window = { new Rectangle(996,  0, 28, 46), new Rectangle(996,  0, 28, 46) };
    }

    /// <summary>
    /// Here the two entries can differ. ArrowDown and ArrowDownPressed move down one pixel (y 707
    /// to 708), ArrowUp and ArrowUpPressed move from x 885 to 960, and every Home and Exit array
    /// has an empty Rectangle() as its second entry.
    /// </summary>
    internal class ButtonsDefault
    {
        public static Rectangle[] ArrowDown = { new Rectangle(926,707, 29, 32), new Rectangle(926,708, 29, 32) };        
        public static Rectangle[] ArrowDownPressed = { new Rectangle(926,707, 29, 32), new Rectangle(926,708, 29, 32) }; 
        public static Rectangle[] ArrowUp = { new Rectangle(885,707, 29, 32), new Rectangle(960,708, 29, 32) };
        public static Rectangle[] ArrowUpPressed = { new Rectangle(885,707, 29, 32), new Rectangle(960,708, 29, 32) };
        public static Rectangle[] HomeNoFocus = { new Rectangle(928, 42, 42, 37), new Rectangle() };
        public static Rectangle[] HomeFocus = { new Rectangle(928, 42, 42, 37), new Rectangle() };
        public static Rectangle[] ExitNoFocus = { new Rectangle(974, 42, 42, 37), new Rectangle() };
        public static Rectangle[] ExitFocus = { new Rectangle(974, 42, 42, 37), new Rectangle() };
        public static Rectangle[] ExitSelect = { new Rectangle(974, 42, 42, 37), new Rectangle() };
    }

    /// <summary>
    /// Gives each layout object two alternative default rectangles. Rectangle is a struct, so
    /// reading an element copies it and editing that copy leaves the default alone. Assigning into
    /// an array element, such as Title[0] = r, changes the default for every reader.
    /// </summary>
    internal class LayoutDefault
    {
        public static Rectangle[] Title = { new Rectangle(20, 30, 380, 68), new Rectangle(560, 43, 153, 79) };
        public static Rectangle[] Date = { new Rectangle(20, 101, 184, 24), new Rectangle(23, 61, 59, 32) };
        public static Rectangle[] Time = { new Rectangle(20, 125, 184, 24), new Rectangle(23, 89, 63, 32) };
        public static Rectangle[] List = { new Rectangle(276, 160, 710, 518), new Rectangle(328, 169, 668, 435) };
        public static Rectangle[] SelectLine1 = { new Rectangle(216, 101, 770, 24), new Rectangle(328, 640, 151, 32) };
        public static Rectangle[] SelectLine2 = { new Rectangle(216, 125, 770, 24), new Rectangle(328, 670, 151, 32) };
        public static Rectangle[] ListNum = { new Rectangle(279,718, 152, 24), new Rectangle(328, 714, 105, 32) };
        public static Rectangle[] Image = { new Rectangle(11, 295, 250, 188), new Rectangle(13, 169, 298, 275) };
        /// <summary>
        /// The first entry is an empty Rectangle(), and Menu's first entry below is also all zero,
        /// so those objects have no area in the first alternative.
        /// </summary>
        public static Rectangle[] Image2 = { new Rectangle(), new Rectangle(13, 462, 298, 275) };
        public static Rectangle[] Description = { new Rectangle(  7, 460, 670, 262), new Rectangle(  7, 460, 670, 262) };
        public static Rectangle[] Scroller = { new Rectangle(480, 714, 375, 32), new Rectangle(480, 714, 375, 32) };
        public static Rectangle[] Menu = { new Rectangle(0, 0, 0, 0), new Rectangle(0, 126, 1024, 32) };
        public static Rectangle[] Weather = { new Rectangle(866, 62, 140, 58), new Rectangle(180, 62, 140, 58) };
    }
}

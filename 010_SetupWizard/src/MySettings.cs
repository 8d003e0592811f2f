/*
 * Holds program-wide settings as static fields in two nested classes, so every reader and writer
 * shares one copy without creating an instance. Options holds the name and version constants plus
 * file-name patterns whose {0} is meant to be filled by string.Format; SetupWizard holds display
 * flags, colours, the wizard mode and a set of list indexes.
 */
using System.Drawing;

namespace SetupWizard
{
    public class MySettings
    {
        #region Constructors (1) 

        public MySettings()
        {
        }

        #endregion Constructors 

        #region Nested Classes (2)

        public class Options
        {
            #region Fields (7)

            /// <summary>
            /// Version and AppName are const, so their values are compiled into any assembly that
            /// uses them; every other field here is a mutable static.
            /// </summary>
            public const string Version = "2.8.0";
            public const string AppName = "GameEx";
            public static bool MultiLingual = true;
            public static string IniFileName = "GameEx.ini";
            /// <summary>
            /// Both patterns are the same string, so choosing one over the other gives the same
            /// file name.
            /// </summary>
            public static string XmlFileName = "SetupWizard_{0}.xml";
            public static string XmlFileName_MultiLingual = "SetupWizard_{0}.xml";
            public static WizardType WizardType = WizardType.GameEx;

            #endregion Fields
        }

        public class SetupWizard
        {
            #region Constructors (1) 

            public SetupWizard()
            {
            }

            #endregion Constructors 

            #region Fields (25) 

            public static bool DefaultPathPrompt = true;
            public static bool DownloadDatabasePrompt = true;
            public static bool DownloadEmulatorPrompt = true;
            public static bool ShowPanel = true;
            public static float FontSize = 1.0f;
            public static bool HideExtras = false;
            public static bool ArcadeMode = false;
            public static bool EnableHTML = false;
            public static Color TextColor = Color.Black;
            public static Color LinkColor = Color.Blue;
            public static WizardMode WizardMode = WizardMode.Basic;
            /// <summary>
            /// These arrays start null rather than empty, so readers must check for null before
            /// iterating.
            /// </summary>
            public static string[] CustomArray = null;
            public static string[] SearchArray = null;
            public static bool SavePosition = false;
            /// <summary>
            /// All index fields start at 0 and are plain ints; nothing in this class checks them
            /// against any list length.
            /// </summary>
            public static int SectionIndex = 0;
            public static string SearchText = string.Empty;
            public static int EmulatorIndex = 0;
            public static int EmulatorGroupIndex = 0;
            public static int DaphneIndex = 0;
            public static int HTMLAppsIndex = 0;
            public static int ExternalAppsIndex = 0;
            public static int RadioStationsIndex = 0;
            public static int NewsFeedsIndex = 0;
            public static int MappedDrivesIndex = 0;
            public static int SystemIndex = 0;

            #endregion Fields 
        }

        #endregion Nested Classes 

    }
}

/*
 * Static values shared across the program: logo file extensions, the main panel, verification text
 * and two IniFile handles, all of which start null or empty until set.
 */
using System.Windows.Forms;
using DataManager;

namespace SetupWizard
{
    public class MyGlobals
    {
        #region Fields (5) 

        public static string[] LogoFormatArray = new string[] { ".png", ".jpg", ".avi", ".mpg", ".mpeg", ".mp4", ".flv" };
        public static Panel MainPanel = null;
        public static string VerifyText = string.Empty;
        public static IniFile IniFile = null;
        public static IniFile KeyboardIniFile = null;

        #endregion Fields 
    }
}

/*
 * Appends timestamped lines to ThemeEditor.log and drops any error from writing, so logging never
 * throws to its caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ThemeEditor
{
    /// <summary>The editor's log: lines appended to ThemeEditor.log in the program folder.</summary>
    internal class LogFile
    {
        public static void WriteEntry(string text)
        {
            try
            {
                // Folders.App is set in frmMain_Load, and until then the startup path is used.
                string folder = Folders.App ?? Application.StartupPath;
                File.AppendAllText(Path.Combine(folder, "ThemeEditor.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        public static void WriteEntry(string method, string className, string message, string stackTrace)
        {
            // Produces "Error in ClassName.Method: message" with the stack trace on the next line.
            WriteEntry("Error in " + className + "." + method + ": " + message + Environment.NewLine + stackTrace);
        }
    }
}

using System;
using System.IO;

namespace ThemeEditor
{
    internal class FileIO
    {
        /// <summary>The name of the folder that holds the file (for a Theme.ini, the theme's name).</summary>
        public static string FolderFromFileName(string fileName)
        {
            return Path.GetFileName(Path.GetDirectoryName(fileName));
        }

        /// <summary>Copies a folder with its subfolders; false when anything fails (without overwrite, a file already there).</summary>
        public static bool CopyDirectory(string source, string destination, bool overwrite)
        {
            try
            {
                // The runtime's copy refuses a destination inside the source (the THEMES folder picked as a source).
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination, overwrite);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("CopyDirectory", "FileIO", ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;

namespace GameEx
{
    /// <summary>
    /// The plug-ins' name for the shared ini class (inireadernet). The path may be written with '\'
    /// and in another case than the disk has it (config\gameex.ini is the front end's CONFIG\GameEx.ini).
    /// </summary>
    public class IniReader : inireader.inireadernet
    {
        public IniReader(string file) : base(FindFile(file))
        {
        }

        private static string FindFile(string file)
        {
            string path = file.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(path) || !Path.IsPathRooted(path))
                return path;
            string found = Path.GetPathRoot(path);
            foreach (string part in path.Substring(found.Length).Split(Path.DirectorySeparatorChar).Where(p => p != ""))
            {
                string next = Directory.Exists(found) ? Directory.GetFileSystemEntries(found).FirstOrDefault(e =>
                    string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) : null;
                if (next == null)
                    return path;
                found = next;
            }
            return found;
        }
    }
}

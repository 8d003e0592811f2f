using System.Collections.Generic;

namespace DataManager
{
    /// <summary>
    /// The front-end's ini file: the shared in-memory IniFile (007's Inifile.cs) under the names
    /// this program calls. Files that import DataManager see the global IniFile first, so the
    /// calls are extension methods of it (IniFileNames).
    /// </summary>
    public class IniFile : global::IniFile
    {
        public IniFile(string fileName) : base(inireader.inireadernet.ExistingCase(fileName))
        {
        }

        /// <summary>A copy of a section's key names, so keys can be deleted while looping over it.</summary>
        public class KeyList : List<string>
        {
        }
    }

    public static class IniFileNames
    {
        /// <summary>The value, or "" when the section or key is absent.</summary>
        public static string Read(this global::IniFile ini, string section, string key)
        {
            return ini.ReadStringDefault(section, key, string.Empty);
        }

        public static void Write(this global::IniFile ini, string section, string key, string value)
        {
            ini.WriteString(section, key, value ?? string.Empty);
        }

        public static string[] GetSectionList(this global::IniFile ini)
        {
            return ini.EnumerateSections().ToArray();
        }

        public static bool TryGetKeyList(this global::IniFile ini, string section, ref IniFile.KeyList keys)
        {
            keys = new IniFile.KeyList();
            keys.AddRange(ini.EnumerateSectionKeys(section));
            return keys.Count > 0;
        }

        public static bool TryDeleteKey(this global::IniFile ini, string section, string key)
        {
            if (ini.ReadString(section, key) == null)
            {
                return false;
            }

            ini.DeleteKey(section, key);
            return true;
        }
    }
}

/*
 * Keeps a fixed table of LanguageNode rows, each pairing a display name, an INI name and a
 * language code, and converts between these columns by scanning that table in order. Every lookup
 * returns the first matching row, so array order settles ties: "en" appears twice and always
 * resolves to English, while the Custom row can only be reached through its empty INI name. The
 * same table, in the same order, also supplies the language menu items.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SetupWizard
{
    public class Language
    {
        #region Fields (1) 

        /// <summary>
        /// Order matters here: lookups stop at the first hit and menu items follow this sequence.
        /// Custom has an empty IniName and reuses "en", so a lookup by code "en" never reaches it.
        /// </summary>
        public static LanguageNode[] Languages = new LanguageNode[] 
        { 
            new LanguageNode("Brazilian (Portuguese)", "Brazilian-Portuguese", "pt"), 
            new LanguageNode("Danish", "Danish", "da"),
            new LanguageNode("Dutch", "Dutch", "nl"), 
            new LanguageNode("English", "English", "en"),
            new LanguageNode("French", "French", "fr"), 
            new LanguageNode("German", "German", "de"),
            new LanguageNode("Italian", "Italian", "it"), 
            new LanguageNode("Japanese", "Japanese", "ja"),
            new LanguageNode("Spanish", "Spanish", "es"), 
            new LanguageNode("Swedish", "Swedish", "sv"),
            new LanguageNode("Custom", "", "en")
        };

        #endregion Fields 

        #region Methods (5) 

        // Public Methods (5) 

        public static bool TryGetLanguageNameToIniName(string name, out string iniName)
        {
            // The comparison is exact and case-sensitive through string.Equals; a null or
            // unmatched name leaves iniName null and returns false.
            iniName = null;
            foreach (LanguageNode lang in Languages)
            {
                if (lang.Name.Equals(name))
                {
                    iniName = lang.IniName;
                    return true;
                }
            }
            return false;
        }

        public static bool TryGetLanguageIniNameToCode(string iniName, out string languageCode)
        {
            // For example, an empty iniName matches only the Custom row and yields "en".
            languageCode = null;
            foreach (LanguageNode lang in Languages)
            {
                if (lang.IniName.Equals(iniName))
                {
                    languageCode = lang.Code;
                    return true;
                }
            }
            return false;
        }

        public static bool TryGetLanguageCodeToName(string languageCode, out string languageName)
        {
            languageName = null;
            foreach (LanguageNode lang in Languages)
            {
                // For example, "en" matches English before Custom, so the name returned is
                // "English".
                if (lang.Code.Equals(languageCode))
                {
                    languageName = lang.Name;
                    return true;
                }
            }
            return false;
        }

        public static bool TryGetLanguageNodeFromCode(string languageCode, out LanguageNode language)
        {
            language = null;
            foreach (LanguageNode lang in Languages)
            {
                if (lang.Code.Equals(languageCode))
                {
                    language = lang;
                    return true;
                }
            }
            return false;
        }

        public static ToolStripMenuItem[] GetLanguageToolStripItems()
        {
            List<ToolStripMenuItem> menusItems = new List<ToolStripMenuItem>();

            // One item per table row, with text only; no click handlers are attached here, so
            // callers wire them and can map the item text back with TryGetLanguageNameToIniName.
            foreach (LanguageNode lang in Languages)
                menusItems.Add(new ToolStripMenuItem(lang.Name));
            
            return menusItems.ToArray();
        }

        #endregion Methods 
    }

    /// <summary>
    /// Data record for one row of Languages; its three fields start empty, and the constructor
    /// overwrites all of them.
    /// </summary>
    public class LanguageNode
    {
        #region Fields (3) 

        public string Code = string.Empty;

        public string IniName = string.Empty;
        public string Name = string.Empty;

        #endregion Fields 

        #region Constructors (1) 

        public LanguageNode(string name, string iniName, string code)
        {
            Name = name;
            IniName = iniName;
            Code = code;
        }

        #endregion Constructors 
    }
}

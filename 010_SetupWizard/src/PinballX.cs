/*
 * Reads and edits the shared MyGlobals.IniFile, which must be loaded before any of these calls.
 * The three methods count system sections, list ten numbered system names and clear the keys of
 * ten numbered sections.
 */
using System.Collections.Generic;
using DataManager;

namespace SetupWizard
{
    class PinballX
    {
        public static int GetSystemTotal()
        {
            int iTotal = 0;
            string[] systemList = MyGlobals.IniFile.GetSectionList();
            foreach (string s in systemList)
            {
                // This is a substring test on the lower-cased name, not a prefix test, so both
                // "System_3" and "MySystem_x" are counted.
                if (s.ToLower().IndexOf("system_") != -1)
                {
                    iTotal++;
                }
            }
            return iTotal;
        }

        public static string[] GetSystems()
        {
            List<string> systemList = new List<string>();

            // Always returns ten entries, "1: name" through "10: name", whatever GetSystemTotal
            // reports.
            for (int index = 0; index < 10; index++)
            {
                systemList.Add((index + 1).ToString() + ": " + MyGlobals.IniFile.Read("System_" + (index + 1).ToString(), "Name"));
            }

            return systemList.ToArray();
        }

        public static void ClearEmulators()
        {
            for (int index = 0; index < 10; index++)
            {
                string sectionName = string.Format("Name_{0}", index + 1);
                DataManager.IniFile.KeyList keys = null;
                MyGlobals.IniFile.TryGetKeyList(sectionName, ref keys);
                // A section without a key list is skipped; otherwise every listed key is deleted
                // one by one, and this code removes no sections.
                if (keys == null)
                {
                    continue;
                }
                for (int i = 0; i < keys.Count; i++)
                {
                    MyGlobals.IniFile.TryDeleteKey(sectionName, keys[i]);
                }
            }
        }
    }
}

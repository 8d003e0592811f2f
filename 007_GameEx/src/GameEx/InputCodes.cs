using System.Collections.Generic;

namespace GameEx
{
    /// <summary>
    /// The input code names offered by the input map editor, from the codes.*.ini files ([Codes],
    /// one name a key); without a file, the names of the input table (InputManager) of that kind.
    /// </summary>
    class InputCodes
    {
        public string[] KeyCodes;
        public string[] JoyCodes;
        public string[] MouseCodes;

        public InputCodes()
        {
            KeyCodes = Read(Settings.Files.InputCodes.KeyCodes, "KEYCODE_");
            JoyCodes = Read(Settings.Files.InputCodes.JoyCodes, "JOYCODE_");
            MouseCodes = Read(Settings.Files.InputCodes.MouseCodes, "MOUSECODE_");
        }

        private string[] Read(string fileName, string prefix)
        {
            List<string> codes = new IniFile(fileName).EnumerateSectionKeys("Codes");
            if (codes.Count == 0)
                foreach (string name in new InputManager().InputHash.Keys)
                    if (name.StartsWith(prefix))
                        codes.Add(name);
            return codes.ToArray();
        }
    }
}

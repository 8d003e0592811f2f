using System.Collections.Generic;

namespace GameEx
{
    /// <summary>A control's label in a game's layout: input code, text and colour name.</summary>
    class LayoutLabel
    {
        public string Name;
        public string Text;
        public string Color;
    }

    /// <summary>
    /// The labels of the current MAME game's layout, matched to the input map by input code.
    /// Load reads the game's section of controls.dat (port=label, e.g. P1_BUTTON1=Fire) and of
    /// colors.ini (port=colour name); a port becomes an input code through the MAME defaults
    /// ([MameDefault] in the input codes, e.g. P1_BUTTON1=KEYCODE_LCONTROL), else it stays the
    /// port name.
    /// </summary>
    class LayoutXml
    {
        public List<LayoutLabel> LabelArray = new List<LayoutLabel>();

        public void Load(string romName)
        {
            LabelArray.Clear();
            IniFile controls = new IniFile(Settings.Files.ControlsDat);
            IniFile colors = new IniFile(Settings.Files.ColorsIni);
            IniFile codes = new IniFile(Settings.Files.InputCodes.MameDefault);
            foreach (string port in controls.EnumerateSectionKeys(romName))
            {
                LabelArray.Add(new LayoutLabel
                {
                    Name = codes.ReadStringDefault("MameDefault", port, port),
                    Text = controls.ReadString(romName, port),
                    Color = colors.ReadString(romName, port)
                });
            }
        }
    }

    // Declared in Global for the layout chain above; nothing creates or reads them.
    class LayoutManager { }
    class ControlsDat { }
    class ColorsIni { }
    class MameCfg { }
}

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
    /// Nothing in this plug-in fills it yet (its controls.dat, colors.ini and MAME cfg readers
    /// are not part of it), so MAME games light from their profiles.
    /// </summary>
    class LayoutXml
    {
        public List<LayoutLabel> LabelArray = new List<LayoutLabel>();
    }

    // Declared in Global for the layout chain above; nothing creates or reads them.
    class LayoutManager { }
    class ControlsDat { }
    class ColorsIni { }
    class MameCfg { }
}

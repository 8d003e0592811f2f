using System.Collections.Generic;
using System.Drawing;

namespace GameEx
{
    /// <summary>
    /// The named LED colours: ColorNames gives the built-in list (index = the colour combo's index),
    /// ColorArray/ColorHash the values in force (filled by ConfigIO.ReadConfig from [Colors]).
    /// </summary>
    class LEDColor
    {
        public static Color[] ColorNames = new Color[]
        {
            Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange,
            Color.Purple, Color.Pink, Color.White, Color.Black
        };

        public static List<LEDRGB> ColorArray = new List<LEDRGB>();
        public static Dictionary<string, LEDRGB> ColorHash = new Dictionary<string, LEDRGB>();

        /// <summary>Case-insensitive; null when the name is unknown.</summary>
        public static LEDRGB GetLEDColorByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            foreach (LEDRGB color in ColorArray)
                if (string.Equals(color.Name, name, System.StringComparison.OrdinalIgnoreCase))
                    return color;
            return null;
        }
    }
}

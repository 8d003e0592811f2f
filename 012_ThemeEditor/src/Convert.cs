using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace ThemeEditor
{
    /// <summary>
    /// Text to number and font-style conversions of the editor's forms. Its name hides
    /// System.Convert inside the namespace, so the System.Convert calls the forms make pass through.
    /// </summary>
    internal class Convert
    {
        /// <summary>A whole number from text such as "14" or "14.25" (rounded); def when there is none.</summary>
        public static int StrToInt(string text, int def)
        {
            double value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return (int)Math.Round(value);
            return def;
        }

        public static string RemoveNonDigit(string text)
        {
            var digits = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                    digits.Append(c);
            }
            return digits.ToString();
        }

        /// <summary>"Bold, Italic" and the like back to a FontStyle; Regular when nothing matches.</summary>
        public static FontStyle StrToFontStyle(string text)
        {
            FontStyle style;
            return Enum.TryParse(text, true, out style) ? style : FontStyle.Regular;
        }

        public static string FontStyleToStr(FontStyle style)
        {
            return style.ToString();
        }

        public static float ToSingle(float value)
        {
            return System.Convert.ToSingle(value);
        }

        public static int ToInt32(double value)
        {
            return System.Convert.ToInt32(value);
        }
    }
}

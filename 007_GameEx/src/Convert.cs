using System.Text.RegularExpressions;

/// <summary>
/// Text to number conversions for settings and ini values. Bad text gives 0 or false instead of
/// throwing, because these run on every keystroke in the configuration dialog. In the global
/// namespace, like Inifile.cs that calls it; inside namespace GameEx it is still found before
/// System.Convert.
/// </summary>
public static class Convert
{
    public static int StrToInt(string value)
    {
        int result;
        int.TryParse(value, out result);
        return result;
    }

    public static byte StrToByte(string value)
    {
        byte result;
        byte.TryParse(value, out result);
        return result;
    }

    public static float StrToSingle(string value)
    {
        float result;
        float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result);
        return result;
    }

    public static bool StrToBool(string value)
    {
        value = (value ?? string.Empty).Trim().ToLower();
        return value == "true" || value == "1" || value == "yes";
    }

    /// <summary>One character per byte, as the serial displays take them.</summary>
    public static string ByteArrayToStr(byte[] bytes)
    {
        return System.Text.Encoding.GetEncoding(28591).GetString(bytes);
    }

    /// <summary>Drops "(...)" and "[...]" parts from a game name, e.g. "Pac (USA) [!]" gives "Pac".</summary>
    public static string RemoveBrackets(string name)
    {
        return Regex.Replace(name, @"\s*(\([^)]*\)|\[[^\]]*\])", string.Empty).Trim();
    }
}

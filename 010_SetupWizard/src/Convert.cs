/// <summary>
/// The number and flag parsing that the linked Inifile.cs (007) calls; it belongs with the
/// front-end's shared code, which this program doesn't build.
/// </summary>
public static class Convert
{
    public static int StrToInt(string value)
    {
        int result;
        int.TryParse(value, out result);
        return result;
    }

    public static bool StrToBool(string value)
    {
        value = (value ?? string.Empty).Trim().ToLower();
        return value == "true" || value == "1" || value == "yes";
    }
}

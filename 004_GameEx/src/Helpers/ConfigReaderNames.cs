/// <summary>
/// The names the program reads its settings by: a/Read = GetString/GetInt, b = the [internal]
/// section.
/// </summary>
internal partial class ConfigReader
{
	/// <summary>Build B's name of Config.IniReader (controls.ini).</summary>
	public static IniFile g { get => Config.IniReader; set => Config.IniReader = value; }

	public static string a(string key, string defaultValue) => GetString(key, defaultValue);
	public static int a(string key, int defaultValue) => GetInt(key, defaultValue);
	public static string a(string section, string key, string defaultValue) => GetString(section, key, defaultValue);
	public static int a(string section, string key, int defaultValue) => GetInt(section, key, defaultValue);
	public static string b(string key, string defaultValue) => GetInternalString(key, defaultValue);
	public static string Read(string key, string defaultValue) => GetString(key, defaultValue);
	public static string Read(string section, string key, string defaultValue) => GetString(section, key, defaultValue);
}

/// <summary>ConfigReader under build B's name.</summary>
internal sealed class IniReader : ConfigReader
{
}

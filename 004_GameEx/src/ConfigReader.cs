/*
 * Reads configuration values by section and key from a chain of INI readers. When
 * AppState.IsTaskbarHidden is true, lookup tries ScreenLayout.IniReaderD first, then
 * ScreenLayout.IniReaderF if its Filename differs from IniReaderD's, and finally
 * AppState.IniReader; otherwise only AppState.IniReader is read. The layered readers count an
 * empty string as "not set", so a value there must be non-empty to win. The key-only overloads fix
 * the section to "General", or to "internal" for GetInternalString, and route through the
 * section-taking overloads.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;

using System.Diagnostics.CodeAnalysis;

[StandardModule]
internal partial class ConfigReader
{

	/// <summary>
	/// Looks up key in the "General" section through the same layered chain as the three-argument
	/// overload.
	/// </summary>
	public static string GetString(string key, string defaultValue)
	{
		return (string)ConfigReader.GetString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString("General"), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), defaultValue);
	}

	/// <summary>
	/// Same layered lookup as GetString, but fixed to the "internal" section.
	/// </summary>
	public static string GetInternalString(string key, string defaultValue)
	{
		return (string)ConfigReader.GetString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString("internal"), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), defaultValue);
	}

	/// <summary>
	/// Integer lookup in "General"; for example GetInt("Width", 800) returns 800 only when no
	/// consulted reader has a value for Width.
	/// </summary>
	public static int GetInt(string key, int defaultValue)
	{
		return (int)ConfigReader.GetInt(Microsoft.VisualBasic.CompilerServices.Conversions.ToString("General"), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), defaultValue);
	}

	/// <summary>
	/// The layered readers are called with "" as their default so that a miss can be told apart
	/// from a hit. Only the final AppState.IniReader call receives defaultValue, so the caller's
	/// default appears only after every layer has missed.
	/// </summary>
	public static string GetString(string section, string key, string defaultValue)
	{
		string value;
		if (AppState.IsTaskbarHidden) {
			string layoutValue = ScreenLayout.IniReaderD.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), "");
			// CompareString with false does a binary, case-sensitive compare, so any non-empty
			// text from IniReaderD wins and later readers are not consulted.
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(layoutValue, "", false) != 0) {
				value = layoutValue;
			} else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(ScreenLayout.IniReaderF.Filename, ScreenLayout.IniReaderD.Filename, false) != 0) {
				string fallbackValue = ScreenLayout.IniReaderF.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), "");
				if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(fallbackValue, "", false) != 0) {
					value = fallbackValue;
				} else {
					value = AppState.IniReader.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(defaultValue));
				}
			} else {
				// Reached when IniReaderD missed and IniReaderF names the same file, so the lookup
				// goes straight to the base reader.
				value = AppState.IniReader.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(defaultValue));
			}
		} else {
			// When the taskbar flag is false, the layered files are ignored completely.
			value = AppState.IniReader.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(defaultValue));
		}
		return (string)value;
	}

	/// <summary>
	/// Mirrors the string overload, but decides whether a layer has the key by calling ReadString
	/// and checking for non-empty text. Once a layer reports text, the integer is read from that
	/// layer with defaultValue, and later readers are not consulted.
	/// </summary>
	public static int GetInt(string section, string key, int defaultValue)
	{
		int value;
		if (AppState.IsTaskbarHidden) {
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(ScreenLayout.IniReaderD.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), ""), "", false) != 0) {
				// From here on, parsing the value is left to IniReaderD.ReadInteger, with
				// defaultValue passed through.
				value = ScreenLayout.IniReaderD.ReadInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(defaultValue));
			} else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(ScreenLayout.IniReaderF.Filename, ScreenLayout.IniReaderD.Filename, false) != 0) {
				// IniReaderF gets the same presence test, and only when its file differs from
				// IniReaderD's.
				if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(ScreenLayout.IniReaderF.ReadString(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), ""), "", false) != 0) {
					value = ScreenLayout.IniReaderF.ReadInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(defaultValue));
				} else {
					value = AppState.IniReader.ReadInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(defaultValue));
				}
			} else {
				value = AppState.IniReader.ReadInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(defaultValue));
			}
		} else {
			value = AppState.IniReader.ReadInteger(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(section), Microsoft.VisualBasic.CompilerServices.Conversions.ToString(key), Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(defaultValue));
		}
		return (int)value;
	}
}

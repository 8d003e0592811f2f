using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

/// <summary>
/// The Visual Basic string compare the program calls: 0 when equal, text compare when asked.
/// </summary>
internal static class StringCompare
{
	public static int a(string left, string right, bool textCompare) => Operators.CompareString(left, right, textCompare);
	public static int Compare(string left, string right, bool textCompare) => a(left, right, textCompare);
	public static int CompareText(string left, string right, bool textCompare) => a(left, right, textCompare);
}

/// <summary>
/// Conversions to text (Str keeps the leading space of a positive number; callers strip it).
/// ObjectConverter is its other name.
/// </summary>
internal class ObjectText
{
	protected ObjectText()
	{
	}

	public static string a(object value) => Conversions.ToString(value);
	public static string dnk(int value) => Conversion.Str(value);
	public static int dmz(string value) => Conversions.ToInteger(value);
	public static string ToText(object value) => a(value);
	public static string FromNumber(int value) => dnk(value);
}

/// <summary>ObjectText under build B's name.</summary>
internal sealed class ObjectConverter : ObjectText
{
	public static string dnq(int value) => dnk(value);
	public static string Str(int value) => dnk(value);
}

/// <summary>
/// ReDim Preserve: copies the old array into the new one and returns the new one. ArrayResizer is
/// its other name.
/// </summary>
internal class ArrayHelper
{
	protected ArrayHelper()
	{
	}

	public static Array a(Array source, Array destination) => Utils.CopyArray(source, destination);
	public static Array Resize(Array source, Array destination) => a(source, destination);
	public static Array CopyArray(Array source, Array destination) => a(source, destination);
	public static Array RedimPreserve(Array source, Array destination) => a(source, destination);
}

/// <summary>ArrayHelper under build B's name.</summary>
internal sealed class ArrayResizer : ArrayHelper
{
}

/// <summary>
/// The other version's platform checks and log switch that FileLogHelper reads.
/// </summary>
internal static class Converter
{
	/// <summary>Set while the program logs to background_log.txt instead of log.txt.</summary>
	public static bool bij;

	public static bool e() => Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
	public static bool IsUnixLike() => e();
	/// <summary>Not Windows: paths start at '/' (FileUtil's ResolveFullPath).</summary>
	public static bool d() => e();
	/// <summary>The Windows store build, which keeps its TEMP folder under the program folder.</summary>
	public static bool b() => FileLogHelper.GetPlatform() == UnityEngine.RuntimePlatform.WSAPlayerX64;
	/// <summary>Replace, ignoring case.</summary>
	public static string a(string text, string find, string replacement) => Strings.Replace(text, find, replacement, 1, -1, CompareMethod.Text) ?? "";
	public static string StripVersion(string name) => BoolParser.StripVersionTags(name);
	public static string NormalizeName(string name) => Strings.LCase(name);
	/// <summary>Text Database.CloseConnections clears with the connections.</summary>
	public static string CachedText = "";
	/// <summary>CDbl of a number read back from the database.</summary>
	public static double ToDouble(string text) => Conversions.ToDouble(text);
	/// <summary>A date as SQLite keeps it: sorts as text (ORDER BY LastPlayed) and reads back as a DATETIME.</summary>
	public static string ToSqlDate(DateTime date) => date.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
}

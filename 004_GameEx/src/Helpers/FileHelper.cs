/*
 * Gives the log and file helpers inherited from FileLogHelper more static names and adds nothing
 * of its own. Each member of FileHelper and Logger forwards to one inherited method or property,
 * so two names for the same call behave alike. ErrorLog adds one step: it puts a caught exception
 * into Visual Basic's Err before its message goes to the log that WriteLog writes. Code using
 * these names and code using the base names share whatever state the base keeps.
 */
using System.IO;

/// <summary>
/// FileLogHelper (the log files and the path helpers) under build A's name and letters.
/// </summary>
internal sealed class FileHelper : FileLogHelper
{
	/// <summary>
	/// caz, PathSeparator and Logger's three separator properties all read and write the one
	/// inherited DirectorySeparator, so a value set through any of them shows in all of them.
	/// </summary>
	public static string caz { get => DirectorySeparator; set => DirectorySeparator = value; }
	public static string PathSeparator { get => DirectorySeparator; set => DirectorySeparator = value; }

	public static void h(string message) => WriteLog(message);
	public static void Log(string message) => WriteLog(message);
	public static void WriteErrorLog(string message) => WriteLog(message);
	/// <summary>
	/// d goes to WriteLogLines, whereas h, Log and WriteErrorLog all go to WriteLog.
	/// </summary>
	public static void d(string message) => WriteLogLines(message);
	public static void e(string message) => WriteExtenderLog(message);
	public static bool dhm(string path) => FileExists(path);
	public static bool Exists(string path) => FileExists(path);
	public static bool b(string path) => DirectoryExists(path);
	public static void dhl(string path) => DeleteFile(path);
	public static void Delete(string path) => DeleteFile(path);
	public static StreamWriter a(string path) => CreateTextWriter(path);
	public static StreamWriter CreateWriter(string path) => CreateTextWriter(path);
	public static string[] a(string path, string pattern) => GetFiles(path, pattern);
	public static StreamWriter dhp(string path) => OpenAppendWriter(path);
	public static StreamWriter OpenWriter(string path) => OpenAppendWriter(path);
	public static StreamReader dhn(string path) => OpenTextReader(path);
	public static StreamReader OpenReader(string path) => OpenTextReader(path);
	public static StreamReader OpenText(string path) => OpenTextReader(path);
	/// <summary>
	/// This is the same call as Logger.dhq.
	/// </summary>
	public static string NormalizePath(string path) => ResolveCasePath(path);
}

/// <summary>
/// FileLogHelper under build B's name and letters.
/// </summary>
internal sealed class Logger : FileLogHelper
{
	public static string cba { get => DirectorySeparator; set => DirectorySeparator = value; }
	public static string Separator { get => DirectorySeparator; set => DirectorySeparator = value; }
	public static string PathSeparator { get => DirectorySeparator; set => DirectorySeparator = value; }

	public static void h(string message) => WriteLog(message);
	public static void Log(string message) => WriteLog(message);
	public static void Write(string message) => WriteLog(message);
	public static void d(string message) => WriteLogLines(message);
	public static bool dho(string path) => FileExists(path);
	public static bool b(string path) => DirectoryExists(path);
	public static void dhn(string path) => DeleteFile(path);
	public static StreamWriter a(string path) => CreateTextWriter(path);
	public static StreamWriter CreateWriter(string path) => CreateTextWriter(path);
	public static string[] a(string path, string pattern) => GetFiles(path, pattern);
	public static StreamReader dhp(string path) => OpenTextReader(path);
	public static StreamReader OpenReader(string path) => OpenTextReader(path);
	public static string dhq(string path) => ResolveCasePath(path);
}

/// <summary>The log under the Unity port's name: a caught exception is logged (and is VB's Err until a() clears it).</summary>
internal sealed class ErrorLog : FileLogHelper
{
	/// <summary>
	/// SetProjectError runs first, so Err already holds the exception while WriteLog records its
	/// message. The exception stays in Err until a() runs.
	/// </summary>
	public static void a(System.Exception exception)
	{
		Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exception);
		WriteLog(exception.Message);
	}

	/// <summary>
	/// Clears the exception that a(exception) left in Err.
	/// </summary>
	public static void a() => Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
}

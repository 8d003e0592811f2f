/*
 * Wraps Visual Basic runtime calls for strings, dates, random numbers and dialogs behind short
 * static members, each a single forwarding call. Callers therefore get VB semantics: positions are
 * 1-based, 0 means not found, and lengths past the end are clamped rather than thrown on.
 * ArrayUtil and PathUtil derive from it and add their own letters. The same letter can mean a
 * different call in each class, chosen by argument count or hidden with new.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

/// <summary>
/// The Visual Basic runtime the program calls under its own names: each member is a call into
/// Microsoft.VisualBasic. Build A's letters and B's are the same here; readable names follow.
/// ArrayUtil (the other version's name) derives from it and adds its own letters.
/// </summary>
internal class StringUtil
{
	protected StringUtil()
	{
	}

	public static readonly string cdt = Constants.vbCrLf;
	public static readonly string cds = Constants.vbLf;
	public static readonly string cdp = Constants.vbCr;
	public static readonly string cdx = Constants.vbTab;
	// B names
	public static readonly string cdv = cdt;
	public static readonly string cdu = cds;
	public static readonly string cdr = cdp;
	/// <summary>
	/// These are readable aliases of the same constants; NewLine here is always CR+LF, whatever
	/// Environment.NewLine is on the platform.
	/// </summary>
	public static readonly string NewLine = Constants.vbCrLf;
	public static readonly string NewLineCrLf = Constants.vbCrLf;
	public static readonly string CrLf = Constants.vbCrLf;
	public static readonly string NewLineLf = Constants.vbLf;
	public static readonly string Lf = Constants.vbLf;
	public static readonly string Cr = Constants.vbCr;
	public static readonly string Tab = Constants.vbTab;
	public static readonly string NullChar = Constants.vbNullChar;

	public static string aj(string text) => Strings.LCase(text);
	public static string ak(string text) => Strings.UCase(text);
	/// <summary>
	/// UBound gives the highest index, not the count: a five-element array gives 4, and an empty
	/// one gives -1.
	/// </summary>
	public static int bl(Array a) => Information.UBound(a);
	public static int bm(Array a, int rank) => Information.UBound(a, rank);
	public static string @as(string text, string find, string replacement) => Strings.Replace(text, find, replacement);
	/// <summary>
	/// InStr is 1-based and returns 0 when find is absent, so af("GameEx", "Ex") is 5; an empty
	/// find returns 1.
	/// </summary>
	public static int af(string text, string find) => Strings.InStr(text, find);
	public static int a(string left, string right, bool textCompare) => StringCompare.a(left, right, textCompare);
	/// <summary>
	/// Here start comes first, as in VB's InStr(start, text, find), and it is also 1-based.
	/// </summary>
	public static int ae(int start, string text, string find) => Strings.InStr(start, text, find);
	/// <summary>
	/// InStrRev searches from the end but still returns a 1-based position counted from the left;
	/// ad's start is where the backward search begins.
	/// </summary>
	public static int ac(string text, string find) => Strings.InStrRev(text, find);
	public static int ad(string text, string find, int start) => Strings.InStrRev(text, find, start);
	/// <summary>
	/// Mid's start is 1-based, so aq("GameEx", 2, 3) is "ame"; a length past the end just stops at
	/// the end.
	/// </summary>
	public static string aq(string text, int start, int length) => Strings.Mid(text, start, length);
	public static string ap(string text, int start) => Strings.Mid(text, start);
	/// <summary>
	/// Left and Right return the whole text when length exceeds it, instead of throwing as
	/// Substring would.
	/// </summary>
	public static string al(string text, int length) => Strings.Left(text, length);
	public static string au(string text, int length) => Strings.Right(text, length);
	public static string ba(string text) => Strings.Trim(text);
	public static string aw(string text) => Strings.RTrim(text);
	public static string an(string text) => Strings.LTrim(text);
	public static int s(string text) => Strings.Asc(text);
	public static int u(string text) => Strings.AscW(text);
	public static string v(int code) => Conversions.ToString(Strings.Chr(code));
	public static string bn(int value) => Conversion.Hex(value);
	public static string[] ax(string text, string separator) => Strings.Split(text, separator);
	public static int ai(string text) => Strings.Len(text);
	public static string j(int count) => Strings.Space(count);
	/// <summary>
	/// ca and bz are the same Like test with binary compare, so case matters: "Gal*" matches
	/// "Galaxy" but not "galaxy".
	/// </summary>
	public static bool ca(string text, string pattern) => LikeOperator.LikeString(text, pattern, CompareMethod.Binary);
	public static bool bz(string text, string pattern) => LikeOperator.LikeString(text, pattern, CompareMethod.Binary);
	public static bool az(string text) => Information.IsNumeric(text);
	public static bool bx(string text) => Information.IsNumeric(text);
	public static bool o(string text) => Information.IsDate(text);
	/// <summary>
	/// ToInteger parses the text as a number and rounds to even, so "2.5" gives 2 and "3.5" gives
	/// 4; text that isn't numeric throws.
	/// </summary>
	public static int c(string text) => Conversions.ToInteger(text);
	public static string x(string text) => Uri.EscapeDataString(text ?? "");
	public static string aa(string text) => System.Net.WebUtility.HtmlDecode(text);
	public static string z(string text) => aa(text);
	/// <summary>A URL-encoded value decoded (x's reverse): the web remote's folder and extension arguments.</summary>
	public static string y(string text) => Uri.UnescapeDataString(text);
	public static bool f(object value) => Conversions.ToBoolean(value);
	/// <summary>Brings a window to the front (VolumeInfo.ah: SetForegroundWindow, nothing off Windows).</summary>
	public static void i(IntPtr window) => VolumeInfo.ah(window);
	public static long a(string text) => Conversions.ToLong(text);
	public static double p() => new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
	/// <summary>
	/// Hour runs from 0 to 23; Weekday uses VB's default first day of Sunday, so it counts Sunday
	/// as 1 through Saturday as 7.
	/// </summary>
	public static int bq(DateTime date) => DateAndTime.Hour(date);
	public static int br(DateTime date) => DateAndTime.Weekday(date);
	public static string bs(int weekday) => DateAndTime.WeekdayName(weekday);
	public static DateTime bt() => DateAndTime.Now;
	/// <summary>
	/// interval is a DateInterval value passed as an int: 4 is Day, so bo(4, 1, date) is the next
	/// day, and 2 is Month.
	/// </summary>
	public static DateTime bo(int interval, double number, DateTime date) => DateAndTime.DateAdd((DateInterval)interval, number, date);
	/// <summary>
	/// DateDiff counts the interval boundaries crossed, not whole intervals: by year, 31 December
	/// to 1 January gives 1.
	/// </summary>
	public static long bp(DateInterval interval, DateTime date1, DateTime date2, FirstDayOfWeek dayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear weekOfYear = FirstWeekOfYear.Jan1) => DateAndTime.DateDiff(interval, date1, date2, dayOfWeek, weekOfYear);
	public static long bp(int interval, DateTime date1, DateTime date2, int dayOfWeek, int weekOfYear) => DateAndTime.DateDiff((DateInterval)interval, date1, date2, (FirstDayOfWeek)dayOfWeek, (FirstWeekOfYear)weekOfYear);
	public static int bv(int interval, DateTime date, int dayOfWeek, int weekOfYear) => DateAndTime.DatePart((DateInterval)interval, date, (FirstDayOfWeek)dayOfWeek, (FirstWeekOfYear)weekOfYear);
	/// <summary>
	/// Rnd gives a float in [0, 1). For be, a negative number reseeds to a sequence fixed by that
	/// number, and 0 repeats the last value.
	/// </summary>
	public static float bd() => VBMath.Rnd();
	public static float be(float number) => VBMath.Rnd(number);
	public static void bc() => VBMath.Randomize();
	// The callers create a folder that FileUtil's cached check calls missing; that cache keeps a folder missing once
	// it was (ValidateEmulators' default art folders), so a folder that is there already is left as it is.
	public static void h(string path) => System.IO.Directory.CreateDirectory(path);
	/// <summary>
	/// Shell starts the program and returns its process id; with wait true, it returns 0 if the
	/// program ends within timeout milliseconds.
	/// </summary>
	public static int bk(string pathName, int style, bool wait, int timeout) => Interaction.Shell(pathName, (AppWinStyle)style, wait, timeout);
	public static int bf(string prompt, int buttons, object title) => (int)Interaction.MsgBox(prompt, (MsgBoxStyle)buttons, title);

	public static string ToLower(string text) => aj(text);
	public static string LCase(string text) => aj(text);
	public static string Lower(string text) => aj(text);
	public static string ToUpper(string text) => ak(text);
	public static string UCase(string text) => ak(text);
	public static string Translate(string text) => ak(text);
	public static string Replace(string text, string find, string replacement) => @as(text, find, replacement);
	public static string Mid(string text, int start) => ap(text, start);
	public static string MidToEnd(string text, int start) => ap(text, start);
	/// <summary>
	/// This Mid takes a length; the two-argument Mid and MidToEnd take the rest of the text from
	/// start.
	/// </summary>
	public static string Mid(string text, int start, int length) => aq(text, start, length);
	public static string Left(string text, int length) => al(text, length);
	public static string Right(string text, int length) => au(text, length);
	public static string Trim(string text) => ba(text);
	public static int InStr(string text, string find) => af(text, find);
	/// <summary>
	/// IndexOf keeps InStr's meaning, 1-based with 0 for not found, unlike string.IndexOf, which is
	/// 0-based and returns -1.
	/// </summary>
	public static int IndexOf(string text, string find) => af(text, find);
	public static int InStrAt(int start, string text, string find) => ae(start, text, find);
	public static int InStrFrom(int start, string text, string find) => ae(start, text, find);
	public static int InStrRev(string text, string find) => ac(text, find);
	public static int LastIndexOf(string text, string find) => ac(text, find);
	public static int UBound(Array a) => bl(a);
	public static int UpperBound(Array a) => bl(a);
	public static int Len(string text) => ai(text);
	public static string[] Split(string text, string separator) => ax(text, separator);
	public static int Asc(string text) => s(text);
	public static string Chr(int code) => v(code);
	public static string Space(int count) => j(count);
	public static bool Like(string text, string pattern) => ca(text, pattern);
	public static bool IsLike(string text, string pattern) => ca(text, pattern);
	public static DateTime Now() => bt();
	public static long DateDiff(DateInterval interval, DateTime date1, DateTime date2, FirstDayOfWeek dayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear weekOfYear = FirstWeekOfYear.Jan1) => bp(interval, date1, date2, dayOfWeek, weekOfYear);
	public static void CreateDirectory(string path) => h(path);
	public static void CreateFolder(string path) => h(path);
	public static string UrlEncode(string text) => x(text);
	public static string DecodeEntities(string text) => aa(text);
	/// <summary>
	/// Normalize forwards to aj, so it lowercases and does nothing else.
	/// </summary>
	public static string Normalize(string text) => aj(text);
	/// <summary>The text without control characters (a name or an SQL value after Trim); case and the rest stay,
	/// since the database matches RomFile case-sensitively.</summary>
	public static string CleanText(string text) => new string((text ?? "").Where(c => !char.IsControl(c)).ToArray());
	/// <summary>The text without the characters a Windows file name can't hold.</summary>
	public static string CleanFileName(string text) => new string((text ?? "").Where(c => "\\/:*?\"<>|".IndexOf(c) < 0).ToArray());
	public static float Rnd() => bd();
	public static double TotalPhysicalMemory() => p();
	public static void MsgBox(string prompt, int buttons, object title) => bf(prompt, buttons, title);
}

/// <summary>
/// StringUtil under the other version's name, with that version's letters.
/// </summary>
internal sealed class ArrayUtil : StringUtil
{
	public static readonly string bjy = Constants.vbCrLf;
	/// <summary>A tab (a guess: AppState.c turns it into a space with the other separators; nothing else reads it).</summary>
	public static readonly string bka = Constants.vbTab;

	public static string ah(string text) => Strings.LCase(text);
	public static string bkn(string text) => Strings.LCase(text);
	/// <summary>
	/// ap here takes three strings and replaces, while the inherited ap(text, start) is Mid; the
	/// argument count picks the call.
	/// </summary>
	public static string ap(string text, string find, string replacement) => Strings.Replace(text, find, replacement);
	/// <summary>
	/// ae(text, find) and ab are InStr from the start, whereas the inherited ae takes the start as
	/// its first argument.
	/// </summary>
	public static int ae(string text, string find) => Strings.InStr(text, find);
	public static int ab(string text, string find) => Strings.InStr(text, find);
	/// <summary>
	/// bn, bm and Contains test InStr &gt; 0, so an empty find counts as found in non-empty text,
	/// since InStr returns 1 for it.
	/// </summary>
	public static bool bn(string text, string find) => Strings.InStr(text, find) > 0;
	/// <summary>
	/// an and ao with three arguments are Mid, but an with one argument is the inherited LTrim.
	/// </summary>
	public static string an(string text, int start, int length) => Strings.Mid(text, start, length);
	public static string ao(string text, int start, int length) => Strings.Mid(text, start, length);
	public static string Substr(string text, int start, int length) => Strings.Mid(text, start, length);
	/// <summary>
	/// aq and ar with two arguments are Right, so aq("GameEx", 2) is "Ex"; the inherited aq with
	/// three arguments is Mid.
	/// </summary>
	public static string aq(string text, int length) => Strings.Right(text, length);
	public static string ar(string text, int length) => Strings.Right(text, length);
	public static int ag(string text) => Strings.Len(text);
	public static int bd(Array a) => Information.UBound(a);
	public static string u(int code) => Conversions.ToString(Strings.Chr(code));
	public static string[] at(string text, string separator) => Strings.Split(text, separator);
	public static DateTime bj() => DateAndTime.Now;
	public static bool bo(string text, string pattern) => LikeOperator.LikeString(text, pattern, CompareMethod.Binary);
	public static bool Matches(string text, string pattern) => LikeOperator.LikeString(text, pattern, CompareMethod.Binary);
	public static int r(string text) => Strings.Asc(text);
	/// <summary>
	/// i(string) makes a folder through MkDir, which throws when the folder already exists, unlike
	/// StringUtil.h; the inherited i(IntPtr) brings a window to the front instead.
	/// </summary>
	public static void i(string path) => FileSystem.MkDir(path);
	public static bool Contains(string text, string find) => Strings.InStr(text, find) > 0;
	/// <summary>
	/// new hides StringUtil.v, so through ArrayUtil, v(65) is the char 'A' rather than the string
	/// "A".
	/// </summary>
	public static new char v(int code) => Strings.Chr(code);
	public static bool bm(string text, string find) => Strings.InStr(text, find) > 0;
	public static string am(string text, int start) => Strings.Mid(text, start);
	public static string MidFrom(string text, int start) => Strings.Mid(text, start);
	/// <summary>How many times find stands in text (the ':' count the path checks refuse above a limit).</summary>
	public static new int af(string text, string find) => string.IsNullOrEmpty(text) ? 0 : (text.Length - text.Replace(find, "").Length) / find.Length;
	public static int CountOf(string text, string find) => af(text, find);
}

/// <summary>StringUtil under the Unity port's name (WeatherOverlay's), with that version's letters.</summary>
internal sealed class PathUtil : StringUtil
{
	public static int b(string text) => ai(text);
	/// <summary>
	/// new hides StringUtil.c, so through PathUtil, c(text) trims, while StringUtil.c(text)
	/// converts the text to an integer.
	/// </summary>
	public static new string c(string text) => ba(text);
	/// <summary>
	/// a(text, length) is Right, not Left, so a("GameEx", 2) is "Ex"; the other a overloads are
	/// told apart only by their argument types.
	/// </summary>
	public static string a(string text, int length) => au(text, length);
	public static string a(string text, int start, int length) => aq(text, start, length);
	public static string a(string text, string find, string replacement) => @as(text, find, replacement);
	/// <summary>
	/// a(int) gives Chr as a string; no a(string) is declared here, so PathUtil.a(text) reaches the
	/// inherited ToLong.
	/// </summary>
	public static string a(int code) => v(code);
	public static int a(string text, string find) => af(text, find);
	public static int a(int start, string text, string find) => ae(start, text, find);
	public static long a(int interval, DateTime date1, DateTime date2, int dayOfWeek, int weekOfYear) => bp(interval, date1, date2, dayOfWeek, weekOfYear);
	public static DateTime cui() => bt();
}

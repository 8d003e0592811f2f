/*
 * Holds the program's shared state as static fields on five sealed classes, and lets callers
 * append entries to one shared command list. LauncherState defines the record structs and has
 * three methods that each build a ListItem and add it to Commands: a log line, a high-score entry
 * for a game, and a clear request. Each append is dropped when Commands already holds more entries
 * than that method's cap or when Mode equals 4. The log and high-score appends are also dropped
 * when MediaExtensions.VideoFlagA is set. AddHighScore reads the online game list and, for
 * emulator number 0, a high-score INI file through a reader kept in IniCache.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GameEx;

/// <summary>
/// State fields with no logic of their own; the five ArrayLists start null, so a caller has to
/// create them before adding to them.
/// </summary>
internal sealed class GameState
{
    public static ArrayList History = null;
    public static bool IsReady = false;
    public static ArrayList Favorites = null;
    public static ArrayList Recent = null;
    public static ArrayList Queue = null;
    public static ArrayList Pending = null;
    public static string Title = "";
    public static bool IsLoaded = false;
    public static string Label = "";
    public static int Index = 0;
    public static int Position = 0;
    /// <summary>
    /// Starts at -1, while Index, Position and Offset start at 0.
    /// </summary>
    public static int SelectedIndex = -1;
    public static bool IsBusy = false;
    /// <summary>
    /// A one-element array, so only index 0 exists until it is replaced.
    /// </summary>
    public static PlaylistData.MediaItem[] Slots = new PlaylistData.MediaItem[1];
    public static int Offset = 0;
    public static string Filter = "";
    public static bool IsEnabled = false;
}
internal sealed class AppOptions
{
    public static bool IsActive;
    public static string Mode;
    public static bool IsSet = false;
    public static bool IsLocked = false;
    public static bool IsVisible = false;
}
internal sealed class DbSettings
{
    public static string Server;
    public static string Database;
    public static string UserName;
    /// <summary>
    /// Starts null; nothing here opens or assigns a connection.
    /// </summary>
    public static IDbConnection Connection = null;
}
internal sealed class ReaderCache
{
    /// <summary>
    /// AddHighScore reads high scores through IniCache.IniReader, not through this field.
    /// </summary>
    public static inireadernet IniReader;
    /// <summary>
    /// An array of 2001 holds indices 0 through 2000; the other arrays here follow the same
    /// pattern, so Values reaches index 120 and the last three reach index 10.
    /// </summary>
    public static string[] Names = new string[2001];
    public static string[] Values = new string[121];
    public static string[] Descriptions = new string[2001];
    public static string[] Titles = new string[11];
    public static string[] Categories = new string[11];
    public static string[] Tags = new string[11];
    public static int ActiveCount = 0;
    public static Thread Worker = null;
    public static Thread Listener = null;
}
internal sealed class LauncherState
{
    public struct ControlGroup
    {
        public bool IsFirst;
        public bool IsSecond;
        public bool IsThird;
        public bool IsFourth;
        public string Name;
        public string Label;
        public string Hint;
        public string Tip;
        public int[] Indices;
        public bool IsSpecial;
    }
    public struct ViewState
    {
        public bool IsVisible;
        public bool IsLocked;
        public bool IsExpanded;
        public int Left;
        public int Top;
        public int Zoom;
        public bool IsDocked;
        public bool IsPinned;
        public bool IsSorted;
        public int SortColumn;
        public bool IsDescending;
    }
    /// <summary>
    /// One game's full record; Entries below holds these by value, so changing a copy leaves the
    /// array element unchanged.
    /// </summary>
    public struct GameRecord
    {
        public bool IsValid;
        public string Title;
        public string Subtitle;
        public string Genre;
        public string Publisher;
        public string Year;
        public string Developer;
        public bool IsHidden;
        public ViewState View;
        public Translation[] Strings;
        public bool IsFavorite;
        public bool IsLocked;
        public int Rating;
        public bool IsClone;
        public string[] Clones;
        public bool IsBios;
        public string Bios;
        public bool IsParent;
        public string ParentName;
        public string Manufacturer;
        public string Model;
        public bool HasCoin;
        public bool HasSound;
        public string Players;
        public string Buttons;
        public string[] Inputs;
        public string[] Roms;
        public string[] Samples;
        public string[] Devices;
        public string[] Mods;
        public string[] Notes;
        public bool IsMechanical;
        public int SortOrder;
        public bool HasDip;
        public string Driver;
        public string Screen;
        public string Orientation;
        public string Refresh;
        public string Resolution;
        public string AspectRatio;
        public string Sound;
        public string Cpu;
        public bool IsRotated;
        public bool IsVector;
        public string Category;
        public bool IsSupported;
        public string[] Versions;
        public string Language;
        public string Region;
        public string Source;
        public string License;
        public bool IsPatched;
        public string Checksum;
        public string Crc;
        public string Sha;
        public string Md5;
        public string Size;
        public string Path;
        public string Folder;
        public string Extension;
        public string Icon;
        public string Cover;
        public string Snapshot;
        public bool IsFavouriteFlag;
        public int Rank;
        public string Comment;
        public bool IsLoaded;
        public bool IsCompressed;
        public bool IsEncrypted;
        public bool IsBroken;
        public bool IsTested;
        public string Author;
        public string Website;
        public bool IsOfficial;
        public bool IsBeta;
        public string Port;
        public string Protocol;
        public string Host;
        public string Mirror;
        public string Url;
        public string Token;
        public bool IsOnline;
        public bool IsMultiplayer;
        public string Lobby;
        public string Ranking;
        public string Achievement;
        public string Trophy;
        public string Badge;
        public string Progress;
        public string Goal;
        public string Reward;
        public string Cheat;
        public string Patch;
        public string Hack;
        public string Tweak;
        public string Preset;
        public string Override;
        public string Shortcut;
        public string Hotkey;
        public string[] Macros;
        public string Script;
        public bool IsScripted;
        public bool IsRecording;
        public string Replay;
        public int Frames;
        public bool IsPlaying;
        public bool IsPaused;
        public bool IsMuteOn;
        public bool IsTurbo;
        public bool IsSlowMotion;
        public bool IsRewind;
        public bool IsFastForward;
        public int Speed;
        public string Note;
        public int Priority;
        public bool IsPinnedFlag;
    }
    /// <summary>
    /// One text key with a separate string for each listed language.
    /// </summary>
    public struct Translation
    {
        public string Key;
        public string English;
        public string French;
        public string German;
        public string Spanish;
        public string Italian;
        public string Dutch;
        public string Portuguese;
        public string Polish;
        public string Russian;
        public string Japanese;
        public string Chinese;
    }
    public struct ScoreEntry
    {
        public string Name;
        public int Score;
        public string Holder;
    }
    public struct TableRow
    {
        public int Rank;
        public string Name;
        public int Score;
        public string[] Fields;
    }
    /// <summary>
    /// The element type of Commands. A log line sets only IsLog and Text, and a clear request sets
    /// only IsClearRequest and Text. A high-score entry fills the Top, Second and Third score
    /// strings, Slot, StartTicks, Time, Elapsed and IsSent.
    /// </summary>
    public struct ListItem
    {
        public string Text;
        public int Slot;
        public DateTime Time;
        public long StartTicks;
        public long Elapsed;
        public bool IsSent;
        public bool IsLog;
        public bool IsClearRequest;
        public string Source;
        public string Player;
        public string Top;
        public string Second;
        public string Third;
    }
    public struct Option
    {
        public bool IsEnabled;
        public string Text;
        public int Level;
    }
    public struct Grid
    {
        public string[,] Cells;
        public bool IsSquare;
    }
    public static string LaunchPath;
    public static string GamePath;
    public static string GameArgs;
    public static string Status = "";
    public static string Message = "";
    public static string Detail = "";
    public static Thread Watcher = null;
    public static Thread Poller = null;
    public static bool UseFullscreen;
    public static string Caption;
    public static int DelayMs;
    public static int Retries;
    public static string Command = "";
    /// <summary>
    /// Shared list of boxed ListItem values that all three methods below append to; each method
    /// checks its Count before adding.
    /// </summary>
    public static ArrayList Commands = new ArrayList();
    public static bool IsPaused = false;
    public static bool IsInitialized = false;
    public static bool IsDirty = false;
    public static bool IsCancelled = false;
    public static Option Settings;
    public static bool IsVerified = false;
    /// <summary>
    /// Holds one element at index 0 until replaced.
    /// </summary>
    public static Translation[] Items = new Translation[1];
    public static bool IsOpen = false;
    public static TableRow Result;
    public static int Mode;
    public static string Language;
    public static string Version;
    public static string Template;
    public static string Profile;
    public static string Theme;
    public static string Emulator;
    public static string Cabinet;
    public static string Rom;
    public static string Driver;
    public static string Platform;
    public static bool IsRunning;
    public static string Region;
    public static string Sound;
    public static string Video;
    public static bool IsHidden;
    public static bool IsMuted;
    public static string Input;
    public static string Controls;
    public static string Network;
    public static bool IsSilent;
    /// <summary>
    /// Holds indices 0 through 180.
    /// </summary>
    public static ScoreEntry[] Records = new ScoreEntry[181];
    public static bool IsFullscreen;
    public static bool IsWindowed;
    public static string Banner = "";
    /// <summary>
    /// Only file names, with no folder; they are not joined to a directory anywhere in this class.
    /// </summary>
    public static string LauncherExe = "m2launcher.exe";
    public static bool IsAutoStart;
    public static bool IsSafeMode;
    public static string Tag = "";
    public static string SupermodelExe = "supermodel.exe";
    public static string Extra = "";
    public static bool ShowBanner = true;
    public static string InstallDir = "G:\\Dropbox\\AAE";
    public static string AppExe = "aae.exe";
    /// <summary>
    /// Holds indices 0 through 5100, and Groups below holds indices 0 through 30.
    /// </summary>
    public static GameRecord[] Entries = new GameRecord[5101];
    public static ControlGroup[] Groups = new ControlGroup[31];
    public static bool IsUpdating = false;
    public static int Counter = 0;
    public static string Notes;
    public static int Width;
    public static int Height;
    public static int Depth;
    public static Grid[] Slots = new Grid[1];
    /// <summary>
    /// Appends a log line unless VideoFlagA is set, Mode is 4, or Commands already holds more than
    /// 200 entries. The check uses &lt;=, so the list can grow to 201 entries.
    /// </summary>
    public static void AddLogLine(string text)
    {
        ListItem item = default;
        if (!global::MediaExtensions.VideoFlagA && Commands.Count <= 200 && Mode != 4)
        {
            item.IsLog = true;
            item.Text = text;
            Commands.Add(item);
        }
    }
    /// <summary>
    /// Looks up the game's online id in GameExOnlineList.txt and, on a match, appends a ListItem
    /// with play statistics and up to three high scores. If no line matches, nothing is added.
    /// </summary>
    public static void AddHighScore(string text, string romName, string gameName, int emuNumber, bool isSent)
    {
        int onlineId = 0;
        string key = null;
        StreamReader reader = default(StreamReader);
        int timesPlayed = 0;
        DateTime lastPlayed = default(DateTime);
        string lastPlayedText = null;
        ListItem item = default(ListItem);
        if (!global::MediaExtensions.VideoFlagA)
        {
            string[] scores = null;
            // The readers below rebuild this same path string instead of using listPath after the
            // ref call.
            string listPath = global::AppState.DataPath + "\\DATA\\GameExOnlineList.txt";
            // The cap here is 100 entries, lower than the 200 used for log lines and clear
            // requests.
            if (global::ArtworkResolver.IsValidFilePath(ref listPath) && Commands.Count <= 100 && Mode != 4)
            {
                // -1 marks not found and decides whether the rom-name fallback pass runs.
                onlineId = -1;
                key = global::ArrayUtil.Lower(gameName);
                // Example: for emuNumber 0 with gameName "Pac-Man" and romName "PACMAN", the key
                // becomes "pacman". For any other emulator the key is the lowercased game name,
                // unless that name is empty or longer than 256 characters.
                if (emuNumber == 0)
                {
                    key = global::ArrayUtil.Lower(romName);
                }
                if (global::ArrayUtil.Len(key) > 256 || Operators.CompareString(key, "", false) == 0)
                {
                    key = global::ArrayUtil.Lower(romName);
                }
                reader = global::FileLogHelper.OpenTextReader(global::AppState.DataPath + "\\DATA\\GameExOnlineList.txt");
                while (!reader.EndOfStream)
                {
                    // Lines are split on "|[S]|". Field 0 is the online id, field 3 is the
                    // emulator number, and field 11 is compared with the key. int.Parse throws on
                    // a non-numeric field 3 or field 0, and the exception leaves this method.
                    string[] fields = global::ArrayUtil.Split(reader.ReadLine(), "|[S]|");
                    if (global::ArrayUtil.UBound(fields) > 1 && int.Parse(fields[3]) == emuNumber && Operators.CompareString(global::ArrayUtil.Lower(fields[11]), key, false) == 0)
                    {
                        onlineId = int.Parse(fields[0]);
                        // The first matching line wins, so any later lines with the same key are
                        // ignored.
                        break;
                    }
                }
                reader.Close();
                reader.Dispose();
                // Fallback pass: the file is read again from the start, and field 5 is matched
                // against the lowercased rom name.
                if (onlineId == -1)
                {
                    reader = global::FileLogHelper.OpenTextReader(global::AppState.DataPath + "\\DATA\\GameExOnlineList.txt");
                    key = global::ArrayUtil.Lower(romName);
                    while (!reader.EndOfStream)
                    {
                        string[] parts = global::ArrayUtil.Split(reader.ReadLine(), "|[S]|");
                        if (global::ArrayUtil.UBound(parts) > 1 && int.Parse(parts[3]) == emuNumber && Operators.CompareString(global::ArrayUtil.Lower(parts[5]), key, false) == 0)
                        {
                            onlineId = int.Parse(parts[0]);
                            break;
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                }
                // From here on the item is built; the play statistics come from Database and do
                // not depend on the list file.
                if (onlineId != -1)
                {
                    lastPlayedText = global::Database.GetLastPlayedForRom(emuNumber, romName, gameName);
                    if (Operators.CompareString(lastPlayedText, "", false) != 0)
                    {
                        try
                        {
                            // When the text is not a valid date, the exception is swallowed and
                            // lastPlayed keeps default(DateTime).
                            lastPlayed = Convert.ToDateTime(lastPlayedText);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    timesPlayed = global::Database.GetTimesPlayedForRom(emuNumber, romName, gameName);
                    item.Top = "";
                    item.Second = "";
                    item.Third = "";
                    // The three slots default to empty strings, so non-MAME emulators always send
                    // empty scores.
                    scores = new string[3];
                    scores[0] = "";
                    scores[1] = "";
                    scores[2] = "";
                    if (emuNumber == 0)
                    {
                        // The reader is created once on first use and then shared through IniCache
                        // for later calls.
                        if (global::IniCache.IniReader == null)
                        {
                            global::IniCache.IniReader = new inireadernet(global::AppState.DataPath + "\\DATA\\MAMEHiScores.ini");
                        }
                        // The INI section name is the rom name exactly as passed in, not
                        // lowercased.
                        string section = romName;
                        scores[0] = global::IniCache.IniReader.ReadString(section, "hi_1", "");
                        // An empty hi_1 skips reading hi_2 and hi_3, so all three slots stay
                        // empty.
                        if (Operators.CompareString(scores[0], "", false) != 0)
                        {
                            string fieldList = global::IniCache.IniReader.ReadString(section, "fields", "");
                            scores[1] = global::IniCache.IniReader.ReadString(section, "hi_2", "");
                            scores[2] = global::IniCache.IniReader.ReadString(section, "hi_3", "");
                            string[] fieldNames = global::ArrayUtil.Split(fieldList, "|");
                            // The fields list must name at least two columns, otherwise the raw hi
                            // strings are kept unchanged.
                            if (global::ArrayUtil.UBound(fieldNames) > 0)
                            {
                                int nameIndex = -1;
                                int scoreIndex = -1;
                                // Column names are compared trimmed and lowercased; if a name
                                // appears twice, the later index wins.
                                for (int last = global::ArrayUtil.UBound(fieldNames), index = 0; index <= last; index++)
                                {
                                    string fieldName = global::ArrayUtil.Lower(global::ArrayUtil.Trim(fieldNames[index]));
                                    if (Operators.CompareString(fieldName, "name", false) == 0)
                                    {
                                        nameIndex = index;
                                    }
                                    if (Operators.CompareString(fieldName, "score", false) == 0)
                                    {
                                        scoreIndex = index;
                                    }
                                }
                                // Without a score column the raw hi_1 to hi_3 strings are kept as
                                // read.
                                if (scoreIndex >= 0)
                                {
                                    int slot = 0;
                                    do
                                    {
                                        // Only an entry containing a pipe is reformatted; any
                                        // other entry is cleared.
                                        if (global::ArrayUtil.InStr(scores[slot], "|") > 0)
                                        {
                                            string[] values = global::ArrayUtil.Split(scores[slot], "|");
                                            if (nameIndex >= 0)
                                            {
                                                // Example: with fields "name|score" and hi_1 "ABC |
                                                // 12,340", values are "ABC " and " 12,340", so the
                                                // slot becomes "ABC|12340" after commas, tabs and
                                                // spaces are removed from the score.
                                                scores[slot] = global::ArrayUtil.Trim(values[nameIndex]) + "|" + global::ArrayUtil.Trim(global::ArrayUtil.Replace(global::ArrayUtil.Replace(global::ArrayUtil.Replace(values[scoreIndex], ",", ""), global::ArrayUtil.Tab, ""), " ", ""));
                                            }
                                            else
                                            {
                                                // With no name column the slot keeps a leading pipe,
                                                // as in "|12340", so the score stays in the second
                                                // position.
                                                scores[slot] = "|" + global::ArrayUtil.Trim(global::ArrayUtil.Replace(global::ArrayUtil.Replace(global::ArrayUtil.Replace(values[scoreIndex], ",", ""), global::ArrayUtil.Tab, ""), " ", ""));
                                            }
                                        }
                                        else
                                        {
                                            scores[slot] = "";
                                        }
                                        slot++;
                                    } while (slot <= 2);
                                }
                            }
                        }
                    }
                    item.Top = scores[0];
                    item.Second = scores[1];
                    item.Third = scores[2];
                    item.Text = text;
                    item.Slot = onlineId;
                    // StartTicks carries the times-played count and Time carries the last-played
                    // date; Elapsed is reset to zero.
                    item.StartTicks = timesPlayed;
                    item.Time = lastPlayed;
                    item.Elapsed = 0L;
                    item.IsSent = isSent;
                    Commands.Add(item);
                }
            }
        }
    }
    /// <summary>
    /// Appends a clear request with the text "clear". Unlike the two methods above, it does not
    /// check VideoFlagA, so it is still queued when that flag is set.
    /// </summary>
    public static void QueueClear()
    {
        if (Commands.Count <= 200 && Mode != 4)
        {
            ListItem item = default(ListItem);
            item.IsClearRequest = true;
            item.Text = "clear";
            Commands.Add(item);
        }
    }
}

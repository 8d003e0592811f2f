using System.Data;
using System.Data.SQLite4;

/// <summary>
/// The play statistics and favourites of DATA\data.db3 ([DATA] table) under the letters MainForm calls; the
/// body is the port's Database (src/Database.cs).
/// </summary>
internal partial class DatabaseQuery : Database
{
    /// <summary>The Gamebase database (BoolParser opens it through ODBC); Database.CloseConnections closes it.</summary>
    public static System.Data.Odbc.OdbcConnection cbh { get => GamebaseConnection; set => GamebaseConnection = value; }

    public static void a() => CloseConnections();
    public static bool a(int emuNumber, string romFile) => IsFavorite(emuNumber, romFile);
    public static int dhu(int emuNumber, string romFile) => GetTimesPlayed(emuNumber, romFile);
    public static string dhw(int emuNumber, string romFile) => GetLastPlayedText(emuNumber, romFile);
    public static void a(int emuNumber, string romFile, bool favorite) => SetFavorite(emuNumber, romFile, favorite);
    public static void a(int emuNumber, string romFile, bool incrementPlays, bool updateLastPlayed) => RecordPlay(emuNumber, romFile, incrementPlays, updateLastPlayed);
    /// <summary>MainForm.RunMameGame.cs's names at a MAME launch: the times played before this one (dhu), then the play
    /// recorded (a(emu, rom, true, true)), as MainForm.LaunchGame.cs's launch does.</summary>
    public static int RecordPlay(int emuNumber, string romFile) => GetTimesPlayed(emuNumber, romFile);
    public static void LoadGameDetails(int emuNumber, string romFile, bool incrementPlays, bool updateLastPlayed) => RecordPlay(emuNumber, romFile, incrementPlays, updateLastPlayed);
    /// <summary>The most recently played game (the "Last" menu entry reads its row 0).</summary>
    public static DataTable d() => GetRecentlyPlayedAcrossEmus();

    /// <summary>A query on an emulator's own .db3 (MainForm.LoadEmulatorData.cs's connection string, in this system's separators).</summary>
    public static DataTable a(string connectionString, string sql) => QuerySqlite(ConnectionStrings.ForMono(connectionString), sql);

    public static DataTable a(ref SQLiteConnection connection, string sql)
    {
        IDbConnection open = connection;
        return QueryTable(ref open, sql);
    }

    public static string a(ref SQLiteConnection connection, string table, string column, string where, string orderBy)
    {
        IDbConnection open = connection;
        return GetScalar(ref open, table, column, where, orderBy);
    }
}

/// <summary>The port's name of the statistics connection: ConnectionStrings.d, the one MainForm opens.</summary>
internal sealed class DbSettings
{
    public static ref IDbConnection Connection => ref ConnectionStrings.d;
}

/// <summary>B name of DatabaseQuery: dhw = A's dhu (times played), dib = the favourites cleared (-|-DELETEFAV-|-).</summary>
internal sealed class FavoriteStore : DatabaseQuery
{
    public static new int dhw(int emuNumber, string romFile) => dhu(emuNumber, romFile);
    public static void dib() => ResetFavorites();
}

using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

// MainForm.LaserdiscMenu.cs says `using System.Data.SQLite;` and uses none of its types: the namespace is there for it.
namespace System.Data.SQLite
{
}

namespace System.Data.SQLite4
{
    /// <summary>
    /// The SQLite connection under the name the code uses, over Mono's own Mono.Data.Sqlite (in Mono's GAC;
    /// it uses the system libsqlite3). The served System.Data.SQLite package needs a native interop
    /// library that Mono on Linux does not load (README).
    /// </summary>
    internal sealed class SQLiteConnection : DbConnection
    {
        public readonly Mono.Data.Sqlite.SqliteConnection Inner;
        public SQLiteConnection(string connectionString)
        {
            Inner = new Mono.Data.Sqlite.SqliteConnection(ConnectionStrings.ForMono(connectionString));
        }
        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = ConnectionStrings.ForMono(value); }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Close() => Inner.Close();
        public override void Open() => Inner.Open();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => Inner.CreateCommand();
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
        public static implicit operator Mono.Data.Sqlite.SqliteConnection(SQLiteConnection connection) => connection.Inner;
    }
}

/// <summary>
/// The play-statistics database (a: DATA\data.db3), the movie database (b: DATA\moviesv3.db3), the
/// Access connection string (c) and the open statistics connection (d). Setting a or b creates the
/// file with the tables the code queries when it is missing, so FailIfMissing finds it.
/// </summary>
internal static class ConnectionStrings
{
    const string DataSchema = "CREATE TABLE IF NOT EXISTS [DATA] (EmuNumber INTEGER NOT NULL, RomFile TEXT NOT NULL, Favorite INTEGER DEFAULT 0, TimesPlayed INTEGER DEFAULT 0, MinutesPlayed REAL DEFAULT 0, LastPlayed DATETIME, Video_Position INTEGER, Video_Aspect INTEGER);"
        + "CREATE INDEX IF NOT EXISTS IX_DATA_EMU_ROM ON [DATA](EmuNumber, RomFile);";
    const string MoviesSchema = "CREATE TABLE IF NOT EXISTS MOVIES (NAME TEXT, filepath TEXT, yr TEXT, genre TEXT, Description TEXT);";
    static string dataSource, movieSource;
    public static string a { get => dataSource; set { dataSource = value; Create(value, DataSchema); } }
    public static string b { get => movieSource; set { movieSource = value; Create(value, MoviesSchema); } }
    public static string c;
    public static System.Data.IDbConnection d;

    /// <summary>The file a connection string names, with the program's backslashes as this system's separator.</summary>
    public static string FileOf(string connectionString)
    {
        Match m = Regex.Match(connectionString ?? "", @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
        return m.Success ? m.Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar) : "";
    }

    /// <summary>The connection string with the file named in this system's separators.</summary>
    public static string ForMono(string connectionString)
    {
        string s = connectionString ?? "";
        string file = FileOf(connectionString);
        s = Regex.Replace(s, @"Pooling=true;?", "", RegexOptions.IgnoreCase);
        return file == "" ? s : Regex.Replace(s, @"Data Source=[^;]*", "Data Source=" + file.Replace("$", "$$"), RegexOptions.IgnoreCase);
    }

    static void Create(string connectionString, string schema)
    {
        string file = FileOf(connectionString);
        if (file == "" || File.Exists(file) || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file))))
            return;
        using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + file))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = schema;
                command.ExecuteNonQuery();
            }
        }
    }
}

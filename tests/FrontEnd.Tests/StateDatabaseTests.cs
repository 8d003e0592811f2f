/*
 * Checks that assigning a statistics connection string creates a missing database file on the
 * spot, and that the new file holds a [DATA] table which accepts the front end's insert and
 * answers its favourites query. An existing file keeps its contents. Each test gets its own temp
 * folder with a DATA subfolder, which Dispose deletes.
 */
using System;
using System.IO;
using Xunit;

// Play statistics: MainForm sets ConnectionStrings.a to DATA\data.db3 with FailIfMissing and opens it
// through System.Data.SQLite4 (MainForm.cs:78, 1198); a missing file is created with the [DATA] table.
public class StateDatabaseTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-db-" + Guid.NewGuid().ToString("N"));

	public StateDatabaseTests() { Directory.CreateDirectory(Path.Combine(folder, "DATA")); }

	public void Dispose() { Directory.Delete(folder, true); }

	[Fact]
	public void MissingStatisticsFileIsCreatedWithTheQueriedTable()
	{
		// The assignment alone must create the file, since the next line checks for it before any
		// connection is opened.
		ConnectionStrings.a = "Data Source=" + folder + "\\DATA\\data.db3;Pooling=true;FailIfMissing=true";
		Assert.True(File.Exists(Path.Combine(folder, "DATA", "data.db3")));
		using (var connection = new System.Data.SQLite4.SQLiteConnection(ConnectionStrings.a))
		{
			connection.Open();
			var insert = connection.CreateCommand();
			insert.CommandText = "INSERT INTO [DATA] (EmuNumber, RomFile, Favorite, TimesPlayed, LastPlayed) VALUES (3, 'game.zip', '1', 2, '2024-01-02 03:04:05')";
			insert.ExecuteNonQuery();
			var query = connection.CreateCommand();
			query.CommandText = "SELECT RomFile, TimesPlayed FROM [DATA] WHERE EmuNumber>-1 AND Favorite='1' ORDER BY LastPlayed DESC Limit 500";
			using (var reader = query.ExecuteReader())
			{
				Assert.True(reader.Read());
				Assert.Equal("game.zip", reader.GetString(0));
				// TimesPlayed reads back as a 64-bit integer, so the column holds the inserted 2
				// as a number, not as text.
				Assert.Equal(2L, reader.GetInt64(1));
			}
		}
	}

	[Fact]
	public void AnExistingFileIsLeftAsItIs()
	{
		string file = Path.Combine(folder, "DATA", "moviesv3.db3");
		File.WriteAllBytes(file, new byte[0]);
		ConnectionStrings.b = "Data Source=" + folder + "\\DATA\\moviesv3.db3;Pooling=true;FailIfMissing=true";
		// The file is still zero bytes, so the assignment wrote no schema into a file that already
		// existed.
		Assert.Equal(0, new FileInfo(file).Length);
	}
}

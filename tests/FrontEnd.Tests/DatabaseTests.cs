/*
 * Each test gets its own temporary folder and opens a pooled SQLite connection into the static
 * ConnectionStrings fields, which every test shares; Dispose closes that connection before
 * deleting the folder.
 */
using System;
using System.IO;
using Xunit;

// Play statistics and favourites through the letters MainForm calls (DatabaseQuery over Database.cs), on the
// DATA\data.db3 MainForm opens as ConnectionStrings.d (MainForm.cs:78, 1198).
public class DatabaseTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-dbq-" + Guid.NewGuid().ToString("N"));

	public DatabaseTests()
	{
		Directory.CreateDirectory(Path.Combine(folder, "DATA"));
		ConnectionStrings.a = "Data Source=" + folder + "\\DATA\\data.db3;Pooling=true;FailIfMissing=true";
		ConnectionStrings.d = new System.Data.SQLite4.SQLiteConnection(ConnectionStrings.a);
		ConnectionStrings.d.Open();
	}

	public void Dispose()
	{
		ConnectionStrings.d.Dispose();
		// Clearing the shared static keeps later code from reaching the disposed connection
		// through it.
		ConnectionStrings.d = null;
		Directory.Delete(folder, true);
	}

	[Fact]
	public void APlayIsCountedAndIsTheLastPlayed()
	{
		DatabaseQuery.a(0, "pacman", true, true);
		DatabaseQuery.a(0, "pacman", true, true);
		Assert.Equal(2, DatabaseQuery.dhu(0, "pacman"));
		// A name that was never recorded is expected to read as zero, not fail.
		Assert.Equal(0, DatabaseQuery.dhu(0, "galaga"));
		// The stored timestamp must parse as a date within five minutes of now.
		Assert.True((DateTime.Now - DateTime.Parse(DatabaseQuery.dhw(0, "pacman"))).TotalMinutes < 5);
		Assert.Equal("pacman", DatabaseQuery.d().Rows[0][1].ToString());
	}

	[Fact]
	public void AFavouriteIsSetAndCleared()
	{
		DatabaseQuery.a(3, "Game's [USA].zip", true);
		Assert.True(DatabaseQuery.a(3, "Game's [USA].zip"));
		// The name holds an apostrophe and brackets to exercise quoting, and the same name in
		// another case is expected to find no favourite.
		Assert.False(DatabaseQuery.a(3, "game's [usa].zip"));
		DatabaseQuery.a(3, "Game's [USA].zip", false);
		Assert.False(DatabaseQuery.a(3, "Game's [USA].zip"));
	}
}

using System.IO;
using System.Threading;
using Xunit;

// 007 (LcdLedPlugin) in the front end: it reads its favourites from the front end's DATA\data.db3 as it
// starts (its OleDb read of DATA\data.mdb had ended GameEx.exe about a second after the start).
public class LcdLedTests
{
	[Fact]
	public void TheLcdLedPlugInReadsTheSavedFavouriteAndTheFrontEndStaysUp()
	{
		using (var run = new ProgramRun())
		{
			Directory.CreateDirectory(run.PathOf("ROMS"));
			File.WriteAllText(run.PathOf("ROMS/Zelda.nes"), "");
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[Emulator_1]\nTitleText=Nintendo\nEnabled=True\nRomPath=" + run.PathOf("ROMS") + "\nRomFilter=*.nes\n[PlugIn_1]\nEnabled=True\nname=LcdLedPlugin.dll\n");
			using (var connection = new System.Data.SQLite4.SQLiteConnection("Data Source=" + run.PathOf("DATA/data.db3")))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "DROP TABLE IF EXISTS [DATA]; CREATE TABLE [DATA] (EmuNumber INTEGER NOT NULL, RomFile TEXT NOT NULL, Favorite INTEGER DEFAULT 0, TimesPlayed INTEGER DEFAULT 0, MinutesPlayed REAL DEFAULT 0, LastPlayed DATETIME, Video_Position INTEGER, Video_Aspect INTEGER);"
						+ "INSERT INTO [DATA] (EmuNumber, RomFile, Favorite, LastPlayed) VALUES (?, ?, ?, ?)";
					foreach (object value in new object[] { 1, "Zelda.nes", 1, "2026-12-01 10:00:00" })
					{
						var parameter = command.CreateParameter();
						parameter.Value = value;
						command.Parameters.Add(parameter);
					}
					command.ExecuteNonQuery();
				}
			}
			run.Start();
			Thread.Sleep(5000);
			Assert.False(run.Exited, run.Log);
			Assert.Contains("PlugIn: \"LCD/LED Plugin\" Initialized OK", run.Log);
			// The favourite's row is read field by field; a failed read (no database, no table, a missing column) is
			// logged as Favorites.GetFavorites.
			string log = File.ReadAllText(run.PathOf("PlugIns/LcdLedPlugin.log"));
			Assert.Contains("Plugin started", log);
			Assert.DoesNotContain("GetFavorites", log);
		}
	}
}

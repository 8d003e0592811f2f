/*
 * Builds a temp DATA folder with an online list that puts pacman in slot 42 and a high-score
 * section for pacman. It opens the statistics database through the shared ConnectionStrings.d,
 * records pacman, then removes pacman and galaga and expects a single queued item. Dispose
 * restores AppState.car and closes and clears the shared connection.
 */
using System;
using System.IO;
using Xunit;

// The online queue (EmulatorRegistry.a): removing a game queues it when DATA\GameExOnlineList.txt lists it,
// with its play count and MAME's top scores from DATA\MAMEHiScores.ini cut to "name|score"; an unlisted game queues nothing.
public class StateOnlineQueueTests : IDisposable
{
	private readonly string dir = Path.Combine(Path.GetTempPath(), "gameex-online-" + Guid.NewGuid().ToString("N"));
	private readonly string savedPath = AppState.car;

	public void Dispose()
	{
		AppState.car = savedPath;
		ConnectionStrings.d.Dispose();
		ConnectionStrings.d = null;
		Directory.Delete(dir, true);
	}

	[Fact]
	public void ListedGameIsQueuedWithItsScores()
	{
		Directory.CreateDirectory(Path.Combine(dir, "DATA"));
		File.WriteAllText(Path.Combine(dir, "DATA", "GameExOnlineList.txt"),
			"42|[S]|x|[S]|x|[S]|0|[S]|x|[S]|pacman|[S]|x|[S]|x|[S]|x|[S]|x|[S]|x|[S]|Pac-Man\r\n");
		// The row 1|ABC|12,345 is cut to name and score with the comma dropped, giving ABC|12345.
		// hi_2 has no bars, and Second stays empty.
		File.WriteAllText(Path.Combine(dir, "DATA", "MAMEHiScores.ini"),
			"[pacman]\r\nfields=Rank|Name|Score\r\nhi_1=1|ABC|12,345\r\nhi_2=nobar\r\n");
		AppState.car = dir;
		ConnectionStrings.a = "Data Source=" + dir + "\\DATA\\data.db3;Pooling=true;FailIfMissing=true";
		ConnectionStrings.d = new System.Data.SQLite4.SQLiteConnection(ConnectionStrings.a);
		ConnectionStrings.d.Open();
		// The play count queued with the item comes from this database, and the test expects 1
		// after this call.
		DatabaseQuery.a(0, "pacman", true, true);
		EmulatorRegistry.OnlineQueue.Clear();
		EmulatorRegistry.a("Removing Game", "pacman", "Pac-Man", 0, false);
		EmulatorRegistry.a("Removing Game", "galaga", "Galaga", 0, false);
		var item = Assert.IsType<EmulatorRegistry.OnlineItem>(Assert.Single(EmulatorRegistry.OnlineQueue));
		Assert.Equal(42, item.Slot);
		Assert.Equal(1, item.StartTicks);
		Assert.Equal("ABC|12345", item.Top);
		Assert.Equal("", item.Second);
	}
}

using System.IO;
using Xunit;

// The plug-ins in the running front end: what they queue is carried out by it (ProcessPluginCommands).
public class PlugInsTests
{
	[Fact]
	public void RandomArcadeSoundsClipIsPlayedByTheFrontEnd()
	{
		using (var run = new ProgramRun())
		{
			// 005 queues its clip by the full path it found it at (PlayAudioFile); the BASS stand-in records what it plays.
			run.Write("PlugIns/RandomArcadeSound/coin.ogg", "OggS");
			run.Write("CONFIG\\GameEx.ini", "[General]\nSkipIntro=True\n[PlugIn_1]\nEnabled=True\nname=RandomArcadeSound.dll\n");
			run.Variables["BASS_RECORD"] = run.PathOf("bass.txt");
			run.Start();
			run.WaitFor(() => File.Exists(run.PathOf("bass.txt")) && File.ReadAllText(run.PathOf("bass.txt")).Contains("play " + run.PathOf("PlugIns/RandomArcadeSound/coin.ogg")), 60, "the clip was not played");
		}
	}
}

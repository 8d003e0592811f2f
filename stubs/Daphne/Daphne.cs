// Stand-in for Daphne, the laserdisc game emulator (a host program the front end starts): a game run appends its
// command line (game, then Daphne's options) to daphne.log beside it and exits.
using System;
using System.IO;

public static class Daphne
{
	public static int Main(string[] args)
	{
		string folder = Path.GetDirectoryName(typeof(Daphne).Assembly.Location.Replace('\\', '/'));
		File.AppendAllText(Path.Combine(folder, "daphne.log"), string.Join(" ", args) + Environment.NewLine);
		return 0;
	}
}

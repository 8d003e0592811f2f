// Stand-in for Hi2Txt (a host program that reads a MAME hi score file): "-r <game>.hi" prints the score table as
// Hi2Txt does, a "RANK|SCORE|NAME" header and one "rank|score|name" row a score, each line ended with CR LF. The score
// file a run provides holds one "score|name" line a score (MAME's own files are binary; reading them is not stood in).
using System;
using System.IO;
using System.Linq;

public static class Hi2Txt
{
	public static int Main(string[] args)
	{
		int at = Array.IndexOf(args, "-r");
		string file = at >= 0 && at + 1 < args.Length ? args[at + 1].Trim('"').Replace('\\', '/') : "";
		if (!File.Exists(file))
			return 1;
		string[] scores = File.ReadAllLines(file).Where(line => line.Contains("|")).ToArray();
		Console.Out.Write("RANK|SCORE|NAME\r\n");
		for (int rank = 1; rank <= scores.Length; rank++)
			Console.Out.Write(rank + "|" + scores[rank - 1].Trim() + "\r\n");
		return 0;
	}
}

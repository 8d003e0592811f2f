// Stand-in for the Steam client (a host program the front end starts, "steam.exe -applaunch <appid>" in Steam's
// folder): each call appends its command line to steam.log beside it and exits.
using System;
using System.IO;

public static class Steam
{
	public static int Main(string[] args)
	{
		string folder = Path.GetDirectoryName(typeof(Steam).Assembly.Location.Replace('\\', '/'));
		File.AppendAllText(Path.Combine(folder, "steam.log"), string.Join(" ", args) + Environment.NewLine);
		return 0;
	}
}

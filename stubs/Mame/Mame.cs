// Stand-in for MAME, the arcade emulator (a host program the front end starts). It does what the front end asks of it:
// -help prints its version; -listxml lists one machine per ROM zip of its rompath (-rompath, else the rompath line of
// mame.ini beside it, else its roms folder), its description, year, manufacturer, players, control, clone and status read from the zip's
// machine.ini (key=value lines; the zip's name stands for a missing description); a game run (mame <name> ...) appends
// its command line to mame.log beside it and exits (after the playseconds of mame.ini, if it has the line).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

public static class Mame
{
	public static int Main(string[] args)
	{
		string folder = Path.GetDirectoryName(typeof(Mame).Assembly.Location.Replace('\\', '/'));
		if (args.Contains("-help"))
		{
			Console.WriteLine("MAME v0.250 (stand-in)\nUsage:  mame [machine] [media] [software] [options]");
			return 0;
		}
		if (args.Contains("-listxml"))
		{
			Console.WriteLine("<?xml version=\"1.0\"?>\n<mame build=\"0.250 (stand-in)\">");
			foreach (string zip in RomPaths(folder, args).Where(Directory.Exists).SelectMany(p => Directory.GetFiles(p, "*.zip")).OrderBy(p => p))
				WriteMachine(zip);
			Console.WriteLine("</mame>");
			return 0;
		}
		File.AppendAllText(Path.Combine(folder, "mame.log"), string.Join(" ", args) + Environment.NewLine);
		string ini = Path.Combine(folder, "mame.ini"), seconds = File.Exists(ini) ? File.ReadAllLines(ini).Where(l => l.StartsWith("playseconds")).Select(l => l.Substring(11).Trim()).FirstOrDefault() : null;
		System.Threading.Thread.Sleep(1000 * int.Parse(seconds ?? "0"));
		return 0;
	}

	private static IEnumerable<string> RomPaths(string folder, string[] args)
	{
		int at = Array.IndexOf(args, "-rompath");
		string paths = at >= 0 && at + 1 < args.Length ? args[at + 1] : Path.Combine(folder, "roms");
		string ini = Path.Combine(folder, "mame.ini");
		if (at < 0 && File.Exists(ini))
			paths = File.ReadAllLines(ini).Where(l => l.StartsWith("rompath")).Select(l => l.Substring(7).Trim().Trim('"')).FirstOrDefault() ?? paths;
		return paths.Split(';').Where(p => p != "").Select(p => p.Replace('\\', Path.DirectorySeparatorChar));
	}

	private static void WriteMachine(string zip)
	{
		string name = Path.GetFileNameWithoutExtension(zip);
		var info = new Dictionary<string, string>();
		using (ZipArchive archive = ZipFile.OpenRead(zip))
		{
			ZipArchiveEntry entry = archive.GetEntry("machine.ini");
			if (entry != null)
				using (var reader = new StreamReader(entry.Open()))
					foreach (string line in reader.ReadToEnd().Split('\n').Where(l => l.Contains("=")))
						info[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
		}
		string Get(string key, string otherwise) => info.TryGetValue(key, out string value) ? value : otherwise;
		string clone = Get("cloneof", "") == "" ? "" : " cloneof=\"" + info["cloneof"] + "\" romof=\"" + info["cloneof"] + "\"";
		Console.WriteLine("\t<machine name=\"" + name + "\" sourcefile=\"" + Get("source", name + ".cpp") + "\"" + clone + ">");
		Console.WriteLine("\t\t<description>" + Get("description", name) + "</description>");
		Console.WriteLine("\t\t<year>" + Get("year", "") + "</year>");
		Console.WriteLine("\t\t<manufacturer>" + Get("manufacturer", "") + "</manufacturer>");
		Console.WriteLine("\t\t<rom name=\"" + name + ".bin\" size=\"16384\"/>");
		Console.WriteLine("\t\t<display tag=\"screen\" type=\"raster\" rotate=\"" + Get("rotate", "0") + "\" width=\"288\" height=\"224\" refresh=\"60\"/>");
		Console.WriteLine("\t\t<input players=\"" + Get("players", "1") + "\" coins=\"2\">");
		Console.WriteLine("\t\t\t<control type=\"" + Get("control", "joy") + "\" ways=\"" + Get("ways", "8") + "\"/>");
		Console.WriteLine("\t\t</input>");
		Console.WriteLine("\t\t<driver status=\"" + Get("status", "good") + "\" emulation=\"" + Get("status", "good") + "\" color=\"good\" sound=\"good\" graphic=\"good\"/>");
		Console.WriteLine("\t</machine>");
	}
}

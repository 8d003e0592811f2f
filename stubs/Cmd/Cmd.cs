using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Stand-in for Windows' cmd.exe, which can't be had off Windows. The front end runs its launch batch files as
// "cmd.exe /c "<program>\DATA\runitgame.bat"" (or "cmd.exe /c <command>"); this runs each line of the batch file as
// cmd would: "@echo" prints its text; an empty line, "chcp", "rem", "pause" and a drive letter ("C:", or the first two letters of a
// Unix path, which the front end writes as the drive) do nothing here, "CD <folder>" changes the
// folder, any other line is a command line handed to /bin/sh with its Windows separators turned to '/', and cmd waits
// for it. The exit code is the last command's. A folder or program is found whatever the case of its names, as on Windows.
internal static class Cmd
{
	private static int Main(string[] args)
	{
		string command = string.Join(" ", args.SkipWhile(arg => !arg.Equals("/c", StringComparison.OrdinalIgnoreCase) && !arg.Equals("/k", StringComparison.OrdinalIgnoreCase)).Skip(1));
		string batch = command.Trim().Trim('"').Replace('\\', '/');
		if (batch.EndsWith(".bat", StringComparison.OrdinalIgnoreCase) && File.Exists(batch))
		{
			int code = 0;
			foreach (string line in File.ReadAllLines(batch)) code = Run(line) ?? code;
			return code;
		}
		return Run(command) ?? 0;
	}

	private static int? Run(string line)
	{
		line = line.Trim();
		string word = line.Split(' ')[0].ToLowerInvariant();
		if (line == "" || word == "chcp" || word == "rem" || word == "pause" || (line.Length == 2 && (line[1] == ':' || line[0] == '/'))) return null;
		if (word.StartsWith("@echo"))
		{
			Console.WriteLine(line.Substring(line.IndexOf("echo", StringComparison.OrdinalIgnoreCase) + 4).TrimStart('.', ' '));
			return null;
		}
		line = line.Replace('\\', '/');
		if (word == "cd" || word == "cd/d")
		{
			string folder = line.Substring(word.Length).Trim().Replace("/d ", "").Trim('"');
			folder = Found(folder);
			if (Directory.Exists(folder)) Directory.SetCurrentDirectory(folder);
			return null;
		}
		// The program is looked for in the current folder first, its name in any case, as cmd does; a .exe (a .NET
		// program here) runs inside this process, so that the front end, which waits while a process of cmd's name runs
		// on, waits for it as for cmd.
		bool quoted = line.StartsWith("\"") && line.IndexOf('"', 1) > 0;
		string program = quoted ? line.Substring(1, line.IndexOf('"', 1) - 1) : line.Split(' ')[0];
		string arguments = line.Substring(quoted ? program.Length + 2 : program.Length);
		if (!program.Contains("/"))
			program = Directory.GetFiles(".").Select(Path.GetFileName).FirstOrDefault(name => name.Equals(program, StringComparison.OrdinalIgnoreCase)) is string local ? "./" + local : program;
		else
			program = Found(program);
		if (program.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) && File.Exists(program))
		{
			string path = Path.GetFullPath(program);
			var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(path), ConfigurationFile = path + ".config" };
			string[] words = arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(word => word.Trim('"')).ToArray();
			return AppDomain.CreateDomain(Path.GetFileName(path), null, setup).ExecuteAssembly(path, words);
		}
		if (program.Contains("/"))
			line = "\"" + program + "\"" + arguments;
		var info = new ProcessStartInfo("/bin/sh", "-c '" + line.Replace("'", "'\\''") + "'") { UseShellExecute = false };
		using (Process process = Process.Start(info))
		{
			process.WaitForExit();
			return process.ExitCode;
		}
	}

	// The path with each name that is not there as written replaced by its folder's entry of that name in another case.
	private static string Found(string path)
	{
		string found = path.StartsWith("/") ? "/" : ".";
		foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string next = Path.Combine(found, name);
			if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(found))
				next = Directory.GetFileSystemEntries(found).FirstOrDefault(entry => Path.GetFileName(entry).Equals(name, StringComparison.OrdinalIgnoreCase)) ?? next;
			found = next;
		}
		return found;
	}
}

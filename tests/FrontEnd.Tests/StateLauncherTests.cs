using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Plug-ins: the host loads a PlugIns DLL as MainForm.LoadPlugins does and hands it the game being run in the
// Game_Info layout of its PluginVersion; here 009 (PluginVersion 1.30) maps the sticks by the parent rom, else by the
// game's control type.
public class StateLauncherTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "gameex-plugins-" + Guid.NewGuid().ToString("N"));
	private readonly string oldDirectory = Environment.CurrentDirectory;

	public void Dispose()
	{
		foreach (object plugin in Launcher.Plugins)
			plugin.GetType().GetMethod("Dispose", Type.EmptyTypes)?.Invoke(plugin, null);
		Launcher.Plugins = new object[0];
		Launcher.PluginVersions = new double[0];
		Environment.CurrentDirectory = oldDirectory;
		try { Directory.Delete(folder, true); } catch (IOException) { }
	}

	[Fact]
	public void APluginGetsTheGameBeingRunInItsLayout()
	{
		string built = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(built, "FrontEnd.slnx"))) built = Path.GetDirectoryName(built);
		string plugIns = Path.Combine(folder, "PlugIns");
		Directory.CreateDirectory(plugIns);
		Directory.CreateDirectory(Path.Combine(folder, "CONFIG"));
		File.WriteAllText(Path.Combine(folder, "CONFIG", "GameEx.ini"), "");
		foreach (string dll in Directory.GetFiles(Path.Combine(built, "program", "PlugIns"), "*.dll"))
			File.Copy(dll, Path.Combine(plugIns, Path.GetFileName(dll)));
		File.WriteAllText(Path.Combine(plugIns, "PlugInUltraStik.ini"), "[gameex]\nstart=joy8way\n\n[mame]\nbosco=rotated\n\n[mamemaps]\njoy4way=fourway\n");
		Environment.SetEnvironmentVariable("ULTRASTIK_DEVICES", "1");
		Environment.CurrentDirectory = folder;

		object plugin = null;
		Assert.False(Launcher.LoadPlugin(Path.Combine(plugIns, "UltraStik.dll"), ref plugin));
		Assert.True(Launcher.LoadPlugin(Path.Combine(plugIns, "PlugInUltraStik.dll"), ref plugin));
		Launcher.Plugins = new[] { plugin };
		Assert.True(Launcher.Initialize(plugin, "19.98"));
		Launcher.PluginVersions = new[] { double.Parse((string)Launcher.GetProperty(plugin, "PluginVersion"), System.Globalization.CultureInfo.InvariantCulture) };
		Assert.True(Launcher.dil("MAME"));

		var info = new Launcher.LaunchInfo { Emulator = "MAME", Title = "Bosconian (older)", RomName = "boscoo" };
		info.Group.ParentName = "bosco";
		Assert.True(Launcher.a(info, ""));
		// A 1.30 plug-in has no say in the command line.
		Assert.Equal("mame.exe boscoo", Launcher.a("mame.exe boscoo", false));
		var sticks = (Dictionary<int, string>)AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "UltraStik")
			.GetType("UltraStik").GetField("LoadedMaps").GetValue(null);
		Assert.Equal("rotated", sticks[0]);
		// A game with no map of its own is mapped by its control type, which the block hands on.
		var other = new Launcher.LaunchInfo { Emulator = "MAME", Title = "Pac-Man", RomName = "pacman" };
		other.Group.Control = "joy4way;joy4way";
		Assert.True(Launcher.a(other, ""));
		Assert.Equal("fourway", sticks[0]);
	}
}

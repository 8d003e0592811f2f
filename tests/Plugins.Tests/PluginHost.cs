using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The front end's side of the plug-in contract: loads a plug-in DLL from a copy of the program's
/// PlugIns folder, hands it info blocks in the layout its PluginVersion asks for, and drains its
/// command queue. The working directory is the program folder copy, as for the front end.
/// </summary>
public sealed class PluginHost : IDisposable
{
    // One program folder copy a run: an assembly, once loaded, stays loaded from where it was found.
    public static readonly string ProgramDir = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
    public string PlugInsDir => Path.Combine(ProgramDir, "PlugIns");
    public object Plugin;
    /// <summary>
    /// Captured at construction so Dispose can put it back after the constructor changes it.
    /// </summary>
    private readonly string oldDirectory = Environment.CurrentDirectory;
    /// <summary>
    /// Every pointer handed to the plug-in, kept valid for the whole test and freed only in
    /// Dispose.
    /// </summary>
    private readonly List<IntPtr> blocks = new List<IntPtr>();

    public PluginHost(string ini = "")
    {
        string built = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(built, "FrontEnd.slnx"))) built = Path.GetDirectoryName(built);
        // Only the first host of a run copies the DLLs, so files a test adds to or deletes from
        // PlugIns carry over to later tests.
        if (!Directory.Exists(PlugInsDir))
        {
            Directory.CreateDirectory(PlugInsDir);
            foreach (string dll in Directory.GetFiles(Path.Combine(built, "program", "PlugIns"), "*.dll"))
                File.Copy(dll, Path.Combine(PlugInsDir, Path.GetFileName(dll)));
        }
        Directory.CreateDirectory(Path.Combine(ProgramDir, "CONFIG"));
        // Rewritten for each host; the default empty string leaves an empty INI.
        File.WriteAllText(Path.Combine(ProgramDir, "CONFIG", "GameEx.ini"), ini);
        // Relative paths the plug-in opens now resolve inside the program folder copy.
        Environment.CurrentDirectory = ProgramDir;
    }

    public object Load(string dll)
    {
        // CreateInstance gives null when the DLL has no GameEx.Plugin type, and every later call
        // would then fail.
        Plugin = Assembly.LoadFrom(Path.Combine(PlugInsDir, dll)).CreateInstance("GameEx.Plugin");
        return Plugin;
    }

    public object Call(string method, params object[] args)
    {
        // The overload is picked from the runtime types of the arguments. A boxed int therefore
        // selects an int parameter and an IntPtr selects an IntPtr one, and a null argument can't
        // be passed because GetType would throw.
        return Plugin.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray()).Invoke(Plugin, args);
    }

    public bool Initialize() => (bool)Call("Initialize", Block(new GameExInfo { GameExVersion = "19.98" }));

    /// <summary>A Game_Info block in the layout of the plug-in's PluginVersion (1.30 or 1.40).</summary>
    public IntPtr Game(string emulator, string game, string romName, string description = "", string control = "", string parent = "", string cmdLine = "")
    {
        // Invariant culture makes "1.30" parse as 1.3 on any machine; 1.3 < 1.4 selects the 1.30
        // layout, while "1.40" gives 1.4 and the 1.40 layout.
        double version = double.Parse((string)Plugin.GetType().GetProperty("PluginVersion").GetValue(Plugin), CultureInfo.InvariantCulture);
        var data = new Database { Category = "", Year = "1980", Developer = "", Description = description };
        if (version < 1.4)
            return Block(new Game_Info130 { EmulatorName = emulator, GameName = game, ROMPath = "roms", ROMName = romName, GameData = data,
                MameInfo = new Mame_Info130 { Players = "2", Control = control, ParentRom = parent } });
        // Cocktail is left false and EmulatorNumber 0; the 1.40 block adds the rom filter, art
        // paths and command line.
        return Block(new Game_Info140 { EmulatorNumber = 0, EmulatorName = emulator, GameName = game, ROMPath = "roms", ROMName = romName, GameData = data,
            MameInfo = new Mame_Info140 { Players = "2", Control = control, CloneOf = parent, Orientation = "", VideoWidth = 224, VideoHeight = 288 },
            RomFilter = "", SnapPath = "", TitlePath = "", CmdLine = cmdLine });
    }

    public List<string> Commands()
    {
        var commands = new List<string>();
        string command;
        // Stops at the first empty string, so all queued commands are taken in order and none are
        // left for the next call.
        while ((command = (string)Plugin.GetType().GetProperty("App_GetEvent").GetValue(Plugin)) != "")
            commands.Add(command);
        return commands;
    }

    /// <summary>A public static field of a type that the plug-in's stand-ins hold.</summary>
    public static T StandIn<T>(string assembly, string type, string field)
    {
        return (T)AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == assembly).GetType(type).GetField(field).GetValue(null);
    }

    private IntPtr Block(object value)
    {
        // Sized from the marshalled layout, not the managed one; false is right because the memory
        // is new and holds nothing to free.
        IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(value));
        Marshal.StructureToPtr(value, block, false);
        blocks.Add(block);
        return block;
    }

    public void Dispose()
    {
        // Runs even when a test fails inside its using block.
        Environment.CurrentDirectory = oldDirectory;
        foreach (IntPtr block in blocks) Marshal.FreeHGlobal(block);
    }

    /// <summary>
    /// Sequential, ANSI layouts: each string field marshals as a pointer to an ANSI string, and
    /// nested structs are laid out inline.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct GameExInfo { public string GameExVersion; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct Database { public string Category, Year, Developer, Description; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct Mame_Info130 { public string Players, Control, ParentRom; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct Game_Info130 { public string EmulatorName, GameName, ROMPath, ROMName; public Database GameData; public Mame_Info130 MameInfo; }

    /// <summary>
    /// Cocktail marshals as a 4-byte BOOL, the default for bool fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct Mame_Info140 { public string Players, Control, CloneOf, Orientation; public int VideoWidth, VideoHeight; public bool Cocktail; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct Game_Info140
    {
        /// <summary>
        /// Only the 1.40 layout starts with this number; the 1.30 one starts with EmulatorName, so
        /// the two blocks are not interchangeable.
        /// </summary>
        public int EmulatorNumber;
        public string EmulatorName, GameName, ROMPath, ROMName;
        public Database GameData;
        public Mame_Info140 MameInfo;
        public string RomFilter, SnapPath, TitlePath, CmdLine;
    }
}

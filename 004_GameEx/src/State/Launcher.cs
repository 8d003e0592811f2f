using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// The plug-in host: loads PlugIns\*.dll's GameEx.Plugin (MainForm.LoadPlugins), hands each plug-in the
/// front-end's version and the game being run, selected or left, in the Game_Info layout its PluginVersion
/// names (1.30 or 1.40), and collects the commands the plug-ins queue (App_GetEvent) for
/// ProcessPluginCommands. Plug-ins are reached by reflection only, as each carries its own copy of the types.
/// </summary>
internal sealed partial class Launcher
{
    public static object[] Plugins = new object[0];
    public static double[] PluginVersions = new double[0];
    /// <summary>The emulator number of the launch (0 MAME, 1000 Daphne, else EmulatorRegistry.bl).</summary>
    public static int cbs;
    /// <summary>A flag MainForm.RunLoop.cs sets (build B names cbs cbt).</summary>
    public static bool cbt;
    public static int cbr;
    /// <summary>The game of the last Event_GameRun, which Event_CommandLine hands on.</summary>
    static LaunchInfo running;
    static readonly Queue<string> commands = new Queue<string>();

    /// <summary>What the host tells the plug-ins of a game: A's letters (b emulator, c game, d rom path, e rom
    /// name, f and g the details) or the readable names; the block takes the readable one when it is set.</summary>
    public struct LaunchInfo
    {
        public string b;
        public string c;
        public string d;
        public string e;
        public DetailsPart f;
        public GroupPart g;
        public string Emulator;
        public string Title;
        public string RomPath;
        public string RomName;
        public DetailsPart Details;
        public GroupPart Group;
    }

    public struct DetailsPart
    {
        public string a;
        public string b;
        public string c;
        public string d;
        public string e;
        public object FileName;
        public object Notes;
        public object Genre;
        public object Manufacturer;
        public object Year;
    }

    public struct GroupPart
    {
        public string a;
        public string b;
        /// <summary>The parent (clone-of) rom.</summary>
        public string c;
        public string ParentName;
        /// <summary>The game's players and control types (a MAME game's Players and Controls), as Players and Control.</summary>
        public string Players;
        public string Control;
        public object Category;
        public object Rating;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct GameExInfo
    {
        [MarshalAs(UnmanagedType.LPStr)] public string GameExVersion;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct Database
    {
        [MarshalAs(UnmanagedType.LPStr)] public string Category;
        [MarshalAs(UnmanagedType.LPStr)] public string Year;
        [MarshalAs(UnmanagedType.LPStr)] public string Developer;
        [MarshalAs(UnmanagedType.LPStr)] public string Description;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct GameInfo130
    {
        [MarshalAs(UnmanagedType.LPStr)] public string EmulatorName;
        [MarshalAs(UnmanagedType.LPStr)] public string GameName;
        [MarshalAs(UnmanagedType.LPStr)] public string ROMPath;
        [MarshalAs(UnmanagedType.LPStr)] public string ROMName;
        public Database GameData;
        [MarshalAs(UnmanagedType.LPStr)] public string Players;
        [MarshalAs(UnmanagedType.LPStr)] public string Control;
        [MarshalAs(UnmanagedType.LPStr)] public string ParentRom;
    }

    [StructLayout(LayoutKind.Sequential)]
    struct GameInfo140
    {
        public int EmulatorNumber;
        [MarshalAs(UnmanagedType.LPStr)] public string EmulatorName;
        [MarshalAs(UnmanagedType.LPStr)] public string GameName;
        [MarshalAs(UnmanagedType.LPStr)] public string ROMPath;
        [MarshalAs(UnmanagedType.LPStr)] public string ROMName;
        public Database GameData;
        [MarshalAs(UnmanagedType.LPStr)] public string Players;
        [MarshalAs(UnmanagedType.LPStr)] public string Control;
        [MarshalAs(UnmanagedType.LPStr)] public string CloneOf;
        [MarshalAs(UnmanagedType.LPStr)] public string Orientation;
        public int VideoWidth;
        public int VideoHeight;
        public bool Cocktail;
        [MarshalAs(UnmanagedType.LPStr)] public string RomFilter;
        [MarshalAs(UnmanagedType.LPStr)] public string SnapPath;
        [MarshalAs(UnmanagedType.LPStr)] public string TitlePath;
        [MarshalAs(UnmanagedType.LPStr)] public string CmdLine;
    }

    /// <summary>The DLL's GameEx.Plugin; false for a DLL without one.</summary>
    public static bool LoadPlugin(string file, ref object plugin)
    {
        try
        {
            plugin = Assembly.LoadFrom(file).CreateInstance("GameEx.Plugin");
            return plugin != null;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static object GetProperty(object plugin, string name)
    {
        return plugin.GetType().GetProperty(name).GetValue(plugin, null);
    }

    public static bool Initialize(object plugin, string version)
    {
        IntPtr block = Block(new GameExInfo { GameExVersion = version });
        try
        {
            return (bool)Call(plugin, "Initialize", block);
        }
        finally
        {
            Free(block, typeof(GameExInfo));
        }
    }

    /// <summary>Event_EmulatorLoad on every plug-in: false when one of them refuses the emulator.</summary>
    public static bool dil(string emulator)
    {
        bool result = true;
        foreach (object plugin in Plugins)
            result &= (bool)Call(plugin, "Event_EmulatorLoad", emulator ?? "");
        return result;
    }

    public static bool dii(string emulator) => dil(emulator);

    /// <summary>Event_GameShowInfo: the game now shown.</summary>
    public static void a(LaunchInfo info)
    {
        ForEachGame(info, (plugin, block) => Call(plugin, "Event_GameShowInfo", block));
    }

    /// <summary>Event_GameShowInfo for a game given by emulator, game, rom path, rom name and parent rom.</summary>
    public static void a(string emulator, string game, string romPath, string romName, string parent)
    {
        LaunchInfo info = new LaunchInfo { b = emulator, c = game, d = romPath, e = romName };
        info.g.c = parent;
        a(info);
    }

    /// <summary>Event_GameSelect (the game chosen), then Event_GameRun before a launch: false when one of the plug-ins
    /// vetoes it.</summary>
    public static bool a(LaunchInfo info, string command)
    {
        running = info;
        ForEachGame(info, (plugin, block) => Call(plugin, "Event_GameSelect", block));
        bool result = true;
        ForEachGame(info, (plugin, block) => result &= (bool)Call(plugin, "Event_GameRun", block));
        return result;
    }

    /// <summary>Event_GameExit after a game.</summary>
    public static void a(LaunchInfo info, string command, bool alternateEmulator)
    {
        ForEachGame(info, (plugin, block) => Call(plugin, "Event_GameExit", block));
    }

    /// <summary>Event_CommandLine: each 1.40 plug-in that has it is handed the game of the last Event_GameRun with
    /// the command line in CmdLine, and answers the command line to run ("" keeps it).</summary>
    public static string a(string command, bool alternateEmulator)
    {
        for (int index = 0; index < Plugins.Length; index++)
        {
            if ((index < PluginVersions.Length ? PluginVersions[index] : 1.3) < 1.4 || Plugins[index].GetType().GetMethod("Event_CommandLine") == null)
                continue;
            var game = (GameInfo140)GameBlock(running, typeof(GameInfo140));
            game.CmdLine = command;
            IntPtr block = Block(game);
            try
            {
                string answer = (string)Call(Plugins[index], "Event_CommandLine", block);
                if (!string.IsNullOrEmpty(answer))
                    command = answer;
            }
            finally
            {
                Free(block, typeof(GameInfo140));
            }
        }
        return command;
    }

    public static string ResolvePath(string command, bool alternateEmulator) => a(command, alternateEmulator);

    /// <summary>A "plugin" media path (MainForm.UploadMedia.cs): handed to the plug-ins as a command line, whose answer is the
    /// path to fetch.</summary>
    public static string dih(string path) => a(path, false);

    /// <summary>Event_MenuChange on every plug-in with the view now shown (AppState.te): at the start's first list
    /// (MainForm.RunLoop.cs) and after each list is built (build B's d, MainForm.RefreshListView.cs).</summary>
    public static void c()
    {
        foreach (object plugin in Plugins)
            Call(plugin, "Event_MenuChange", AppState.te);
    }

    public static void d() => c();

    /// <summary>Event_Timer on each plug-in, with the game last handed on: each pass of the main loop and of
    /// the wait for a game.</summary>
    public static void Timer()
    {
        ForEachGame(running, (plugin, block) => Call(plugin, "Event_Timer", block));
    }

    /// <summary>Input_Keyboard on each plug-in with each key pressed in the window (a Windows key code; no DirectInput).</summary>
    public static void Key(int code)
    {
        foreach (object plugin in Plugins)
            plugin.GetType().GetMethod("Input_Keyboard", new[] { typeof(int), typeof(bool) })?.Invoke(plugin, new object[] { code, false });
    }

    /// <summary>Event_App_Exit, then Dispose, on each plug-in that has them, as the program closes.</summary>
    public static void Exit()
    {
        foreach (object plugin in Plugins)
            foreach (string method in new[] { "Event_App_Exit", "Dispose" })
                plugin.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(plugin, null);
        Plugins = new object[0];
    }

    public static void NotifyGameExit(LaunchInfo info, string command, bool alternateEmulator) => a(info, command, alternateEmulator);

    /// <summary>Takes what the plug-ins have queued (each read of App_GetEvent takes one, "" when empty).</summary>
    public static bool HasCommands()
    {
        foreach (object plugin in Plugins)
        {
            string command;
            while (!string.IsNullOrEmpty(command = (string)GetProperty(plugin, "App_GetEvent")))
                commands.Enqueue(command);
        }
        return commands.Count > 0;
    }

    public static string NextCommand() => commands.Count > 0 ? commands.Dequeue() : "";

    public static void ClearCommands() => commands.Clear();

    static void ForEachGame(LaunchInfo info, Action<object, IntPtr> send)
    {
        for (int index = 0; index < Plugins.Length; index++)
        {
            double version = index < PluginVersions.Length ? PluginVersions[index] : 1.3;
            Type layout = version < 1.4 ? typeof(GameInfo130) : typeof(GameInfo140);
            IntPtr block = Block(GameBlock(info, layout));
            try
            {
                send(Plugins[index], block);
            }
            finally
            {
                Free(block, layout);
            }
        }
    }

    static object GameBlock(LaunchInfo info, Type layout)
    {
        var data = new Database
        {
            Category = Text(info.Group.Category, info.f.e),
            Year = Text(info.Details.Year, ""),
            Developer = Text(info.Details.Manufacturer, ""),
            Description = Text(info.Details.Notes, info.f.a),
        };
        string parent = Text(info.Group.ParentName, info.g.c);
        if (layout == typeof(GameInfo130))
            return new GameInfo130 { EmulatorName = Text(info.Emulator, info.b), GameName = Text(info.Title, info.c), ROMPath = Text(info.RomPath, info.d),
                ROMName = Text(info.RomName, info.e), GameData = data, Players = Text(info.Group.Players, info.g.a), Control = Text(info.Group.Control, info.g.b), ParentRom = parent };
        return new GameInfo140 { EmulatorNumber = cbs, EmulatorName = Text(info.Emulator, info.b), GameName = Text(info.Title, info.c), ROMPath = Text(info.RomPath, info.d),
            ROMName = Text(info.RomName, info.e), GameData = data, Players = Text(info.Group.Players, info.g.a), Control = Text(info.Group.Control, info.g.b), CloneOf = parent, Orientation = "",
            RomFilter = "", SnapPath = "", TitlePath = "", CmdLine = "" };
    }

    static string Text(object readable, string letters)
    {
        string text = readable == null ? "" : Convert.ToString(readable, CultureInfo.InvariantCulture);
        return text != "" ? text : letters ?? "";
    }

    static object Call(object plugin, string method, object argument)
    {
        return plugin.GetType().GetMethod(method, new[] { argument.GetType() }).Invoke(plugin, new[] { argument });
    }

    static IntPtr Block(object structure)
    {
        IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
        Marshal.StructureToPtr(structure, block, false);
        return block;
    }

    static void Free(IntPtr block, Type layout)
    {
        Marshal.DestroyStructure(block, layout);
        Marshal.FreeHGlobal(block);
    }
}

// Stand-in for the UltraStik joystick library (the USB device that takes joystick maps), which
// can't be had here. There is no device: ULTRASTIK_DEVICES tells how many sticks are attached
// (none by default), and each stick records the map, map file or game configuration it was given.
using System;
using System.Collections.Generic;

public class UltraStik : IDisposable
{
    /// <summary>What each stick was last given, by device number.</summary>
    public static readonly Dictionary<int, string> LoadedMaps = new Dictionary<int, string>();

    public int NumDevices { get; private set; }

    public void Initialize()
    {
        int count;
        int.TryParse(Environment.GetEnvironmentVariable("ULTRASTIK_DEVICES"), out count);
        NumDevices = count;
    }

    public void LoadMap(int device, string map)
    {
        Load(device, map);
    }

    public void LoadMapFile(int device, string file)
    {
        Load(device, file);
    }

    public void LoadConfigFile(string folder, string ugc)
    {
        for (int i = 0; i < NumDevices; i++)
            Load(i, System.IO.Path.Combine(folder, ugc));
    }

    private void Load(int device, string map)
    {
        if (device < 0 || device >= NumDevices)
            throw new ArgumentOutOfRangeException(nameof(device));
        lock (LoadedMaps) LoadedMaps[device] = map;
    }

    public void Dispose()
    {
        NumDevices = 0;
    }
}

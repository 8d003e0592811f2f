using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

// The store imports (slots as the launch runs them: Steam 1002, Uplay 1004, Epic 1006; GOG has no slot): the games of
// the clients' own data files, their store data and media.
public partial class MainForm
{
    /// <summary>Steam's folder: the client's SteamPath (HKCU\Software\Valve\Steam).</summary>
    private static string SteamFolder() =>
        StringUtil.@as(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, @"Software\Valve\Steam", "SteamPath", "").ToString(), "/", FileHelper.caz);

    /// <summary>
    /// The installed Steam games, "appid|||installdir|||name|||" each: the appmanifest_*.acf files of steamapps in Steam's
    /// folder and in each library its steamapps\libraryfolders.vdf names ("path" entries, or the older numbered ones).
    /// </summary>
    private string[] GetSteamGameEntries()
    {
        var entries = new System.Collections.Generic.List<string>();
        string steam = SteamFolder();
        if (StringCompare.a(steam, "", false) == 0 || !Directory.Exists(steam))
        {
            return entries.ToArray();
        }
        var libraries = new System.Collections.Generic.List<string> { Path.Combine(steam, "steamapps") };
        string folders = Path.Combine(steam, "steamapps", "libraryfolders.vdf");
        if (File.Exists(folders))
        {
            foreach (Match library in Regex.Matches(File.ReadAllText(folders), "^\\s*\"(?:path|\\d+)\"\\s+\"([^\"]+)\"", RegexOptions.Multiline))
            {
                string folder = Path.Combine(StringUtil.@as(library.Groups[1].Value.Replace(@"\\", @"\"), @"\", FileHelper.caz), "steamapps");
                if (!libraries.Contains(folder) && Directory.Exists(folder))
                {
                    libraries.Add(folder);
                }
            }
        }
        foreach (string library in libraries.FindAll(Directory.Exists))
        {
            foreach (string manifest in Directory.GetFiles(library, "appmanifest_*.acf"))
            {
                string text = File.ReadAllText(manifest);
                Func<string, string> value = key => Regex.Match(text, "\"" + key + "\"\\s+\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
                entries.Add(value("appid") + "|||" + Path.Combine(library, "common", value("installdir")) + "|||" + value("name") + "|||");
            }
        }
        return entries.ToArray();
    }

    /// <summary>A store page's text as shown: its HTML entities decoded.</summary>
    private string us(string text) => WebUtility.HtmlDecode(text);

    /// <summary>The Steam games' media thread (LoadSteamLibrary): snaps, box art and trailers from the store, into
    /// MEDIA\steam's folders (made where missing: DownloadMedia writes into them, the launch a game's configs\&lt;id&gt;.ini).</summary>
    private void up()
    {
        foreach (string folder in new[] { "snap", "box", "video", "configs" })
        {
            fn(AppState.cat + @"\MEDIA\steam\" + folder);
        }
        DownloadMedia();
    }

    /// <summary>
    /// The installed Epic games (ImportEpicGames' epicGames): the launcher's manifests, ProgramData\Epic\EpicGamesLauncher\
    /// Data\Manifests\*.item (DisplayName, CatalogNamespace, CatalogItemId, AppName); false when there are none.
    /// </summary>
    private bool LoadEpicGames()
    {
        string manifests = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Epic", "EpicGamesLauncher", "Data", "Manifests");
        var games = new System.Collections.ArrayList();
        if (Directory.Exists(manifests))
        {
            foreach (string manifest in Directory.GetFiles(manifests, "*.item"))
            {
                string text = File.ReadAllText(manifest);
                Func<string, string> value = key => Regex.Match(text, "\"" + key + "\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
                games.Add(new EpicLaunchInfo { Name = value("DisplayName"), c = value("CatalogNamespace"), d = value("CatalogItemId"), e = value("AppName") });
            }
        }
        else
        {
            FileHelper.h("Epic Games not found: " + manifests);
        }
        epicGames = games.ToArray();
        return games.Count > 0;
    }

    /// <summary>The one-list loader's and ValidateEmulators' slot 1006, Epic in the launch: the Epic import.</summary>
    private void uj(int emulatorIndex) => ImportEpicGames(emulatorIndex);

    /// <summary>RefreshGameMap's check before uj: whether the Epic launcher's manifests are there; a missing folder is logged.</summary>
    private bool uf() => FolderThere(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Epic", "EpicGamesLauncher", "Data", "Manifests"), "Epic Games");

    /// <summary>BuildGameMap's check (the TeknoParrot games, slot 1005): whether [TeknoParrot] Folder is there.</summary>
    private bool ug() => FolderThere(AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot"), "TeknoParrot");

    private static bool FolderThere(string folder, string store)
    {
        if (Directory.Exists(folder))
            return true;
        FileHelper.h(store + " not found: " + folder);
        return false;
    }

    /// <summary>The subkeys of an HKLM key (a store client's records of its installed games), none when it is missing.</summary>
    private static Microsoft.Win32.RegistryKey[] StoreRecords(string key)
    {
        using (Microsoft.Win32.RegistryKey parent = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
            return parent == null ? new Microsoft.Win32.RegistryKey[0] : Array.ConvertAll(parent.GetSubKeyNames(), parent.OpenSubKey);
    }

    /// <summary>
    /// The installed Uplay games (ImportUplayGames' uplayGames): the launcher's Installs records (HKLM\SOFTWARE\Ubisoft\
    /// Launcher\Installs\&lt;id&gt;, InstallDir), named after their folders and launched through the client's uplay://
    /// address as the launch starts Steam's and Epic's (MEDIA\Uplay\configs made, where the launch records a game); false when there are none.
    /// </summary>
    private bool LoadUplayGames()
    {
        fn(AppState.cat + @"\MEDIA\Uplay\configs");
        var games = new System.Collections.ArrayList();
        foreach (Microsoft.Win32.RegistryKey record in StoreRecords(@"SOFTWARE\Ubisoft\Launcher\Installs"))
        {
            string folder = Convert.ToString(record.GetValue("InstallDir", "")).TrimEnd('\\', '/');
            if (folder != "")
                games.Add(new UplayEntry { Name = Path.GetFileName(folder.Replace('\\', '/')), InstallPath = folder, Exe = "start \"\" uplay://launch/" + record.Name.Substring(record.Name.LastIndexOf('\\') + 1) + "/0", SnapImage = "", BoxImage = "" });
        }
        uplayGames = games.ToArray();
        return games.Count > 0;
    }

    /// <summary>The installed GOG games (ImportGogGames' gogGames): GOG Galaxy's records, HKLM\SOFTWARE\GOG.com\Games\&lt;id&gt; (gameID, gameName).</summary>
    private bool LoadGogGames()
    {
        var games = new System.Collections.ArrayList();
        foreach (Microsoft.Win32.RegistryKey record in StoreRecords(@"SOFTWARE\GOG.com\Games"))
            games.Add(new GogGameRecord { GameId = Convert.ToString(record.GetValue("gameID", "")), Title = Convert.ToString(record.GetValue("gameName", "")) });
        gogGames = games.ToArray();
        return games.Count > 0;
    }
}

/*
 * Builds the list of selectable systems and, for a chosen system, the list of game names to show
 * for it. The constructor adds four built-in systems and then appends each enabled emulator
 * section from the main config file. EmulatorArray and EmulatorHash get the same objects, so a
 * list index and a title lookup find the same entry. GetGameList turns a list index into names:
 * the four built-in indices go to their own sources, and any later index lists files from that
 * emulator's ROM folder. Every list method logs an exception and returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using System.IO;

namespace GameEx
{
  /// <summary>
  /// Holds one system's settings as raw strings; ReadAllEmulators fills only Enabled,
  /// StartPageName, TitleText, RomPath, RomFilter and RemoveBrackets.
  /// </summary>
  internal class Emulator : IComparable<Emulator>
  {
    public bool Enabled;
    public string DumbyValue;  // to stop collapsing
    public string StartPageName;
    public string TitleText;
    public string StartPageLogo;
    public string RomFilter;
    public string RomsInFolders;
    public string RomPath;
    public string SnapPath;
    public string TitlePath;
    public string BoxPath;
    public string CartPath;
    public string WorkingPath;
    public string MapKeys;
    public string WaitBeforeKeys;
    public string SendKeys;
    public string ReplaceDash;
    public string ReplaceUnder;
    public string Capitals;
    public string RemoveBrackets;
    public string ShowDesktop;
    public string Debug;
    public string MapFile;
    public string AlsoLaunch;
    public string Command;
    public string OLDatZip;
    public string LaunchBefore;
    public string LaunchAfter;
    public string ConfigFile;
    public string ExcludedFiles;
    public string CustomBackground;
    public string PlayMusic;
    public string PCGame;
    public string Database;
    public string GamesIn7Zips;
    public string PlayInScreenSaver;

    public Emulator()
    {
    }

    public Emulator(string Name)
    {
      TitleText = Name;
    }

    /// <summary>
    /// Orders by TitleText with the default culture-aware string comparison; a null TitleText on
    /// this side throws, and ReadAllEmulators never adds an entry with an empty title.
    /// </summary>
    public int CompareTo(Emulator other)
    {
      return TitleText.CompareTo(other.TitleText);
    }
  }

  internal class GameExFunctions
  {
    /// <summary>
    /// Position matters: indices 0 to 3 are the built-in systems in InbuiltSystems order, and
    /// GetGameList treats the index as the system id.
    /// </summary>
    public List<Emulator> EmulatorArray;
    public Dictionary<string, Emulator> EmulatorHash;

    /// <summary>
    /// Values 0 to 3 must match the order in which the constructor adds the built-in entries.
    /// </summary>
    public enum InbuiltSystems { GameEx, Favorites, Daphne, Mame };
    public string[] RalveRixEvents = new string[]
    {
      "Default",
      "Selected Game",
      "Start",
      "Jukebox",
      "Videos",
      "CPViewer",
      "Mame",
      "Media",
      "Games And Apps",  
      "Karaoke",
      "Pictures",
      "Radio",
      "DVD",
      "News",
      "Theme Picker",
      "Most Played",
      "Exit"
    };

    public GameExFunctions()
    {
      EmulatorArray = new List<Emulator>();
      EmulatorHash = new Dictionary<string, Emulator>();

      Emulator emu = null;
      EmulatorArray.Add(emu = new Emulator("GameEx"));
      EmulatorHash.Add("GameEx", emu);
      EmulatorArray.Add(emu = new Emulator("Favorites"));
      EmulatorHash.Add("Favorites", emu);
      EmulatorArray.Add(emu = new Emulator("DAPHNE"));
      EmulatorHash.Add("DAPHNE", emu);
      EmulatorArray.Add(emu = new Emulator("MAME"));
      EmulatorHash.Add("MAME", emu);

      // Config emulators are read after the built-ins, so they start at index 4, and a config
      // title equal to a built-in key such as MAME is skipped as a duplicate.
      ReadAllEmulators(Settings.GameEx.Files.Config);
    }

    public void ReadAllEmulators(string FileName)
    {
      try
      {
        IniFile ini = new IniFile(FileName);
        Emulator emu = null;
        List<string> sectionNames = ini.EnumerateSections();
        for (int i = 0; i < sectionNames.Count; i++)
        {
          // The prefix test ignores case, so any capitalisation of emulator_ qualifies.
          if (sectionNames[i].ToLower().StartsWith("emulator_"))
          {
            Dictionary<string, IniKeyNode> hash = ini.EnumerateSectionHash(sectionNames[i]);
            IniKeyNode node = null;
            // A section with no enabled key, or whose value does not convert to true, is skipped
            // entirely.
            if (hash.TryGetValue("enabled", out node))
            {
              bool enabled = Convert.StrToBool(node.Value);
              if (enabled)
              {
                emu = new Emulator();
                emu.Enabled = enabled;
                if (hash.TryGetValue("startpagename", out node))
                {
                  emu.StartPageName = node.Value;
                }
                if (hash.TryGetValue("titletext", out node))
                {
                  emu.TitleText = node.Value;
                }
                if (hash.TryGetValue("rompath", out node))
                {
                  emu.RomPath = node.Value;
                }
                if (hash.TryGetValue("romfilter", out node))
                {
                  emu.RomFilter = node.Value;
                }
                if (hash.TryGetValue("removebrackets", out node))
                {
                  emu.RemoveBrackets = node.Value;
                }
                // The duplicate check uses the dictionary's default case-sensitive comparer, so
                // the first enabled section with a given title wins and later ones are dropped.
                if (emu.Enabled && !string.IsNullOrEmpty(emu.TitleText) && !EmulatorHash.ContainsKey(emu.TitleText))
                {
                  EmulatorArray.Add(emu);
                  EmulatorHash.Add(emu.TitleText, emu);
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception ends the scan; emulators already added stay in both collections.
        LogFile.WriteEntry("ReadAllEmulators", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
    }

    private string[] GetFavoritesGameList()
    {
      try
      {
        List<string> gameList = new List<string>();
        for (int i = 0; i < Global.Favorites.FavoriteArray.Count; i++)
        {
          // Favorites keep only the ROM file name without folder or extension, and unlike the
          // other lists no Default entry is added.
          gameList.Add(Path.GetFileNameWithoutExtension(Global.Favorites.FavoriteArray[i].RomFile));
        }
        gameList.Sort();
        return gameList.ToArray();
      }
      catch (Exception ex)
      {
        LogFile.WriteEntry("GetFavoritesGameList", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
      return null;
    }

    private string[] GetDaphneGameList()
    {
      try
      {
        List<string> gameList = new List<string>();
        for (int i = 0; i < Global.Daphne.DaphneArray.Count; i++)
        {
          gameList.Add(Global.Daphne.DaphneArray[i].GameName);
        }
        gameList.Sort();
        // Default is inserted after sorting so it always stays first.
        gameList.Insert(0, "Default");
        return gameList.ToArray();
      }
      catch (Exception ex)
      {
        LogFile.WriteEntry("GetDaphneGameList", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
      return null;
    }

    private string[] GetMameGameList()
    {
      try
      {
        List<string> gameList = new List<string>();
        // Without MAME XML data the result is just Default, and otherwise descriptions keep their
        // GameArray order.
        if (Global.MameXml != null)
        {
          for (int i = 0; i < Global.MameXml.GameArray.Count; i++)
          {
            gameList.Add(Global.MameXml.GameArray[i].Description);
          }
        }
        // not sorted, not excluded
        gameList.Insert(0, "Default");
        return gameList.ToArray();
      }
      catch (Exception ex)
      {
        LogFile.WriteEntry("GetMameGameList", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
      return null;
    }

    public string[] GetGameList(int Index)
    {
      try
      {
        // The indexer runs before the switch, so an index past the end throws, is logged, and null
        // is returned.
        Emulator emu = EmulatorArray[Index];
        switch (Index)
        {
          case (int)InbuiltSystems.GameEx:
            return new string[] { "Default" };
          case (int)InbuiltSystems.Favorites:
            return GetFavoritesGameList();
          case (int)InbuiltSystems.Daphne:
            return GetDaphneGameList();
          case (int)InbuiltSystems.Mame:
            return GetMameGameList();
        }
        string path = emu.RomPath;
        // A RomFilter such as "*.zip;*.7z" yields two patterns; a missing romfilter key leaves
        // RomFilter null, so Split throws and null is returned.
        string[] searchPattern = emu.RomFilter.Split(new char[] { ';' });
        return GetFileList(path, searchPattern, Convert.StrToBool(emu.RemoveBrackets));
      }
      catch (Exception ex)
      {
        LogFile.WriteEntry("GetGameList", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
      return null;
    }

    private string[] GetFileList(string path, string[] searchPattern, bool removeBrackets)
    {
      try
      {
        List<string> gameList = new List<string>();
        DirectoryInfo dirInfo = new DirectoryInfo(path);
        for (int i = 0; i < searchPattern.Length; i++)
        {
          // An empty pattern, for example from a trailing semicolon in "*.zip;", is widened to all
          // files.
          if (searchPattern[i] == string.Empty)
          {
            searchPattern[i] = "*.*";
          }
          // Each pattern is searched on its own in the top folder only, so a file matching two
          // patterns appears twice in the result.
          FileInfo[] fileInfo = dirInfo.GetFiles(searchPattern[i]);
          foreach (FileInfo info in fileInfo)
          {
            string filename = Path.GetFileNameWithoutExtension(info.FullName);
            if (removeBrackets)
            {
              filename = Convert.RemoveBrackets(filename);
            }
            gameList.Add(filename);
          }
        }
        gameList.Sort();
        // Default goes in after the sort so it is always entry 0.
        gameList.Insert(0, "Default");
        return gameList.ToArray();
      }
      catch (Exception ex)
      {
        LogFile.WriteEntry("GetFileList", "RalveRixFunctions", ex.Message, ex.StackTrace);
      }
      return null;
    }

  }
}

using System;
using System.Data;
using System.IO;

// The game list of one emulator and the emulators' load and validation: the fixed sources' loaders that
// ValidateEmulators runs at start and Constants runs when a source is opened that was not loaded yet (its br clear),
// and the helpers of the list loader.
public partial class MainForm
{
    /// <summary>LoadEmulatorData: a developer or publisher of the emulator's database, as the list shows it.</summary>
    private string hp(object name) => StringUtil.ba(Convert.ToString(name));

    /// <summary>
    /// Before an emulator's selection music replaces what plays (no emulator's music playing yet): RunLoop puts the
    /// album list back with of when the emulator's lists are left. Nothing in the code at hand shows what is kept
    /// here for it, so nothing is.
    /// </summary>
    private void og()
    {
    }

    /// <summary>
    /// The online most played (false) and favourites (true) lists, 1201 and 1202: the menus offer them only while
    /// the online service is signed in (EmulatorRegistry.u 3), whose data files that service writes; it is not in
    /// this program, so nothing reaches them.
    /// </summary>
    private void pb(bool favourites)
    {
    }

    /// <summary>
    /// The disc check of an emulator whose games need their disc in (w): whether the check file is on a drive, at
    /// its root, or at the path given. title names the disc.
    /// </summary>
    private bool au(object checkFile, object title)
    {
        string file = Convert.ToString(checkFile);
        foreach (DriveInfo drive in DriveInfo.GetDrives())
        {
            if (drive.IsReady && File.Exists(Path.Combine(drive.RootDirectory.FullName, file)))
                return true;
        }
        return FileHelper.dhm(file);
    }

    /// <summary>
    /// Constants, for an emulator that shows one entry a game (p): the entries 1 to oo whose title an earlier entry
    /// has are dropped and the rest closed up, oo their new count; an unchanged count tells that nothing merged.
    /// </summary>
    private void je(bool keepFirst)
    {
        int kept = 0;
        for (int index = 1; index <= AppState.oo; index++)
        {
            bool seen = false;
            for (int earlier = 1; earlier <= kept && !seen; earlier++)
                seen = StringCompare.a(StringUtil.aj(GameList.i[earlier].e), StringUtil.aj(GameList.i[index].e), false) == 0;
            if (!seen)
                GameList.i[++kept] = GameList.i[index];
        }
        for (int index = kept + 1; index <= AppState.oo; index++)
            GameList.i[index] = default;
        AppState.oo = kept;
    }

    /// <summary>Constants' loader of a Gamebase emulator (k) not loaded yet: ValidateEmulators' Gamebase import.</summary>
    private void gg(int emulatorId) => LoadGamebase(emulatorId);

    /// <summary>Constants' loader of slot 1002 (Steam in the launch), as ValidateEmulators loads it.</summary>
    private void um(int emulatorId) => LoadPcGames(emulatorId);

    /// <summary>
    /// Constants' loader of the shortcuts (1003, as the launch runs them), which ValidateEmulators' LoadSteamGames
    /// stands for: the files of the slot's folder (RomPath) that its RomFilter takes, one line each in name order (the
    /// file and its name) in DATA\EMU_n.map, the list the slot shows (bx), the slot loaded then (br) as the imports
    /// leave theirs; each shortcut (.lnk) read into blk, whose target and working folder the launch runs. A folder
    /// that is not there is logged, and the slot shows no games.
    /// </summary>
    private void ul(int emulatorId)
    {
        string folder = StringUtil.@as(EmulatorRegistry.bf[emulatorId].ao, "/", FileHelper.caz);
        if (!FileUtil.t(ref folder))
        {
            FileHelper.h("Warning: Emulator_" + emulatorId + ": Rom Path Does not exist");
            return;
        }
        string map = AppState.car + @"\DATA\EMU_" + emulatorId + ".map";
        string[] files = FileUtil.ba(folder, "", EmulatorRegistry.bf[emulatorId].ap, EmulatorRegistry.bf[emulatorId].aq, false);
        Array.Sort(files);
        blk = new object[0];
        StreamWriter writer = FileHelper.a(map);
        foreach (string file in files)
        {
            writer.WriteLine(Path.GetFileName(file) + " \"" + Path.GetFileNameWithoutExtension(file) + "\"");
            if (!file.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase))
                continue;
            try
            {
                using (ShortcutFile link = new ShortcutFile(file))
                {
                    Array.Resize(ref blk, blk.Length + 1);
                    blk[blk.Length - 1] = new ShortcutEntry { b = Path.GetFileName(file), e = link.a() == "" ? link.d() : "\"" + link.d() + "\" " + link.a(), c = link.c() };
                }
            }
            catch (Exception ex)
            {
                FileHelper.h("Shortcut not read: " + file + ": " + ex.Message);
            }
        }
        writer.Close();
        EmulatorRegistry.bf[emulatorId].bx = map;
        EmulatorRegistry.bf[emulatorId].br = true;
        bw(emulatorId);
    }

    /// <summary>Constants' loader of the ArcadePC games (1005).</summary>
    private void uk(int emulatorId) => LoadArcadePcGames(emulatorId);

    /// <summary>Constants' loader of the Epic games (1004), as ValidateEmulators loads them.</summary>
    private void uh(int emulatorId) => LoadEpicGames(emulatorId);

    /// <summary>
    /// The most played games of an emulator's list, from 1 (data.db3's [DATA]: played more than three times, most
    /// played first), which Constants puts above the list: the list's entries of those files, ten at most.
    /// </summary>
    private GameList.GameEntry[] ji(int emulatorId)
    {
        GameList.GameEntry[] played = new GameList.GameEntry[1];
        DataRow[] rows = Database.GetMostPlayed().Select("EmuNumber=" + emulatorId, "TimesPlayed Desc");
        foreach (DataRow row in rows)
        {
            for (int index = 1; index <= AppState.oo && played.Length <= 10; index++)
            {
                if (StringCompare.a(StringUtil.aj(GameList.i[index].p), StringUtil.aj(row["RomFile"].ToString()), false) == 0)
                {
                    Array.Resize(ref played, played.Length + 1);
                    played[played.Length - 1] = GameList.i[index];
                    break;
                }
            }
        }
        return played;
    }

    /// <summary>
    /// ValidateEmulators' Gamebase import (slots 500 to 600 that are Gamebase ones): nothing in the code at hand
    /// makes a slot one (IsGamebase is set nowhere, no key is read for it), so nothing reaches it.
    /// </summary>
    private void LoadGamebase(int emulatorId)
    {
    }

    /// <summary>
    /// ValidateEmulators: the ArcadePC games (1005) from the TeknoParrot folder (BuildGameMap), shown under the
    /// text table's ArcadePC captions when [Emulator_1005] names none.
    /// </summary>
    private void LoadArcadePcGames(int emulatorId)
    {
        if (StringCompare.a(EmulatorRegistry.bf[emulatorId].ai, "", false) == 0)
            EmulatorRegistry.bf[emulatorId].ai = Resources.DefaultStrings.ArcadePCStart;
        if (StringCompare.a(EmulatorRegistry.bf[emulatorId].aj, "", false) == 0)
            EmulatorRegistry.bf[emulatorId].aj = Resources.DefaultStrings.ArcadePCList;
        BuildGameMap(emulatorId);
    }

    /// <summary>The loading's abort check (BoolParser.AbortCheckEnabled): ESC is held.</summary>
    private bool UserCancelled() => InputState.ax(27) != 0;

    /// <summary>
    /// ValidateEmulators, once an XML list is written as the emulator's map file: the list reads that map itself
    /// when the emulator is opened (Constants, ho), so nothing is read here.
    /// </summary>
    private void LoadMapFile(object mapFile)
    {
    }
}

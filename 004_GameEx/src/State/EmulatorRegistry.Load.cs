using inireader;

/// <summary>
/// The emulator slots from CONFIG\GameEx.ini's [Emulator_N] sections (N from 1 to 799, and the fixed sources'
/// 1000-1006 that the file has; slot 0 is MAME). The keys are the ones the code names for these sections: TitleText
/// (the emulator's name, as the theme editor and the favourites reader also take it), Enabled, the
/// artwork paths (MainForm.EmulatorGameList.cs's list of keys that leave the list cache valid), RomPath and Database
/// (the setup wizard's profile keys), StartPageName and StartPageLogo (the start page's caption, TitleText when
/// empty, and logo), RomFilter, RemoveBrackets (the titles' bracketed tags cut, as the LCD plug-in reads it), Command (the command line, as the setup wizard writes it and the start reads it),
/// WorkingPath, MapFile, ExcludedFiles and ExcludedFilesWithNames (LoadSteamLibrary); GamesIn7Zips (da: the games are
/// archives, unpacked with 7za before the launch) and MapKeys (bl: BACK and the exit keys end the game, as MapKeys_n
/// does for an external application), as the LCD plug-in's reader of these sections names them.
/// MainForm's LoadConfiguration hands it AppState.be.
/// </summary>
internal sealed partial class EmulatorRegistry
{
    public const int LastSection = 799;

    public static void Load(inireadernet ini)
    {
        bf = new Emulator[SlotCount];
        bg = new BgItem[31];
        AppState.hy = 0;
        for (int slot = 1; slot <= 1006; slot++)
        {
            string section = "Emulator_" + slot;
            if (ini.dfw(section) < 0)
                continue;
            ref Emulator emulator = ref bf[slot];
            emulator.Enabled = bool.TryParse(ini.ReadString(section, "Enabled", "True").Trim(), out bool enabled) && enabled;
            if (enabled)
                AppState.hy++;
            emulator.Title = ini.ReadString(section, "TitleText", "");
            emulator.DisplayName = ini.ReadString(section, "StartPageName", "");
            if (emulator.DisplayName == "")
                emulator.DisplayName = emulator.Title;
            emulator.ShortName = emulator.Title;
            emulator.an = ini.ReadString(section, "StartPageLogo", "");
            emulator.ap = ini.ReadString(section, "RomFilter", "*.*");
            emulator.cf = ini.ReadString(section, "Command", "");
            emulator.bk = ini.ReadString(section, "WorkingPath", "");
            emulator.MapFile = ini.ReadString(section, "MapFile", "");
            emulator.bs = bool.TryParse(ini.ReadString(section, "RemoveBrackets", "False").Trim(), out bool removeBrackets) && removeBrackets;
            emulator.da = bool.TryParse(ini.ReadString(section, "GamesIn7Zips", "False").Trim(), out bool in7Zips) && in7Zips;
            emulator.bl = bool.TryParse(ini.ReadString(section, "MapKeys", "False").Trim(), out bool mapKeys) && mapKeys;
            emulator.RomPath = ini.ReadString(section, "RomPath", "");
            emulator.CheckFiles = !bool.TryParse(ini.ReadString(section, "CheckFileExists", "True").Trim(), out bool check) || check;
            emulator.Database = ini.ReadString(section, "Database", "");
            emulator.SnapPath = ini.ReadString(section, "SnapPath", "");
            emulator.VideoSnapPath = ini.ReadString(section, "VideoSnapPath", "");
            emulator.TitleSnapPath = ini.ReadString(section, "TitlePath", "");
            emulator.BoxArtPath = ini.ReadString(section, "BoxPath", "");
            emulator.MarqueeArtPath = ini.ReadString(section, "MarqueePath", "");
            emulator.CartArtPath = ini.ReadString(section, "CartPath", "");
            emulator.MusicPath = ini.ReadString(section, "MusicPath", "");
            emulator.TvAdPath = ini.ReadString(section, "TvAdPath", "");
            emulator.ManualPath = ini.ReadString(section, "ManualPath", "");
            emulator.ControlPanelPath = ini.ReadString(section, "ControlPanelPath", "");
            emulator.CustomBackground = ini.ReadString(section, "CustomBackground", "");
            emulator.ExcludedFiles = ini.ReadString(section, "ExcludedFiles", "");
            emulator.ExcludedFilesWithNames = ini.ReadString(section, "ExcludedFilesWithNames", "");
        }
    }
}

using System.IO;

/// <summary>
/// The theme's images (THEMES\&lt;theme&gt;\MEDIA\, PathConstants.c) in AssetCache's slots, loaded with the renderer
/// (MainForm.js, again by kk when it is made anew): the file names are those of the theme's MEDIA folder.
/// </summary>
internal partial class AssetCache
{
    // The background of the selection shown (MainForm.lf, AppState.jj) and its foreground (MainForm.mb):
    // <name>Bak.png and <name>Bak_Foreground.png.
    public static PageImage Background, Foreground;

    /// <summary>
    /// Loads the theme's images into the slots, releasing those of an earlier renderer: the loading box ag and its
    /// strip ah, the dialog x, the intro logo ep, the row background ci, the cd icon cd, the folder icon cc, the playback
    /// backdrop DisplayConfig.al, the side panel ao and the 30 frames of the selection bar ct..dx
    /// (the frames Selected1..15.png there and back where the theme has them, else Selected.png).
    /// </summary>
    public static void LoadTheme(string mediaFolder)
    {
        ReleaseTheme();
        ag = ThemeImage(mediaFolder, "PleaseWait");
        ah = ThemeImage(mediaFolder, "PleaseWaitBar");
        x = ThemeImage(mediaFolder, "Dialog");
        ep = ThemeImage(mediaFolder, "GameExLogo");
        // The start page's header (bm): the logo above its list, which begins at the logo's height.
        bm = ep;
        ci = ThemeImage(mediaFolder, "Unselected");
        // The cd icon of a row to download (the theme picker's repository themes): the theme's, else the shipped theme's.
        string shipped = AppState.car + @"\THEMES\Default - Media Center\MEDIA\";
        cd = ThemeImage(mediaFolder, "CD") ?? ThemeImage(shipped, "CD");
        // A folder row's icon (the list), the backdrop behind a video as it opens and behind a caption's letters (also
        // the shipped theme's where the theme lacks them), the side panel that slides open over a viewer (its height).
        cc = ThemeImage(mediaFolder, "Folder") ?? ThemeImage(shipped, "Folder");
        DisplayConfig.al = ThemeImage(mediaFolder, "PlaybackBak") ?? ThemeImage(shipped, "PlaybackBak");
        ao = ThemeImage(mediaFolder, "Panel") ?? ThemeImage(shipped, "Panel");
        PageImage[] frames = new PageImage[30];
        for (int i = 0; i < 30; i++)
        {
            frames[i] = ThemeImage(mediaFolder, "Selected" + (i < 15 ? i + 1 : 30 - i)) ?? ThemeImage(mediaFolder, "Selected");
        }
        ct = frames[0]; cu = frames[1]; cv = frames[2]; cw = frames[3]; cx = frames[4]; cy = frames[5]; cz = frames[6];
        da = frames[7]; db = frames[8]; dc = frames[9]; dd = frames[10]; de = frames[11]; df = frames[12]; dg = frames[13];
        dh = frames[14]; di = frames[15]; dj = frames[16]; dk = frames[17]; dl = frames[18]; dm = frames[19]; dn = frames[20];
        dp = frames[21]; dq = frames[22]; dr = frames[23]; ds = frames[24]; dt = frames[25]; du = frames[26]; cbm = frames[27];
        dw = frames[28]; dx = frames[29];
        // The glow over the caption the caption row confirms (UpdateLayout while AppState.ts): no theme file holds it,
        // so it is a blank placeholder.
        DisplayMode glowSize = new DisplayMode();
        glowSize.a(1);
        glowSize.b(1);
        ch = new PageImage(glowSize, CommandHub.c, true, false);
    }

    /// <summary>Loads the background of the selection and its foreground (none where the theme has no such file).</summary>
    public static void LoadBackground(string mediaFolder, PathConstants.BakSelected selection)
    {
        a(ref Background);
        a(ref Foreground);
        string name = BackgroundName(selection);
        if (name != null)
        {
            Background = ThemeImage(mediaFolder, name);
            Foreground = ThemeImage(mediaFolder, name + "_Foreground");
        }
    }

    /// <summary>The file name of each selection's background; the selections that stand for none have none.</summary>
    static string BackgroundName(PathConstants.BakSelected selection)
    {
        switch (selection)
        {
            case PathConstants.BakSelected.Start:
            case PathConstants.BakSelected.StartPageImageList: return "StartBak";
            case PathConstants.BakSelected.bak: return "Bak";
            case PathConstants.BakSelected.emu: return "EmuBak";
            case PathConstants.BakSelected.daphne: return "DaphneBak";
            case PathConstants.BakSelected.juke: return "JukeboxBak";
            case PathConstants.BakSelected.video: return "VideoBak";
            case PathConstants.BakSelected.pictures: return "PicturesBak";
            case PathConstants.BakSelected.radio: return "RadioBak";
            case PathConstants.BakSelected.karaoke: return "KaraokeBak";
            case PathConstants.BakSelected.ebooks: return "EbookBak";
            case PathConstants.BakSelected.dvds: return "DVDBak";
            case PathConstants.BakSelected.search: return "SearchBak";
            case PathConstants.BakSelected.news: return "NewsBak";
            case PathConstants.BakSelected.library: return "LibBak";
            case PathConstants.BakSelected.YouTube: return "YouTubeBak";
            case PathConstants.BakSelected.LastPlayed: return "LastPlayedBak";
            case PathConstants.BakSelected.MostPlayed: return "MostPlayedBak";
            case PathConstants.BakSelected.Favorites: return "FavoritesBak";
            case PathConstants.BakSelected.MAMESelect: return "MameSelectBak";
            case PathConstants.BakSelected.EmulatorSelect: return "EmulatorSelectBak";
            case PathConstants.BakSelected.AllGames: return "AllGamesBak";
            case PathConstants.BakSelected.ThemePicker: return "ThemePickerBak";
            default: return null;
        }
    }

    /// <summary>Releases the theme's textures and empties their slots (the frames share one texture where the theme has one).</summary>
    static void ReleaseTheme()
    {
        a(ref ag); a(ref ah); a(ref x); a(ref ep); a(ref ci); a(ref cd); a(ref cc); a(ref DisplayConfig.al); a(ref ao); a(ref ch); a(ref Background); a(ref Foreground);
        bm = null;
        PageImage[] frames = { ct, cu, cv, cw, cx, cy, cz, da, db, dc, dd, de, df, dg, dh, di, dj, dk, dl, dm, dn, dp, dq, dr, ds, dt, du, cbm, dw, dx };
        foreach (PageImage frame in new System.Collections.Generic.HashSet<PageImage>(frames))
        {
            PageImage released = frame;
            a(ref released);
        }
        ct = cu = cv = cw = cx = cy = cz = da = db = dc = dd = de = df = dg = dh = di = dj = dk = dl = dm = dn = dp = dq = dr = ds = dt = du = cbm = dw = dx = null;
    }

    /// <summary>The texture of the theme's &lt;name&gt;.png, or none where the theme lacks it.</summary>
    static PageImage ThemeImage(string mediaFolder, string name)
    {
        string file = (mediaFolder + name + ".png").Replace('\\', Path.DirectorySeparatorChar);
        return File.Exists(file) ? Load(file) : null;
    }
}

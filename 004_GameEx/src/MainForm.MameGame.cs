using System;
using System.Drawing;
using System.IO;

// The MAME launch's bezels, help and window handling, called by RunGame (MainForm.RunMameGame.cs). MAME's and AAE's
// windows are found and hooked through Windows' window calls: off Windows no such window is found, and these methods
// answer as the code does when it isn't.
public partial class MainForm
{
    /// <summary>A path of the program's spelling on this system.</summary>
    private static string LocalPath(string path) => StringUtil.@as(path, "\\", FileHelper.caz);

    /// <summary>
    /// A bezel for the game, before MAME starts (bezels on, a vertical game, or a horizontal one on a wide screen): the
    /// game's (else its parent's) picture of MEDIA\BEZEL PROJECT is put with a layout in MAME's artworkgameex\&lt;game&gt;,
    /// the artwork folder RunGame's -artpath names, the game's screen in the middle at its own aspect. False without
    /// such a picture (RunGame then asks MAME for no aspect).
    /// </summary>
    private bool PrepareBezelArtwork(GameList.GameEntry game, bool attract)
    {
        string[] found = new string[0];
        foreach (string name in new[] { game.Name, game.CloneOf })
        {
            if (found.Length == 0 && HasText(name) && Directory.Exists(LocalPath(AppState.car + "\\MEDIA\\BEZEL PROJECT")))
            {
                found = Directory.GetFiles(LocalPath(AppState.car + "\\MEDIA\\BEZEL PROJECT"), name + ".png", SearchOption.AllDirectories);
            }
        }
        if (found.Length == 0)
        {
            return false;
        }
        string folder = LocalPath(BezelFolder(game.Name));
        Directory.CreateDirectory(folder);
        File.Copy(found[0], Path.Combine(folder, "bezel.png"), true);
        int width, height;
        using (Image bezel = Image.FromFile(found[0]))
        {
            width = bezel.Width;
            height = bezel.Height;
        }
        int screenWidth = StringCompare.a(StringUtil.ToUpper(game.Orientation), "V", false) == 0 ? height * 3 / 4 : height * 4 / 3;
        string screen = "<screen index=\"0\"><bounds x=\"" + (width - screenWidth) / 2 + "\" y=\"0\" width=\"" + screenWidth + "\" height=\"" + height + "\"/></screen>";
        string bounds = "<bounds x=\"0\" y=\"0\" width=\"" + width + "\" height=\"" + height + "\"/>";
        File.WriteAllText(Path.Combine(folder, "default.lay"), "<?xml version=\"1.0\"?>\r\n<mamelayout version=\"2\">\r\n<element name=\"bezel\"><image file=\"bezel.png\"/></element>\r\n<view name=\"GameEx Bezel\">\r\n"
            + screen + "\r\n" + (AppState.Settings.Read("INTERNAL", "BezelVersion", 1) == 30 ? "<element ref=\"bezel\">" + bounds + "</element>" : "<bezel element=\"bezel\">" + bounds + "</bezel>")
            + "\r\n</view>\r\n</mamelayout>\r\n");
        FileHelper.h("Bezel: " + found[0]);
        return true;
    }

    /// <summary>MAME's folder of the front end's bezel artwork for a game (the folder RunGame's batch file starts MAME in).</summary>
    private static string BezelFolder(string gameName) =>
        (StringCompare.a(GameList.Games[AppState.oq].EmulatorTag, "OTHERMAME", false) == 0 ? CoreInfo.OtherMamePath : CoreInfo.MamePath) + "\\artworkgameex\\" + gameName;

    /// <summary>"Restoring Bezel" after the game: the bezel artwork prepared for it is taken out of MAME's folder again.</summary>
    private void SetBezelPath(string gameName)
    {
        if (Directory.Exists(LocalPath(BezelFolder(gameName))))
        {
            Directory.Delete(LocalPath(BezelFolder(gameName)), true);
        }
    }

    /// <summary>The help text before MAME starts ([General] HelpText, the controls and menu help): the front end's notice, as an emulator's (vk).</summary>
    private void DisplayHelpText(string text, int seconds) => vk(text, seconds);

    /// <summary>The "now playing" panel while MAME starts: the loading box's caption and lines (li).</summary>
    private void DrawWidgetPanel(string note, string caption, string line1, string line2, bool progress) => li(note, caption, line1, line2, progress);

    /// <summary>MAME's window (the title MAME gives it), found with Windows' FindWindow: off Windows none is found (0).</summary>
    private IntPtr MameGetTitleHandle() => IntPtr.Zero;

    /// <summary>MAME's window is sent the game's messages (record and BYPASS modes): off Windows no window is found to send them to.</summary>
    private void SendMsgToMAME(string executable, int processId, string gameName, bool record)
    {
    }

    /// <summary>AAE's window hooked while it runs: off Windows no window is found to hook.</summary>
    private void HookAaeWindow()
    {
    }

    /// <summary>After AAE: the windows the hook found are closed; off Windows it found none.</summary>
    private void CloseAaeWindows()
    {
    }

    /// <summary>The controls screen asked for while MAME runs ("i", the pad's info button): it is shown over MAME's
    /// window once that window is found and paused; off Windows none is found, so MAME plays on.</summary>
    private void Check_Controls(string executable, bool pause, bool keep, bool wait, string gameName)
    {
    }

    /// <summary>The control help over MAME's window (InputState2.ShowControlHelp): off Windows there is no window to show
    /// it on, so its exit entry is never chosen.</summary>
    private bool CheckControlHelp(int entry) => false;

    /// <summary>The control panel's display before MAME starts (ControlsState.IsMame, which nothing sets, gates it):
    /// the renderer's turbo mode; its stand-in has none (CommandSender.IsTurboBoostOn answers off).</summary>
    private void TurboBoost(bool on)
    {
    }

    /// <summary>The control panel's layout choice (same gate); no caller or twin shows which layouts there are.</summary>
    private void DecideInstructionStructureToUse(bool controlPanel, bool help, bool menu)
    {
    }

    /// <summary>The control panel's picture (same gate, and AppState.CaptureControlPanel, which nothing sets, saves it as
    /// DATA\cp.png): no caller or twin shows what is drawn into it.</summary>
    private void CheckProcessCPUImage(bool controlPanel, ref Bitmap image, int seconds)
    {
    }

    /// <summary>The game's page made ready for the control panel's capture (AppState.CaptureControlPanel, set nowhere);
    /// no caller or twin shows how.</summary>
    private void GameExecutableLaunch(string gameName, bool launch, bool skipMenu, bool imageLookup, ref string imagePath, bool skipFirstImage, bool checkSnapshots)
    {
    }

    /// <summary>Each pass of the control panel's display: the taskbar stays hidden (HideShowTaskBar).</summary>
    private void HideCursorandTaskbar(bool show, bool cursor, bool desktop)
    {
        if (DisplayState.c)
        {
            nb(show);
        }
    }

    /// <summary>Each pass of the control panel's display; no caller or twin shows which files it includes.</summary>
    private void DisplayIncludeFiles(bool show)
    {
    }

    /// <summary>A MAME game that mameemumap.ini hands to Daphne (1000): RunGame copied the Daphne entry into the game's row
    /// (Name, Description, Notes its options, FileName its number); Daphne's RunGame (MainForm.RunGameBatch.cs) reads them as d, e, i, p.</summary>
    private void LaunchDaphneGame()
    {
        GameList.GameEntry game = GameList.Games[AppState.oq];
        GameList.i[AppState.oq].d = game.Name;
        GameList.i[AppState.oq].e = game.Description;
        GameList.i[AppState.oq].i = game.Notes;
        GameList.i[AppState.oq].p = game.FileName;
        RunGame();
    }
}

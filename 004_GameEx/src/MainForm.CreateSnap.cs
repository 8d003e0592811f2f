/*
 * Launches the selected game through a generated batch file, waits, saves a PNG snapshot or an MP4
 * video, then closes the emulator processes. For emulators whose `da` flag is set, it first looks
 * for an archive of the game and extracts the first one found into an Unzipped7-Zip folder with
 * 7za. It then builds the emulator command line by replacing placeholders, and mounts disc images
 * when the command line asks for a virtual drive. Next it writes runitgame.bat, starts it, and
 * waits through a wait that can be cancelled. Finally it closes every process whose name matches
 * the emulator executable. All lookups go through the shared indexes AppState.oq into GameList.i
 * and EmulatorRegistry.bl into EmulatorRegistry.bf.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// recordVideo chooses an MP4 capture to the video snap path over a PNG capture to the snap
    /// path; delayStart only has an effect together with recordVideo, where it adds vq(11000)
    /// before the batch file is started.
    /// </summary>
    private void CreateSnap(bool recordVideo, bool delayStart)
    {
        // When SystemInfo2.d() returns 1, the selection state is reset to notselected before any
        // other work is done.
        if (SystemInfo2.d() == 1)
        {
            AppState.jm = PathConstants.BakSelected.notselected;
        }
        ww(true, false);
        string romPath = "";

        // Archived games are unpacked to a temporary folder first
        if (EmulatorRegistry.bf[EmulatorRegistry.bl].da)
        {
            // The game's p and e values are passed to he, and its result replaces AppState.oq, so
            // every later GameList.i[AppState.oq] lookup uses the entry he returns.
            string archivedFile = GameList.i[AppState.oq].p;
            string archivedDescription = GameList.i[AppState.oq].e;
            string foundFile = "";
            AppState.oq = he(archivedFile, archivedDescription, false, false, false, ref foundFile, false, false);
            romPath = dn(GameList.i[AppState.oq].p, EmulatorRegistry.bl);
            if (EmulatorRegistry.bf[EmulatorRegistry.bl].da)
            {
                // Extensions are tried in this order and the first archive named r plus the
                // extension that exists in its dn folder is extracted; the break stops the search,
                // so a game with both a .7z and a .zip uses the .7z.
                foreach (string archiveType in new[] { ".7z", ".zip", ".rar", ".gz" })
                {
                    string archiveName = GameList.i[AppState.oq].r + archiveType;
                    romPath = dn(GameList.i[AppState.oq].r + archiveType, EmulatorRegistry.bl);
                    if (!FileHelper.dhm(romPath + "\\" + archiveName))
                    {
                        continue;
                    }
                    // The extraction folder is reset before use: FileUtil.ac and StringUtil.h are
                    // called on it, and any exception from the latter is ignored so extraction
                    // still goes ahead.
                    romPath = FileUtil.ab() + "Unzipped7-Zip";
                    Directory.SetCurrentDirectory(AppState.car);
                    FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
                    try
                    {
                        StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
                    }
                    catch (Exception)
                    {
                    }
                    // Only .7z archives call ll() after switching into the extraction folder; the
                    // other types only switch folders.
                    if (archiveType == ".7z")
                    {
                        Directory.SetCurrentDirectory(FileUtil.ab() + "\\Unzipped7-Zip");
                        ll();
                    }
                    else
                    {
                        Directory.SetCurrentDirectory(FileUtil.ab() + "Unzipped7-Zip");
                    }
                    // 7za's "e" command extracts without folder structure into the current
                    // directory set above, "-y" answers every prompt with yes, and "-bd" turns off
                    // the progress indicator; StringUtil.v(133) characters in the archive name are
                    // replaced by "?" first.
                    BoolParser.a("\"" + AppState.car + "\\7za.exe\" e -bd -y  \"" + dn(archiveName, EmulatorRegistry.bl) + "\\" + StringUtil.@as(archiveName, StringUtil.v(133), "?") + "\"", 0, true);
                    ed();
                    vq(100);
                    ed();
                    // The current directory is returned to AppState.car so that later relative
                    // work does not run inside the extraction folder.
                    Directory.SetCurrentDirectory(AppState.car);
                    vq(100);
                    ed();
                    break;
                }
            }
        }

        AppState.ip.bwe = "Creating Snaps:";
        AppState.ip.c = "";
        AppState.ip.b = "";
        int emulatorIndex = EmulatorRegistry.bl;
        // File.Create truncates any existing runitgame.bat, so each call writes the batch file
        // from scratch with the asq encoding.
        TextWriter batchWriter = new StreamWriter(File.Create(AppState.car + "\\DATA\\runitgame.bat"), asq);
        batchWriter.WriteLine("");
        // "chcp 65001" switches the console to the UTF-8 code page before any path is used, and is
        // written only when BoolParser.caj is set.
        if (BoolParser.caj)
        {
            batchWriter.WriteLine("chcp 65001");
        }
        bool isShortcut = false;
        // romFolder starts as the emulator's ao folder; archived games switch to the extraction
        // folder only if the game file p really appeared there, while other games use the folder
        // dn gives for p.
        string romFolder = EmulatorRegistry.bf[emulatorIndex].ao;
        if (EmulatorRegistry.bf[emulatorIndex].da)
        {
            if (FileHelper.dhm(FileUtil.ab() + "Unzipped7-Zip\\" + GameList.i[AppState.oq].p))
            {
                romFolder = FileUtil.ab() + "Unzipped7-Zip";
            }
        }
        else
        {
            romFolder = dn(GameList.i[AppState.oq].p, emulatorIndex);
        }
        // romPath is overwritten here, so the value left by the extraction loop never reaches the
        // [rompath] placeholder.
        romPath = romFolder;
        // When ButtonState.e is null, this literal text is what replaces [virtualdrive] in the
        // command line.
        string virtualDrive = "Install ISO Support";
        if (ButtonState.e != null)
        {
            virtualDrive = ButtonState.e[0].ToString();
        }
        string commandLine = StringUtil.ba(EmulatorRegistry.bf[emulatorIndex].cf);

        // Disc images are mounted on a virtual drive when the command line asks for one
        string gameFile = GameList.i[AppState.oq].p;
        // The extension test needs a name longer than four characters that contains a dot, because
        // only the last four characters are compared; e.g. "Game.iso" yields ".iso".
        if (StringUtil.ai(gameFile) > 4 && StringUtil.af(gameFile, ".") > 0)
        {
            string extension = StringUtil.au(StringUtil.aj(gameFile), 4);
            bool HasExtension(string value) => StringCompare.a(extension, value, false) == 0;

            // A .cue file counts as a disc image only through the extra checks on *.bin and *.iso
            // files in romPath; all other listed extensions qualify by name alone.
            if (HasExtension(".isz") || HasExtension(".ccd") || HasExtension(".mdx") || HasExtension(".mdf") || HasExtension(".nrg") || HasExtension(".mds") || HasExtension(".iso") || HasExtension(".bin") || (HasExtension(".cue") && StringUtil.bl(FileHelper.a(romPath, "*.bin")) >= 0) || (HasExtension(".cue") && StringUtil.bl(FileHelper.a(romPath, "*.iso")) >= 0))
            {
                // Disc images are mounted only when the command line contains [virtualdrive] or
                // [-virtualdrive-]; otherwise they are launched without mounting.
                if (StringUtil.af(StringUtil.aj(commandLine), "[virtualdrive]") > 0 | StringUtil.af(StringUtil.aj(commandLine), "[-virtualdrive-]") > 0)
                {
                    // baseName is romPath plus gameFile without its extension; e.g. romPath
                    // "D:\Roms" and gameFile "Game.cue" give "D:\Roms\Game".
                    string baseName = romPath + "\\" + StringUtil.aq(gameFile, 1, StringUtil.ac(gameFile, ".") - 1);
                    string mountPath;
                    string candidate = baseName + ".iso";
                    // For a .cue game, the .cue is mounted when FileUtil.bc accepts a matching
                    // .iso or, failing that, a matching .bin; the non-short-circuit & means bc
                    // runs even for other extensions.
                    if (HasExtension(".cue") & FileUtil.bc(ref candidate))
                    {
                        mountPath = baseName + ".cue";
                    }
                    else
                    {
                        candidate = baseName + ".bin";
                        if (HasExtension(".cue") & FileUtil.bc(ref candidate))
                        {
                            mountPath = baseName + ".cue";
                        }
                        else if (HasExtension(".mds"))
                        {
                            mountPath = baseName + ".mds";
                        }
                        else if (HasExtension(".nrg"))
                        {
                            mountPath = baseName + ".nrg";
                        }
                        else if (HasExtension(".iso"))
                        {
                            mountPath = baseName + ".iso";
                        }
                        else if (HasExtension(".cue"))
                        {
                            mountPath = baseName + ".cue";
                        }
                        else
                        {
                            // Names matched only by extension, such as .isz, .ccd, .mdx, .mdf and
                            // .bin, are mounted under their own file name.
                            mountPath = romPath + "\\" + gameFile;
                        }
                    }
                    FileHelper.h("Mounting: " + mountPath);
                    // If mounting fails, the writer is disposed, bk() is called with errors
                    // ignored, and the method returns before launching anything.
                    if (!bl(mountPath, false, false))
                    {
                        FileHelper.h("Unable to mount ISO. Did you install ISO Support when installing GameEx?");
                        batchWriter.Dispose();
                        try
                        {
                            bk();
                        }
                        catch (Exception)
                        {
                        }
                        return;
                    }
                    // The drive is read again after a successful mount, so the [virtualdrive]
                    // replacement uses the value of ButtonState.e after bl has run.
                    if (ButtonState.e != null)
                    {
                        virtualDrive = ButtonState.e[0].ToString();
                    }
                }
            }
        }

        commandLine = BoolParser.a(commandLine, "[virtualdrive]", virtualDrive);
        // [-virtualdrive-] only triggers mounting and is then removed, while [virtualdrive] is
        // replaced by the drive value.
        commandLine = BoolParser.a(commandLine, "[-virtualdrive-]", "");
        commandLine = BoolParser.a(commandLine, "[romfile]", GameList.i[AppState.oq].p);
        commandLine = BoolParser.a(commandLine, "[rom]", GameList.i[AppState.oq].d);
        commandLine = BoolParser.a(commandLine, "[workingpath]", EmulatorRegistry.bf[emulatorIndex].bk);
        commandLine = BoolParser.a(commandLine, "[snappath]", EmulatorRegistry.bf[emulatorIndex].aw);
        commandLine = BoolParser.a(commandLine, "[videosnappath]", EmulatorRegistry.bf[emulatorIndex].ax);
        commandLine = BoolParser.a(commandLine, "[rompath]", romPath);
        commandLine = BoolParser.a(commandLine, "[app]", AppState.car);
        commandLine = StringUtil.ba(commandLine);
        // A command line that, without quotes, ends in ".lnk" and names an existing file is
        // treated as a shortcut; any exception while checking leaves isShortcut false.
        if (StringCompare.a(StringUtil.aj(StringUtil.au(StringUtil.@as(commandLine, "\"", ""), 4)), ".lnk", false) == 0)
        {
            try
            {
                if (FileHelper.dhm(StringUtil.@as(commandLine, "\"", "")))
                {
                    commandLine = StringUtil.@as(commandLine, "\"", "");
                    isShortcut = true;
                }
            }
            catch (Exception)
            {
            }
        }

        // The batch file runs three steps in order: a StringUtil.al(path, 2) line, a CD into the
        // shortcut's c() folder or the emulator's bk working path, then the command.
        string workingDrive;
        if (isShortcut)
        {
            avy = new ShortcutFile(commandLine);
            batchWriter.WriteLine(StringUtil.al(avy.c(), 2));
            workingDrive = StringUtil.al(avy.c(), 2);
            batchWriter.WriteLine("CD \"" + avy.c() + "\"");
        }
        else
        {
            batchWriter.WriteLine(StringUtil.al(EmulatorRegistry.bf[emulatorIndex].bk, 2));
            workingDrive = StringUtil.al(EmulatorRegistry.bf[emulatorIndex].bk, 2);
            batchWriter.WriteLine("CD \"" + EmulatorRegistry.bf[emulatorIndex].bk + "\"");
        }
        if (isShortcut)
        {
            // Shortcut arguments from avy.a() are appended after the quoted target d() only when
            // they are non-empty.
            if (StringCompare.a(avy.a().ToString(), "", false) != 0)
            {
                batchWriter.WriteLine("\"" + avy.d() + "\" " + avy.a());
            }
            else
            {
                batchWriter.WriteLine("\"" + avy.d() + "\"");
            }
        }
        else
        {
            batchWriter.WriteLine(commandLine);
        }
        batchWriter.Flush();
        batchWriter.Close();
        batchWriter.Dispose();

        // fullCommand is only written to the log; the program that actually runs is the batch file
        // named in batchCommand.
        string fullCommand = "cmd.exe /c " + workingDrive + " " + commandLine;
        string batchCommand = "\"" + AppState.car + "\\DATA\\runitgame.bat\"";
        FileHelper.h("Running: " + fullCommand);
        commandLine = StringUtil.aj(commandLine);
        ed();
        Thread.Sleep(50);
        Thread.Sleep(50);
        ed();
        vq(50);
        ed();
        vq(50);
        ed();
        vq(50);
        ed();
        ed();
        vq(50);
        ed();
        vq(50);
        ed();
        vq(50);
        ed();
        ed();
        // The form is hidden before the batch file is started.
        base.Visible = false;
        ed();
        ed();
        vq(100);
        ed();
        InputState2.bf = "";

        // Work out the name of the emulator process so it can be closed afterwards
        string TrimLeading(string value)
        {
            // Removes up to nine leading spaces and then up to nine leading dots; e.g. " .mame"
            // becomes "mame", but ". mame" keeps its space because dots are removed only after
            // spaces.
            for (int i = 0; i < 9; i++)
            {
                if (StringCompare.a(StringUtil.aq(value, 1, 1), " ", false) == 0)
                {
                    value = StringUtil.ap(value, 2);
                }
            }
            for (int i = 0; i < 9; i++)
            {
                if (StringCompare.a(StringUtil.aq(value, 1, 1), ".", false) == 0)
                {
                    value = StringUtil.ap(value, 2);
                }
            }
            return value;
        }

        string executableName = "";
        if (StringUtil.af(commandLine, ".exe") > 0)
        {
            // The name is everything before the first ".exe", with quotes removed and any folder
            // path up to the last slash dropped; it is compared only case-insensitively against
            // process names below.
            executableName = StringUtil.aq(commandLine, 1, StringUtil.af(commandLine, ".exe") - 1);
            // Example: "\"C:\Emu\mame.exe\" -rom x" is cut to "\"C:\Emu\mame", loses its quotes,
            // and after the folder is dropped becomes "mame".
            executableName = StringUtil.@as(executableName, "\"", "");
            executableName = StringUtil.@as(executableName, "/", "\\");
            executableName = StringUtil.ap(executableName, StringUtil.ac(executableName, "\\") + 1);
            executableName = TrimLeading(executableName);
        }
        else if (StringUtil.af(StringUtil.ba(commandLine), " ") > 0)
        {
            // Without ".exe", the first space-delimited word is used, with any folder dropped; if
            // the command line has neither, executableName stays empty.
            executableName = StringUtil.aq(StringUtil.ba(commandLine), 1, StringUtil.af(StringUtil.ba(commandLine), " ") - 1);
            executableName = StringUtil.@as(executableName, "/", "\\");
            executableName = StringUtil.ap(executableName, StringUtil.ac(executableName, "\\") + 1);
            executableName = TrimLeading(executableName);
        }
        // For shortcuts, the target path d() decides the name instead: the part after the last
        // FileHelper.caz is kept, the extension is removed, and the ShortcutFile is disposed.
        if (isShortcut)
        {
            if (StringUtil.af(avy.d(), FileHelper.caz) > 0)
            {
                executableName = StringUtil.aj(StringUtil.ap(avy.d(), StringUtil.ac(avy.d(), FileHelper.caz) + 1));
            }
            else
            {
                executableName = StringUtil.aj(avy.d());
            }
            executableName = Path.GetFileNameWithoutExtension(executableName);
            avy.Dispose();
        }

        // Both flags together add vq(11000) before the batch file is started.
        if (recordVideo & delayStart)
        {
            ed();
            vq(11000);
        }

        try
        {
            // The value returned by BoolParser.a is used as a process ID; if that process has
            // already exited, GetProcessById throws, and the outer catch skips the rest, including
            // the wait and the closing of processes.
            string processName = Process.GetProcessById(BoolParser.a("cmd.exe /c " + batchCommand, 0, false)).ProcessName;
            // The number of processes sharing the started process's name is the baseline that
            // later shows whether the game has exited.
            int processCount = StringUtil.bl(Process.GetProcessesByName(processName));
            // The extra program in bu is started with [apppath] replaced by AppState.car, and any
            // failure is ignored.
            if (StringCompare.a(EmulatorRegistry.bf[emulatorIndex].bu, "", false) != 0)
            {
                FileHelper.h("Also Launching: \"" + StringUtil.@as(StringUtil.aj(EmulatorRegistry.bf[emulatorIndex].bu), "[apppath]", AppState.car) + "\"");
                try
                {
                    BoolParser.a("\"" + StringUtil.ba(StringUtil.@as(StringUtil.aj(EmulatorRegistry.bf[emulatorIndex].bu), "[apppath]", AppState.car)) + "\"", 1, false);
                }
                catch (Exception)
                {
                }
            }
            // When bn is set, vq(bm) runs first and then ss(bn, true), with errors ignored.
            if (StringCompare.a(EmulatorRegistry.bf[emulatorIndex].bn, "", false) != 0)
            {
                ed();
                try
                {
                    vq(EmulatorRegistry.bf[emulatorIndex].bm);
                    ed();
                    ss(EmulatorRegistry.bf[emulatorIndex].bn, true);
                    ed();
                    vq(100);
                    ed();
                }
                catch (Exception)
                {
                }
            }
            vq(1000);
            ed();
            vq(500);
            ed();
            // If AppState.a() is false, AppState.lv is set and the method returns at once,
            // skipping the capture, the process closing and the final bk().
            if (!AppState.a())
            {
                AppState.lv = true;
                return;
            }

            bool gameExited = false;
            try
            {
                // A change from the baseline count is taken to mean the game has already gone, so
                // no capture is made and no process is closed.
                if (StringUtil.bl(Process.GetProcessesByName(processName)) != processCount || StringUtil.bl(Process.GetProcessesByName(processName)) < 0)
                {
                    gameExited = true;
                }
                else
                {
                    // Archived games are saved under AppState.ek, and other games under their d
                    // value.
                    string snapName = EmulatorRegistry.bf[emulatorIndex].da ? AppState.ek : GameList.i[AppState.oq].d;
                    if (!recordVideo)
                    {
                        // Any cr value other than 99 gives a timed wait of cr/1000 seconds;
                        // Convert.ToInt32 rounds half to even, so 2500 gives 2 and 3500 gives 4.
                        if (BackgroundImages.cr != 99)
                        {
                            DateTime startTime = StringUtil.bt();
                            DateTime endTime = StringUtil.bo(9, Convert.ToInt32(BackgroundImages.cr / 1000d), startTime);
                            bool cancelled = false;
                            while (DateTime.Compare(StringUtil.bt(), endTime) < 0)
                            {
                                vq(50);
                                ed();
                                // nv(), a non-zero InputState.ax(166) or ax(27), or "BACK" in
                                // InputState2.ch ends the wait early and cancels the snapshot.
                                if (nv() || InputState.ax(166) != 0 || InputState.ax(27) != 0 || StringCompare.a(InputState2.ch, "BACK", false) == 0)
                                {
                                    cancelled = true;
                                    break;
                                }
                            }
                            if (!cancelled)
                            {
                                vx(EmulatorRegistry.bf[emulatorIndex].aw + "\\" + snapName + ".png", ImageFormat.Png);
                            }
                        }
                        else
                        {
                            // With cr set to 99, the wait has no time limit and ends only on
                            // ax(166), ax(27) or nv(); this loop does not check BACK, and the
                            // snapshot is always saved afterwards.
                            do
                            {
                                vq(50);
                                ed();
                            }
                            while (InputState.ax(166) == 0 && InputState.ax(27) == 0 && !nv());
                            vx(EmulatorRegistry.bf[emulatorIndex].aw + "\\" + snapName + ".png", ImageFormat.Png);
                        }
                    }
                    else
                    {
                        DateTime startTime = StringUtil.bt();
                        // Video capture always uses a fixed value of 20 with StringUtil.bo and can
                        // be cancelled in the same way as the timed snapshot.
                        DateTime endTime = StringUtil.bo(9, 20d, startTime);
                        bool cancelled = false;
                        while (DateTime.Compare(StringUtil.bt(), endTime) < 0)
                        {
                            vq(50);
                            ed();
                            if (nv() || InputState.ax(166) != 0 || InputState.ax(27) != 0 || StringCompare.a(InputState2.ch, "BACK", false) == 0)
                            {
                                cancelled = true;
                                break;
                            }
                        }
                        if (!cancelled)
                        {
                            try
                            {
                                // MediaPlayer.h is cleared before MediaPlayer.a is called with the
                                // MP4 path in the video snap folder; any failure is ignored.
                                MediaPlayer.h = false;
                                MediaPlayer.a(EmulatorRegistry.bf[emulatorIndex].ax + "\\" + snapName + ".mp4", true);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    ed();
                    vq(100);
                    ed();
                }
            }
            catch (Exception)
            {
            }

            // Closing runs two passes over fresh process lists, matching names through
            // StringUtil.ak against executableName; the second pass catches matching processes
            // that are still listed after the first.
            if (!gameExited)
            {
                try
                {
                    Process[] processes = Process.GetProcesses();
                    for (int index = 0; index < processes.Length; index++)
                    {
                        Process process = processes[index];
                        if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(executableName), false) == 0)
                        {
                            // In this pass CloseMainWindow has no try block of its own, so an
                            // exception here leaves the whole closing block, including the second
                            // pass.
                            process.CloseMainWindow();
                            ed();
                            vq(400);
                            ed();
                            vq(400);
                            ed();
                            vq(500);
                            try
                            {
                                // Kill, Close and Dispose each have their own try, so a failure in
                                // one still lets the next step run.
                                process.Kill();
                                vq(500);
                                ed();
                                vq(400);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                process.Close();
                                vq(500);
                                ed();
                                vq(400);
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                process.Dispose();
                                vq(400);
                                ed();
                                vq(400);
                            }
                            catch (Exception)
                            {
                            }
                            vq(300);
                            ed();
                            vq(300);
                        }
                    }
                    vq(400);
                    ed();
                    try
                    {
                        Process[] remaining = Process.GetProcesses();
                        for (int index = 0; index < remaining.Length; index++)
                        {
                            Process process = remaining[index];
                            if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(executableName), false) == 0)
                            {
                                try
                                {
                                    process.CloseMainWindow();
                                    ed();
                                    vq(300);
                                    ed();
                                    vq(300);
                                    ed();
                                    vq(500);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    process.Kill();
                                    vq(400);
                                    ed();
                                    vq(400);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    process.Close();
                                    vq(400);
                                    ed();
                                    vq(400);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    process.Dispose();
                                    vq(500);
                                    ed();
                                    vq(500);
                                }
                                catch (Exception)
                                {
                                }
                                vq(400);
                                ed();
                                vq(400);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        catch (Exception)
        {
        }

        // bk() runs at the end, both after a capture and after any exception above; it is skipped
        // only by the early return when AppState.a() is false.
        try
        {
            bk();
        }
        catch (Exception)
        {
        }
    }
}

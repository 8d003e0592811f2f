/*
 * Builds the in-memory game list from MAME's XML machine listing in two passes over the data. The
 * first pass reads the listing from one of three sources: a bundled file when the stored version
 * equals 0.78, a configured custom file, or the standard output of MAME run with -listxml. From
 * that listing it stores lines accepted by IsListInfoLineNeeded in the listInfoLines field, and
 * notes whether any device references or coin inputs appear. If Zinc is enabled, a batch file runs
 * it to collect game names, and matching MAME entries are later given system type -1. The second
 * pass walks the stored lines one entry at a time, filling GameList.Games slots indexed by count,
 * and reclaims slots of entries that fail the checks. ReadXmlAttribute and AppendControlType are
 * small string helpers used while filling each entry.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Returns false only when the MAME process cannot be started, and true otherwise. A sixth read
    /// exception in the first pass is thrown to the caller. All results land in listInfoLines,
    /// GameList and EmulatorRegistry rather than in the return value.
    /// </summary>
    private bool BuildGameList()
    {
        int readCount = 0;
        StreamReader listReader = null;
        // When true, entries whose source file is decocass are flagged in the second pass and
        // dropped when the next entry starts.
        bool perfectCab = false;
        if (BoolParser.Parse(ConfigReader.Read("PerfectCab", "false")))
        {
            perfectCab = true;
        }

        // Tab characters are stripped from stored lines and from extracted values before any
        // comparison is made.
        string tab = StringUtil.Chr(9);
        // Each flag is set in the first pass if any stored line has a device reference or a coin
        // input. When a flag is set, every entry in the second pass must show the same item to be
        // kept.
        bool hasDeviceRefs = false;
        bool hasCoinInputs = false;
        FileHelper.Log("Opening Listinfo.xml");
        // Stored lines start at index 1, so slot 0 is never written.
        int lineIndex = 1;
        string mameVersion = AppState.Settings.Read("INTERNAL", "MAMEVersion", "");
        // The minor version is the text after the first dot. For "0.162" the dot is at 2, reading
        // starts at 3 and the result is 162. With no dot, a trailing dot or an unparsable tail,
        // the value stays 100, which is below 162, so device references are then not counted.
        int minorVersion = 100;
        int dotPos = StringUtil.InStr(mameVersion, ".");
        if (dotPos > 0 && dotPos < StringUtil.Len(mameVersion))
        {
            dotPos++;
            try
            {
                minorVersion = int.Parse(StringUtil.Mid(mameVersion, dotPos));
            }
            catch (Exception)
            {
            }
        }

        bool skipMachine = false;
        string line = "";
        int readErrors = 0;
        FileHelper.Log("Reading ListInfo.xml");
        SetStatus("Reading MAME list info");
        int percent = 1;
        // The process is configured here but started only when neither the bundled file nor the
        // custom file is used. It is disposed after the first pass whether or not it ran.
        var mameProcess = new Process();
        var startInfo = new ProcessStartInfo();
        startInfo.FileName = CoreInfo.MameFolder + "\\" + CoreInfo.MameExe;
        startInfo.RedirectStandardOutput = true;
        startInfo.UseShellExecute = false;
        startInfo.CreateNoWindow = true;
        mameProcess.StartInfo = startInfo;
        mameProcess.StartInfo.Arguments = "-listxml";
        // Both file-based sources switch ROM verification off. Only the live MAME output leaves
        // that setting unchanged.
        if (StringCompare.Compare(mameVersion, "0.78", false) == 0)
        {
            listReader = FileHelper.OpenReader(AppState.AppFolder + "\\DATA\\mame2003.xml");
            AppState.VerifyRoms = false;
        }
        else
        {
            string customList = ConfigReader.Read("CustomListXML", "");
            if (FileUtil.FileExists(ref customList))
            {
                // The setting is read again for opening, so any change FileExists makes to
                // customList through ref is not used.
                listReader = FileHelper.OpenReader(ConfigReader.Read("CustomListXML", ""));
                AppState.VerifyRoms = false;
            }
            else
            {
                try
                {
                    // If the start fails, the method logs and returns false before reading
                    // anything.
                    mameProcess.Start();
                }
                catch (Exception)
                {
                    FileHelper.Log("ERROR: Listinfo.xml not MeCreated");
                    return false;
                }

                // A fresh listing taken from MAME also removes gamelist.txt from DATA if it
                // exists.
                if (FileHelper.FileExists(AppState.AppFolder + "\\DATA\\gamelist.txt"))
                {
                    FileHelper.DeleteFile(AppState.AppFolder + "\\DATA\\gamelist.txt");
                }
            }
        }

        Pause(500);
        bool endOfList = false;
        while (true)
        {
            try
            {
                line = "";
                // Blank lines are skipped. A null read means the source is exhausted and ends the
                // first pass. When reading MAME's output, ReadLine blocks until a line arrives or
                // the stream closes.
                while (StringCompare.Compare(line, "", false) == 0)
                {
                    if (listReader != null)
                    {
                        line = listReader.ReadLine();
                    }
                    else
                    {
                        line = mameProcess.StandardOutput.ReadLine();
                    }

                    if (line == null)
                    {
                        Pause(10);
                        endOfList = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are counted over the whole pass, not consecutively, so the sixth one
                // throws. After a caught exception the loop goes on and examines whatever line
                // held before the failure.
                readErrors++;
                if (readErrors > 5)
                {
                    throw new Exception("Error reading file exception.");
                }
            }

            if (endOfList)
            {
                break;
            }

            string upperLine = line.ToUpper();
            // Each start line advances the progress counter and decides skipMachine, which then
            // governs every following line until the next start line. One percent is added every
            // 401 machine lines (every 701 game lines in older listings), and the shown value is
            // capped at 99.
            if (upperLine.Contains("MACHINE NAME="))
            {
                readCount++;
                if (readCount > 400)
                {
                    readCount = 0;
                    percent++;
                    if (percent > 99)
                    {
                        percent = 99;
                    }

                    SetStatus("Reading MAME list info (" + StringUtil.Trim(ObjectText.FromNumber(percent)) + "%)");
                }

                // A mechanical or BIOS machine is dropped together with its start line and all its
                // child lines, since skipMachine stays true until another start line arrives.
                if (upperLine.Contains("ISMECHANICAL=\"YES\""))
                {
                    skipMachine = true;
                }
                else if (upperLine.Contains("ISBIOS=\"YES\""))
                {
                    skipMachine = true;
                }
                else
                {
                    skipMachine = false;
                }
            }
            else if (upperLine.Contains("GAME NAME="))
            {
                readCount++;
                if (readCount > 700)
                {
                    readCount = 0;
                    percent++;
                    if (percent > 99)
                    {
                        percent = 99;
                    }

                    SetStatus("Reading MAME list info (" + StringUtil.Trim(ObjectText.FromNumber(percent)) + "%)");
                }

                if (upperLine.Contains("ISMECHANICAL=\"YES\""))
                {
                    skipMachine = true;
                }
                else if (upperLine.Contains("ISBIOS=\"YES\""))
                {
                    skipMachine = true;
                }
                else
                {
                    skipMachine = false;
                }
            }

            if (!skipMachine)
            {
                string lowerLine = line.ToLower();
                // The coin and device flags below look only at lines this filter accepts.
                if (IsListInfoLineNeeded(upperLine, lowerLine))
                {
                    if (lowerLine.Contains("<input players=") && lowerLine.Contains(" coins="))
                    {
                        hasCoinInputs = true;
                    }

                    // Device references count only when the minor version is at least 162. The
                    // default of 100 therefore leaves hasDeviceRefs false.
                    if (lowerLine.Contains("<device_ref name") && minorVersion >= 162)
                    {
                        hasDeviceRefs = true;
                    }

                    listInfoLines[lineIndex] = line;
                    lineIndex++;
                    // When the next index passes the upper bound, the store is replaced through
                    // ArrayHelper.CopyArray with an array whose upper bound is lineIndex + 6000.
                    // For example, at upper bound 10000 with lineIndex 10001, the new upper bound
                    // is 16001.
                    if (lineIndex > StringUtil.UBound(listInfoLines))
                    {
                        listInfoLines = (string[])ArrayHelper.CopyArray(listInfoLines, new string[lineIndex + 6000 + 1]);
                    }
                }
            }
        }

        FileHelper.Log("Reading ListInfo.xml - DONE");
        // WaitForExit applies only when MAME's output was read. The process object is disposed
        // even if it never started.
        if (listReader == null)
        {
            mameProcess.WaitForExit();
        }

        mameProcess.Dispose();
        if (listReader != null)
        {
            try
            {
                listReader.Close();
            }
            catch (Exception)
            {
            }

            try
            {
                listReader.Dispose();
            }
            catch (Exception)
            {
            }

            listReader = null;
        }

        // The array is cut to upper bound lineIndex, which is one past the last stored line, so
        // the final slot holds no stored line.
        listInfoLines = (string[])ArrayHelper.CopyArray(listInfoLines, new string[lineIndex + 1]);
        // Zinc names are stored as ;name; pairs, for example ";abc;;def;". A lookup of ";name;"
        // then matches whole names only.
        string zincNames = "";
        if (EmulatorRegistry.ZincEnabled)
        {
            string drive = "";
            FileHelper.Log("Getting Zinc Game list (50%)");
            SetStatus("Getting Zinc Game list");
            // The batch changes to the Zinc drive and folder, then runs the list command with its
            // output redirected to zinclist.dat in the MAME folder.
            StreamWriter batch = FileHelper.CreateWriter(AppState.AppFolder + "\\DATA\\runit.bat");
            batch.WriteLine("@ECHO OFF");
            // The drive line is written only when the folder begins with one character followed by
            // a colon.
            if (StringUtil.Like(EmulatorRegistry.ZincFolder, "?[:]*"))
            {
                batch.WriteLine(StringUtil.Left(EmulatorRegistry.ZincFolder, 2));
                drive = StringUtil.Left(EmulatorRegistry.ZincFolder, 2);
            }

            batch.WriteLine("CD \"" + EmulatorRegistry.ZincFolder + "\"");
            batch.WriteLine(EmulatorRegistry.ZincExe + " --list-games > \"" + CoreInfo.MameFolder + "\\zinclist.dat\"");
            batch.Flush();
            batch.Close();
            // commandText is only logged; the command that actually runs is the batch file.
            string commandText = drive + " " + EmulatorRegistry.ZincFolder + "\\" + EmulatorRegistry.ZincExe + " --list-games > " + CoreInfo.MameFolder + "\\zinclist.dat\"";
            string batchPath = "\"" + AppState.AppFolder + "\\DATA\\runit.bat\"";
            FileHelper.Log("Running: " + commandText);
            BoolParser.RunCommand("cmd.exe /c " + batchPath, 0, true);
            // A one-second pause follows the command before the output file is checked.
            Pause(1000);
            var zincList = new EmulatorDatabase(CoreInfo.MameFolder + "\\zinclist.dat");
            string zincLine = "";
            int zincIndex = 1;
            if (zincList.Exists())
            {
                StreamReader zincReader = null;
                try
                {
                    // The first line of zinclist.dat is read and thrown away, and "start" only
                    // makes the loop condition true on entry. If opening fails, Zinc is turned off
                    // and zincReader stays null, so the first ReadLine in the loop throws into the
                    // outer catch.
                    try
                    {
                        zincReader = FileHelper.OpenReader(CoreInfo.MameFolder + "\\zinclist.dat");
                        zincLine = zincReader.ReadLine();
                        zincLine = "start";
                    }
                    catch (Exception)
                    {
                        FileHelper.Log("Error: Could not open zinclist.dat");
                        FileHelper.Log("Turning off Zinc support");
                        EmulatorRegistry.ZincEnabled = false;
                    }

                    while (StringCompare.Compare(zincLine, "", false) != 0)
                    {
                        // Parsing stops at the first blank or spaces-only line.
                        zincLine = StringUtil.Trim(zincReader.ReadLine());
                        if (StringCompare.Compare(StringUtil.Replace(zincLine, " ", ""), "", false) == 0)
                        {
                            break;
                        }

                        // Id is the number before the first space. Name is the text after "[" up
                        // to the first comma when ", " is present, and otherwise up to "]". "12
                        // [abc, def]" gives Id 12 and Name abc, and "12 [abc]" also gives abc.
                        EmulatorRegistry.ZincGames[zincIndex].Id = int.Parse(StringUtil.Mid(zincLine, 1, StringUtil.InStr(zincLine, " ") - 1));
                        if (StringUtil.InStr(zincLine, ", ") > 1)
                        {
                            EmulatorRegistry.ZincGames[zincIndex].Name = StringUtil.Mid(zincLine, StringUtil.InStr(zincLine, "[") + 1, StringUtil.InStr(zincLine, ",") - 1 - StringUtil.InStr(zincLine, "["));
                        }
                        else
                        {
                            EmulatorRegistry.ZincGames[zincIndex].Name = StringUtil.Mid(zincLine, StringUtil.InStr(zincLine, "[") + 1, StringUtil.InStr(zincLine, "]") - 1 - StringUtil.InStr(zincLine, "["));
                        }

                        zincNames = zincNames + ";" + EmulatorRegistry.ZincGames[zincIndex].Name + ";";
                        zincIndex++;
                    }
                }
                catch (Exception)
                {
                    // A parse failure turns Zinc off, but names already collected in zincNames
                    // still mark MAME entries -1 in the second pass, because that lookup does not
                    // test ZincEnabled.
                    FileHelper.Log("Error while processing Zinc Game List");
                    FileHelper.Log("Turning off Zinc support");
                    EmulatorRegistry.ZincEnabled = false;
                }
                finally
                {
                    if (zincReader != null)
                    {
                        zincReader.Close();
                    }
                }
            }
            else
            {
                FileHelper.Log("ERROR: Zinclist.dat not MeCreated");
                FileHelper.Log("Turning off Zinc support");
                EmulatorRegistry.ZincEnabled = false;
            }
        }

        // hasDisplay, hasRoms, hasDevices, hasCoins and skipEntry describe the entry being filled.
        // They are checked when the next entry starts, and once more after the loop.
        bool hasDisplay = false;
        GameList.Clear();
        bool skipEntry = false;
        lineIndex = 1;
        // count is the GameList.Games slot of the current entry. It starts at 0, so the first
        // entry goes into slot 1.
        int count = 0;
        int gamesSinceStatus = 0;
        FileHelper.Log("Processing ListInfo.xml");
        SetStatus("Processing MAME list info (85%)");
        bool hasRoms = false;
        bool hasDevices = false;
        bool hasCoins = false;
        while (true)
        {
            string add = StringUtil.Replace(listInfoLines[lineIndex], tab, "");
            string lower = StringUtil.LCase(add);
            string upper = StringUtil.UCase(add);
            // An entry starts at a game or machine line that is not BIOS, mechanical, device or
            // non-runnable. Any other line reaching this point, including the child lines of a
            // rejected machine, is stepped over until a valid start line is found.
            bool isEntry = (upper.Contains("GAME NAME=") || upper.Contains("MACHINE NAME=")) && !lower.Contains("isbios=\"yes\"") && !lower.Contains("ismechanical=\"yes\"") && !lower.Contains("isdevice=\"yes\"") && !lower.Contains("runnable=\"no\"");
            if (!isEntry)
            {
                lineIndex++;
                // Scanning stops once the index reaches the upper bound, so the empty final slot
                // is not evaluated here.
                if (lineIndex < StringUtil.UBound(listInfoLines))
                {
                    continue;
                }

                break;
            }

            // The previous entry is dropped if it lacks ROMs, lacks a required device reference or
            // coin input, or was flagged. An entry without a display was already reset at its
            // driver line, and the hasDisplay test keeps its slot from being taken back a second
            // time.
            if ((!hasRoms || !hasDevices || !hasCoins || skipEntry) && count > 0)
            {
                if (hasDisplay)
                {
                    GameList.Games[count].Name = "";
                    GameList.Games[count].Description = "";
                    GameList.Games[count] = default(GameList.GameEntry);
                    count--;
                }
            }

            skipEntry = false;
            hasRoms = false;
            // Device and coin checks start unmet only when the first pass saw them somewhere;
            // otherwise each entry starts with them satisfied.
            if (hasDeviceRefs)
            {
                hasDevices = false;
            }
            else
            {
                hasDevices = true;
            }

            if (hasCoinInputs)
            {
                hasCoins = false;
            }
            else
            {
                hasCoins = true;
            }

            gamesSinceStatus++;
            hasDisplay = false;
            count++;
            // For the line x sourcefile="ab.c", SOURCEFILE is found at 3, the next quote is at 14,
            // so the value starts at 15. The closing quote at 19 gives a length of 4 and the value
            // ab.c, which is stored in lowercase.
            int sourceStart = StringUtil.InStr(upper, "SOURCEFILE");
            if (sourceStart > 0)
            {
                sourceStart = StringUtil.InStrAt(sourceStart + 1, add, "\"") + 1;
                if (sourceStart > 0)
                {
                    int sourceLength = StringUtil.InStrAt(sourceStart + 1, add, "\"") - sourceStart;
                    if (sourceLength > 0)
                    {
                        GameList.SourceFiles[count] = StringUtil.LCase(StringUtil.Mid(add, sourceStart, sourceLength));
                    }
                }
            }

            // The whole line is searched, so a listed source name anywhere on it sets the starting
            // type. Later steps can still override it.
            if (lower.Contains("neogeo.c") || lower.Contains("neodriv.h") || lower.Contains("neodrvr.c") || lower.Contains("neogeo.inc") || lower.Contains("neodrvr.inc") || lower.Contains("neogeo_noslot.c"))
            {
                GameList.Games[count].SystemType = 1000;
            }

            if (lower.Contains("cps1.c") || lower.Contains("cps1.inc") || lower.Contains("cps2.c") || lower.Contains("cps2.inc") || lower.Contains("cps3.c") || lower.Contains("cps3.inc"))
            {
                GameList.Games[count].SystemType = 2000;
            }

            if (perfectCab && lower.Contains("decocass.c") | lower.Contains("decocass.inc"))
            {
                hasRoms = false;
                hasDevices = false;
                skipEntry = true;
            }

            // The name is the first quoted value after the first "=" on the raw line. For <machine
            // name="pacman", the "=" is at 14, the value starts at 16, and the quote found 7
            // characters later gives the 6-character value pacman.
            string raw = listInfoLines[lineIndex];
            int namePos = 1;
            namePos = namePos + StringUtil.InStrAt(1, StringUtil.Mid(raw, namePos), "=") + 1;
            add = StringUtil.Replace(StringUtil.Mid(raw, namePos, StringUtil.InStrAt(1, StringUtil.Mid(raw, namePos), "\"") - 1), tab, "");
            // Quotes, surrounding spaces, inner spaces and tabs are all removed around the
            // CleanText and CleanFileName calls.
            GameList.Games[count].Name = StringUtil.Replace(StringUtil.CleanFileName(StringUtil.CleanText(StringUtil.Trim(StringUtil.Replace(add, "\"", "")))), " ", "");
            GameList.Games[count].Name = StringUtil.Replace(GameList.Games[count].Name, tab, "");
            // When these emulator flags are on, the listed names get type 1991 here or 1990 below,
            // replacing any type derived from the source file.
            if (EmulatorRegistry.Model2Enabled)
            {
                switch (StringUtil.LCase(GameList.Games[count].Name))
                {
                    case "daytona": case "dayton93": case "daytonas": case "daytonat": case "daytonagtx": case "daytonam":
                    case "desert": case "vcop": case "doaa": case "dynamcop": case "dyndeka2": case "manxtt":
                    case "motoraid": case "pltkidsa": case "srallyc": case "srallycb": case "srallyp": case "skytargt":
                    case "vcop2": case "vf2o": case "vf2a": case "vf2b": case "vf2": case "zeroguna":
                    case "doa": case "dynabb": case "dynmcopb": case "dyndek2b": case "fvipers": case "gunblade":
                    case "indy500d": case "indy500": case "lastbrnx": case "lastbrnj": case "pltkids": case "rchase2":
                    case "schamp": case "sfight": case "sgt24h": case "vstrikro": case "vstriker": case "vonj":
                    case "von": case "zerogunj": case "zerogun": case "bel": case "dynmcopc": case "hotd":
                    case "overrev": case "skisuprg": case "stcc": case "stcce": case "segawski": case "topskatr":
                    case "topskatu": case "waverunr": case "lastbexp": case "lastbrxa": case "waverunn": case "daynmax":
                    case "daytnsat": case "daytntus": case "doab": case "pltkidsb": case "vstrikra": case "vonusa":
                        GameList.Games[count].SystemType = 1991;
                        break;
                }
            }

            if (EmulatorRegistry.Model3Enabled)
            {
                switch (StringUtil.LCase(GameList.Games[count].Name))
                {
                    case "bass": case "daytona2": case "dayto2pe": case "dirtdvls": case "dirtdvlsa": case "eca":
                    case "ecax": case "fvipers2": case "getbass": case "harley": case "harleyb": case "lamachin":
                    case "lemans24": case "lostwsga": case "magtruck": case "oceanhun": case "scud": case "scuda":
                    case "scudj": case "scudp": case "scudp1": case "skichamp": case "spikeofe": case "spikeout":
                    case "srally2": case "srally2x": case "swtrilgy": case "swtrilgya": case "vf3": case "vf3a":
                    case "vf3tb": case "von2": case "von254g": case "vs2": case "vs215": case "vs215o":
                    case "vs298": case "vs29815": case "vs299": case "vs299a": case "vs299b": case "vs2v991":
                        GameList.Games[count].SystemType = 1990;
                        break;
                }
            }

            // The three listed names and any name found in zincNames are set to -1. A zincNames
            // match also requires a non-empty name.
            if (GameList.Games[count].SystemType != -1)
            {
                string gameName = StringUtil.LCase(GameList.Games[count].Name);
                if (StringCompare.Compare(gameName, "mrdrillr", false) == 0 || StringCompare.Compare(gameName, "tekken3", false) == 0 || StringCompare.Compare(gameName, "ehrgeiz", false) == 0)
                {
                    GameList.Games[count].SystemType = -1;
                }

                if (StringUtil.InStr(zincNames, ";" + StringUtil.LCase(GameList.Games[count].Name) + ";") > 0 & StringCompare.Compare(GameList.Games[count].Name, "", false) != 0)
                {
                    GameList.Games[count].SystemType = -1;
                }
            }

            add = StringUtil.Replace(listInfoLines[lineIndex], tab, "");
            // ReadXmlAttribute matches the attribute case-insensitively but returns the value in
            // its original case.
            if (add.ToLower().Contains("cloneof"))
            {
                GameList.Games[count].CloneOf = ReadXmlAttribute(add, "cloneof", tab);
            }

            add = StringUtil.Replace(listInfoLines[lineIndex], tab, "");
            if (add.ToLower().Contains("romof"))
            {
                GameList.Games[count].RomOf = ReadXmlAttribute(add, "romof", tab);
            }

            // The status refreshes once every 51 entries and shows the current count.
            if (gamesSinceStatus > 50)
            {
                gamesSinceStatus = 0;
                SetStatus("Processing MAME list info  (Game: " + StringUtil.Trim(ObjectText.FromNumber(count)) + ")");
            }

            bool nextEntry = false;
            // This loop consumes the entry's child lines. It stops at the next start line without
            // consuming it, leaving lineIndex there for the outer loop, or it stops at the upper
            // bound.
            while (true)
            {
                lineIndex++;
                if (lineIndex > StringUtil.UBound(listInfoLines))
                {
                    break;
                }

                line = StringUtil.Replace(listInfoLines[lineIndex], tab, "");
                if (line == null || StringCompare.Compare(line, "", false) == 0)
                {
                    continue;
                }

                add = line;
                lower = line.ToLower();
                upper = line.ToUpper();
                if (lower.Contains("<rom name="))
                {
                    hasRoms = true;
                }

                // A device reference that mentions a screen does not satisfy the device
                // requirement.
                if (lower.Contains("<device_ref name=") & !lower.Contains("screen"))
                {
                    hasDevices = true;
                }

                if (lower.Contains("<input players=") & lower.Contains(" coins="))
                {
                    hasCoins = true;
                }

                if (upper.Contains("GAME NAME=") || upper.Contains("MACHINE NAME="))
                {
                    nextEntry = true;
                    break;
                }

                if (upper.Contains("<DESCRIPTION>"))
                {
                    // Tags and quotes are removed, &#179; becomes 3, &amp; becomes &, and &lt; and
                    // &gt; are dropped.
                    string description = StringUtil.Trim(StringUtil.Replace(StringUtil.Replace(add, "<description>", ""), "</description>", ""));
                    description = StringUtil.Replace(description, "\"", "");
                    description = StringUtil.Replace(description, "&#179;", "3");
                    description = StringUtil.Replace(description, "&amp;", "&");
                    description = StringUtil.Replace(description, "&lt;", "");
                    description = StringUtil.Replace(description, "&gt;", "");
                    GameList.Games[count].Description = description;
                }

                if (upper.Contains("<YEAR>"))
                {
                    string year = StringUtil.Trim(StringUtil.Replace(StringUtil.Replace(add, "<year>", ""), "</year>", ""));
                    year = StringUtil.Replace(year, "\"", "");
                    // Only a five-character year ending in "?" is trimmed, so "1985?" becomes 1985
                    // while "198?" stays as it is.
                    if (StringUtil.Len(year) == 5 && StringCompare.Compare(StringUtil.Mid(year, 5, 1), "?", false) == 0)
                    {
                        year = StringUtil.Mid(year, 1, 4);
                    }

                    GameList.Games[count].Year = year;
                }
                else if (lineIndex == StringUtil.UBound(listInfoLines))
                {
                    break;
                }

                if (lower.Contains("<manufacturer>"))
                {
                    string manufacturer = StringUtil.Trim(StringUtil.Replace(StringUtil.Replace(add, "<manufacturer>", ""), "</manufacturer>", ""));
                    manufacturer = StringUtil.Replace(manufacturer, "\"", "");
                    manufacturer = StringUtil.Replace(StringUtil.Replace(manufacturer, "&lt;", ""), "&gt;", "");
                    GameList.Games[count].Manufacturer = CleanManufacturer(StringUtil.Replace(manufacturer, "&amp;", "&"));
                }

                if (lower.Contains("<disk name="))
                {
                    // A disk turns type 2000 into 2005 and every other type, including -1, into
                    // 2002.
                    if (GameList.Games[count].SystemType == 2000)
                    {
                        GameList.Games[count].SystemType = 2005;
                    }
                    else
                    {
                        GameList.Games[count].SystemType = 2002;
                    }
                }

                if (lower.Contains("<chip "))
                {
                    // A type of -1 is left alone. A PSX CPU chip sets -1; otherwise types below
                    // 1000 become 0, and 1000 or above are kept.
                    if (GameList.Games[count].SystemType != -1)
                    {
                        if (StringUtil.InStr(upper, "PSX CPU") > 0)
                        {
                            GameList.Games[count].SystemType = -1;
                        }
                        else if (GameList.Games[count].SystemType < 1000)
                        {
                            GameList.Games[count].SystemType = 0;
                        }
                    }
                }

                if (lower.Contains("<video "))
                {
                    string video = add;
                    hasDisplay = true;
                    add = ReadXmlAttribute(video, "orientation", tab);
                    // The orientation value is lowercased, so any value containing "ertica", such
                    // as vertical, gives V.
                    if (StringUtil.InStr(StringUtil.LCase(add), "ertica") > 0)
                    {
                        GameList.Games[count].Orientation = "V";
                    }
                    else
                    {
                        GameList.Games[count].Orientation = "H";
                    }

                    if (StringUtil.InStr(video, "width") > 0)
                    {
                        add = ReadXmlAttribute(video, "width", tab);
                        GameList.Games[count].Width = int.Parse(add);
                    }

                    if (StringUtil.InStr(video, "height") > 0)
                    {
                        add = ReadXmlAttribute(video, "height", tab);
                        GameList.Games[count].Height = int.Parse(add);
                    }

                    if (StringUtil.InStr(video, "refresh") > 0)
                    {
                        add = ReadXmlAttribute(video, "refresh", tab);
                        GameList.Games[count].Refresh = BoolParser.ToDouble(add);
                        // Refresh is halved for entries whose source file contains vegas, so 60
                        // becomes 30.
                        if (StringUtil.InStr(StringUtil.LCase(GameList.SourceFiles[count]), "vegas") > 0)
                        {
                            try
                            {
                                GameList.Games[count].Refresh = BoolParser.ToDouble(add) / 2d;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // Only the listed display tags, plus any tag containing :screen, are used. A
                // screen-tagged display of type unknown is ignored.
                if (lower.Contains("<display type") || lower.Contains("<display tag=\"screen\"") || lower.Contains("<display tag=\"screen.0\"") || lower.Contains("<display tag=\"gpu:screen\"") || lower.Contains("<display tag=\"mainpcb:screen\"") || lower.Contains("<display tag=\"bottom\"") || lower.Contains("<display tag=\"lscreen\"") || lower.Contains("<display tag=\"mscreen\"") || lower.Contains("<display tag=\"megadriv\"") || lower.Contains("<display tag=\"screen1\"") || lower.Contains("<display tag=\"") && lower.Contains(":screen"))
                {
                    if (!(StringUtil.InStr(StringUtil.LCase(add), "<display tag=\"screen\"") > 0 & StringUtil.InStr(StringUtil.LCase(add), "type=\"unknown\"") > 0))
                    {
                        string display = add;
                        hasDisplay = true;
                        // The first usable display sets the size. Later displays apply only while
                        // width is still 0, except an mscreen display, which always re-applies.
                        if (GameList.Games[count].Width == 0 | StringUtil.InStr(StringUtil.LCase(add), "<display tag=\"mscreen\"") > 0)
                        {
                            bool bottomScreen = false;
                            bool dualScreen = false;
                            bool tripleScreen = false;
                            if (StringUtil.InStr(StringUtil.LCase(add), "<display tag=\"bottom\"") > 0)
                            {
                                bottomScreen = true;
                            }

                            if (StringUtil.InStr(StringUtil.LCase(add), "<display tag=\"lscreen\"") > 0)
                            {
                                dualScreen = true;
                            }

                            if (StringUtil.InStr(StringUtil.LCase(add), "<display tag=\"mscreen\"") > 0)
                            {
                                tripleScreen = true;
                            }

                            add = ReadXmlAttribute(display, "rotate", tab);
                            // A rotation of 90 or 270 gives V, and width and height are swapped
                            // below. Width 384, height 224 and rotate 90 become Width 224 and
                            // Height 384. A rotated display keeps V even if it is also a bottom,
                            // lscreen or mscreen display.
                            if (StringCompare.Compare(StringUtil.LCase(add), "90", false) == 0 || StringCompare.Compare(StringUtil.LCase(add), "270", false) == 0)
                            {
                                GameList.Games[count].Orientation = "V";
                            }
                            else if (lower.Contains("<display tag=\"bottom\""))
                            {
                                GameList.Games[count].Orientation = "HH";
                            }
                            else if (dualScreen || tripleScreen)
                            {
                                GameList.Games[count].Orientation = "HHH";
                            }
                            else
                            {
                                GameList.Games[count].Orientation = "H";
                            }

                            if (StringUtil.InStr(display, "width") > 0)
                            {
                                add = ReadXmlAttribute(display, "width", tab);
                                if (StringCompare.Compare(GameList.Games[count].Orientation, "V", false) == 0)
                                {
                                    GameList.Games[count].Height = int.Parse(add);
                                }
                                else
                                {
                                    GameList.Games[count].Width = int.Parse(add);
                                }
                            }

                            if (StringUtil.InStr(display, "height") > 0)
                            {
                                add = ReadXmlAttribute(display, "height", tab);
                                if (StringCompare.Compare(GameList.Games[count].Orientation, "V", false) == 0)
                                {
                                    GameList.Games[count].Width = int.Parse(add);
                                }
                                else
                                {
                                    GameList.Games[count].Height = int.Parse(add);
                                }
                            }

                            if (StringUtil.InStr(display, "refresh") > 0)
                            {
                                add = ReadXmlAttribute(display, "refresh", tab);
                                GameList.Games[count].Refresh = BoolParser.ToDouble(add);
                                if (StringUtil.InStr(StringUtil.LCase(GameList.SourceFiles[count]), "vegas") > 0)
                                {
                                    try
                                    {
                                        GameList.Games[count].Refresh = BoolParser.ToDouble(add) / 2d;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            // lscreen doubles the width (320 becomes 640), mscreen triples it
                            // (960), and bottom doubles the height. A size still at 0 stays 0.
                            if (dualScreen & GameList.Games[count].Width > 0)
                            {
                                GameList.Games[count].Width = GameList.Games[count].Width * 2;
                            }

                            if (tripleScreen & GameList.Games[count].Width > 0)
                            {
                                GameList.Games[count].Width = GameList.Games[count].Width * 3;
                            }

                            if (bottomScreen & GameList.Games[count].Height > 0)
                            {
                                GameList.Games[count].Height = GameList.Games[count].Height * 2;
                            }
                        }
                    }
                }

                add = line;
                // Each input with a control attribute adds control plus ways plus "way", so joy
                // with ways 8 gives joy8way.
                if (lower.Contains("<input "))
                {
                    string input = add;
                    if (StringUtil.InStr(StringUtil.LCase(add), "control=") > 0)
                    {
                        add = ReadXmlAttribute(input, "control", tab);
                        if (StringUtil.InStr(StringUtil.LCase(input), "ways=") > 0)
                        {
                            string ways = ReadXmlAttribute(input, "ways", tab);
                            string waysLower = StringUtil.LCase(ways);
                            // Half-way values map to 4 and 8, and vertical 2 becomes 2 with a v
                            // prefix, so control joy gives vjoy2way.
                            if (StringCompare.Compare(waysLower, "3 (half4)", false) == 0 || StringCompare.Compare(waysLower, "3 (half 4)", false) == 0)
                            {
                                ways = "4";
                            }
                            else if (StringCompare.Compare(waysLower, "5 (half8)", false) == 0 || StringCompare.Compare(waysLower, "5 (half 8)", false) == 0)
                            {
                                ways = "8";
                            }
                            else if (StringCompare.Compare(waysLower, "vertical2", false) == 0 || StringCompare.Compare(waysLower, "vertical 2", false) == 0)
                            {
                                ways = "2";
                                add = "v" + add;
                            }

                            add = add + ways + "way";
                        }

                        GameList.Games[count].Controls = AppendControlType(GameList.Games[count].Controls, add);
                    }
                }

                if (lower.Contains("<control type"))
                {
                    string control = add;
                    // Passing "control type" matches the tag name together with its attribute,
                    // which returns the type value, for example joy.
                    add = ReadXmlAttribute(control, "control type", tab);
                    if (StringCompare.Compare(StringUtil.LCase(add), "joy", false) == 0 || StringCompare.Compare(StringUtil.LCase(add), "doublejoy", false) == 0)
                    {
                        // Checks whether the digit appears in the ways attribute. More than one
                        // of 8way, 4way and 2way can be appended.
                        string controlWays = StringUtil.InStr(StringUtil.LCase(control), "ways=") > 0 ? ReadXmlAttribute(control, "ways", tab) : "";
                        if (StringUtil.InStr(controlWays, "8") > 0)
                        {
                            add += "8way";
                        }

                        if (StringUtil.InStr(controlWays, "4") > 0)
                        {
                            add += "4way";
                        }

                        if (StringUtil.InStr(controlWays, "2") > 0)
                        {
                            add += "2way";
                        }
                    }

                    // The type is appended whether or not it is a joystick; without a ways
                    // attribute it stays plain, such as joy.
                    GameList.Games[count].Controls = AppendControlType(GameList.Games[count].Controls, add);
                }

                add = line;
                if (lower.Contains("<dipvalue "))
                {
                    // Quotes are removed and any dip value mentioning cocktail marks the entry as
                    // a cocktail game.
                    string dipValue = StringUtil.Replace(add, "\"", "");
                    if (StringUtil.InStr(StringUtil.LCase(dipValue), "cocktail") > 0)
                    {
                        GameList.Games[count].Cocktail = true;
                    }
                }

                if (lower.Contains("driver status="))
                {
                    string driver = StringUtil.LCase(StringUtil.Replace(add, "\"", ""));
                    // With quotes removed and the text lowercased, the patterns match text such as
                    // status=good color=good sound=good. Perfect also needs cocktail support that
                    // is neither preliminary nor imperfect.
                    if (StringUtil.InStr(driver, "status=good color=good sound=good") > 0 || StringUtil.InStr(driver, "status=good emulation=good color=good sound=good graphic=good") > 0 || StringUtil.InStr(driver, "status=good emulation=good") > 0)
                    {
                        if (StringUtil.InStr(driver, "cocktail=preliminary") > 0 || StringUtil.InStr(driver, "cocktail=imperfect") > 0)
                        {
                            GameList.Games[count].Perfect = false;
                            GameList.Games[count].Working = true;
                        }
                        else
                        {
                            GameList.Games[count].Perfect = true;
                            GameList.Games[count].Working = true;
                        }
                    }
                    else
                    {
                        GameList.Games[count].Perfect = false;
                    }

                    // The first attribute value on the raw line is taken as the status. For
                    // <driver status="imperfect", the "=" is at 15, reading starts at 17 and the
                    // value is imperfect.
                    string statusLine = listInfoLines[lineIndex];
                    int statusPos = 1;
                    statusPos = statusPos + StringUtil.InStrAt(1, statusLine, "=") + 1;
                    add = StringUtil.Replace(StringUtil.Mid(statusLine, statusPos, StringUtil.InStrAt(1, StringUtil.Mid(statusLine, statusPos), "\"") - 1), tab, "");
                    // These rules replace the Working value set above. Good is always working,
                    // imperfect is working when AllowImperfect is on, and anything else is hidden
                    // only when HideNotWorking is on.
                    if (StringCompare.Compare(add.ToLower(), "good", false) == 0)
                    {
                        GameList.Games[count].Working = true;
                    }
                    else if (AppState.AllowImperfect && StringCompare.Compare(add.ToLower(), "imperfect", false) == 0)
                    {
                        GameList.Games[count].Working = true;
                    }
                    else if (AppState.HideNotWorking)
                    {
                        GameList.Games[count].Working = false;
                    }
                    else
                    {
                        GameList.Games[count].Working = true;
                    }

                    // Types 1990 and 1991, and -1 while Zinc is on, are marked working regardless
                    // of the status.
                    if (GameList.Games[count].SystemType == 1990)
                    {
                        GameList.Games[count].Working = true;
                    }

                    if (GameList.Games[count].SystemType == 1991)
                    {
                        GameList.Games[count].Working = true;
                    }

                    if (GameList.Games[count].SystemType == -1 & EmulatorRegistry.ZincEnabled)
                    {
                        GameList.Games[count].Working = true;
                    }

                    // Only displays seen before the driver line count here. With none, the slot is
                    // reset and count goes back one, so the next entry reuses that slot.
                    if (!hasDisplay)
                    {
                        GameList.Games[count] = default(GameList.GameEntry);
                        if (count > 0)
                        {
                            count--;
                        }
                    }
                }

                if (lineIndex == StringUtil.UBound(listInfoLines))
                {
                    break;
                }
            }

            // When no further start line was found, the whole second pass ends.
            if (!nextEntry)
            {
                break;
            }
        }

        // The last entry gets a narrower check: missing ROMs or the flag blanks its name and
        // description, but count is not reduced and the device and coin requirements are not
        // checked.
        if ((!hasRoms | skipEntry) & hasDisplay & count > 0)
        {
            GameList.Games[count].Name = "";
            GameList.Games[count].Description = "";
        }

        FileHelper.Log("Listinfo.xml Processing Complete");
        return true;
    }

    /// <summary>
    /// The attribute is searched for in the lowercased text, but the value is cut from the original
    /// text. pos skips the attribute name, the "=" and the opening quote. For a cloneof="x", the
    /// match is at 3, pos = 1 + 3 + 1 + 7 = 12, and the value ends at the next quote, giving x.
    /// </summary>
    private static string ReadXmlAttribute(string text, string attribute, string tab)
    {
        int pos = 1;
        pos = pos + StringUtil.InStrAt(1, StringUtil.Mid(StringUtil.LCase(text), pos), attribute + "=") + 1 + StringUtil.Len(attribute);
        return StringUtil.Replace(StringUtil.Mid(text, pos, StringUtil.InStrAt(1, StringUtil.Mid(text, pos), "\"") - 1), tab, "");
    }

    /// <summary>
    /// Adds control as a semicolon-separated item, then strips one leading and one trailing
    /// semicolon. An empty list plus joy8way gives joy8way, and adding btn then gives joy8way;btn.
    /// A null list concatenates as empty.
    /// </summary>
    private static string AppendControlType(string controls, string control)
    {
        controls = controls + ";" + control + ";";
        if (StringCompare.Compare(StringUtil.Mid(controls, 1, 1), ";", false) == 0)
        {
            controls = StringUtil.Mid(controls, 2);
        }

        if (StringCompare.Compare(StringUtil.Right(controls, 1), ";", false) == 0)
        {
            controls = StringUtil.Mid(controls, 1, StringUtil.Len(controls) - 1);
        }

        return controls;
    }
}

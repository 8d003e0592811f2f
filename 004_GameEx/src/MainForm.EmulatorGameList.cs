/*
 * Builds the game list for one emulator id into the shared GameList.i array, with its entry count
 * kept in AppState.oo. Three ids skip the folder scan: 1201 and 1202 call pb and return, and 1203
 * builds a rated list from the list loaded by dl(1, ...). It ranks entries by a looked-up or
 * stored rating and stops at the first unrated entry or at entry 2200. For other ids the method
 * either reuses the per-emulator .map file under DATA, when the INI settings, ROM folder stamp,
 * filters and database stamps match what the Internal section recorded, or scans the ROM folder
 * and writes a fresh .map. The new list is then loaded through ho, written once to the online list
 * text file, and, when opened from the menu with no filters, topped with a most-played block and a
 * separator row.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Results go to shared state rather than a return value: GameList.i holds entries from index
    /// 1, and AppState.oo holds how many are in use. forceRebuild turns off both the cached-list
    /// shortcut and the dl shortcut. keepSelection is only passed on to ho. fromMenu is needed for
    /// the selection music and for the most-played block. applySettings decides whether x runs
    /// before the list is built.
    /// </summary>
    private void Constants(bool fromMenu, int emulatorId, string primaryFilter, string secondaryFilter, string searchFilter, string secondaryOverride, [Optional, DefaultParameterValue(true)] bool refresh, [Optional, DefaultParameterValue(false)] bool forceRebuild, [Optional, DefaultParameterValue(false)] bool skipMostPlayed, [Optional, DefaultParameterValue(false)] bool keepSelection, [Optional, DefaultParameterValue(true)] bool applySettings, [Optional, DefaultParameterValue(false)] bool useCachedList)
    {
        // Index of the last slot filled by the folder scan; the je step can lower it, and it then
        // bounds the .map writing loop.
        int lastIndex = 0;
        // Starts false. The cache checks inside the loop set it true and then clear it on any
        // mismatch, and its negation is later passed to LoadEmulatorData.
        bool cacheValid = false;
        int index;
        string displayName;
        string romName;
        string fileName;
        string capitalized;
        int position;
        string titleCased;
        string word;
        string filePath;
        int count;
        int i;
        int rating;
        GameList.GameEntry entry;
        string lookupKey;
        int found;
        ScoreRecord score;
        string scoreKey;
        int total;
        int j;
        string[] parts;
        int ratingValue;
        int oldLength;
        bool folderFound;
        string musicFolder;
        bool romFolderExists;
        DirectoryInfo romFolder = null;
        string fileFilter;
        string romPath;
        string settingKey;
        // startIndex and endIndex bound the AppState.cd entries both for the comparison with the
        // stored snapshot and for saving a new one. endIndex stays 0 when the comparison is
        // skipped.
        int startIndex = 0;
        int k;
        int endIndex = 0;
        ArrayList settingLines;
        string line;
        int lineIndex;
        int sectionStart;
        int sectionEnd;
        int upper;
        string[] pair;
        EmulatorDatabase database;
        StreamWriter mapWriter;
        bool perfectCab;
        bool includeEntry;
        int lastEntry;
        int savedCount;
        bool refreshed;
        bool checkFileExists;
        bool buildCache;
        int entryCount;
        string cacheName;
        // Counts entries that survive the file-existence check in the rebuild branch; it becomes
        // AppState.oo afterwards.
        int keptCount = 0;
        string separator;
        StreamWriter onlineWriter;
        int lastSlot;
        int slot;
        GameList.GameEntry onlineEntry;
        GameList.GameEntry[] mostPlayed;
        int mostPlayedCount;
        int mostPlayedLength;
        bool duplicate;
        int previousCount;
        int m;
        // Default-valued entry used to clear slots and to build the separator row in the
        // most-played block.
        GameList.GameEntry blankEntry = default;
        // These three flags record which way the while loop below was left: special loader or
        // cache restore (useSpecialLoader), no games (noGames), or a forced rescan without
        // re-saving the settings snapshot (skipCacheCheck).
        bool useSpecialLoader = false;
        bool skipCacheCheck = false;
        bool noGames = false;
        LaunchFlags.ab = true;
        this.dd(true);
        // The three filters are stored in AppState before any branch, so the early returns for
        // 1201 to 1203 also leave them set.
        AppState.re = searchFilter;
        AppState.rc = primaryFilter;
        AppState.rd = secondaryFilter;
        // A non-empty secondaryOverride replaces the secondary filter in AppState.rd; the original
        // secondaryFilter is still what gets passed to dl and ho.
        if (StringCompare.a(secondaryOverride, "", false) != 0)
        {
            AppState.rd = secondaryOverride;
        }

        // The special ids are handled only when the cached list is not being reused; with
        // useCachedList set and forceRebuild clear, even 1201 to 1203 fall through to the general
        // path.
        if (!(useCachedList & !forceRebuild))
        {
            // 1201 and 1202 differ only in the flag passed to pb, and both return without touching
            // the list built below.
            if (emulatorId == 1201)
            {
                this.pb(false);
                return;
            }

            if (emulatorId == 1202)
            {
                this.pb(true);
                return;
            }

            if (emulatorId == 1203)
            {
                // pc is set before and again after dl(1, ...), so it reads HIGHESTRATED when the
                // rating loop runs, whatever value dl left behind.
                AppState.pc = "HIGHESTRATED";
                this.dl(1, "", "", "", "", true);
                AppState.pc = "HIGHESTRATED";
                AppState.te = 20;
                // The HallOfFame.xml file is given to BackgroundImages.ci.a only once per run;
                // AppState.ck guards it, and the score table boo is read from that object below.
                if (!AppState.ck)
                {
                    BackgroundImages.ci.a(AppState.car + @"\DATA\HallOfFame.xml");
                    AppState.ck = true;
                }

                count = AppState.oo;
                // Each entry's display name e gets a numeric rating key prepended, so the key
                // travels with the entry until it is split off again in the second loop.
                for (i = 1; i <= count; i++)
                {
                    rating = 0;
                    entry = GameList.i[i];
                    // Only entries with u == 0 use the two lookups below; the u == 1000 and other
                    // cases are handled after this block and override whatever this block found.
                    if (GameList.i[i].u == 0)
                    {
                        if (StringUtil.bl(GameList.byx) >= 0)
                        {
                            // The lookup key joins AppState.c(entry.e), f, and g twice, then the
                            // "|--|!" suffix. Entries whose e equals DefaultStrings.hf or hg use
                            // GameList.q.e in place of their own e.
                            lookupKey = StringUtil.aj(AppState.c(entry.e) + entry.f + entry.g + entry.g + "|--|!");
                            if (StringCompare.a(entry.e, Resources.DefaultStrings.hf, false) == 0 | StringCompare.a(entry.e, Resources.DefaultStrings.hg, false) == 0)
                            {
                                lookupKey = StringUtil.aj(AppState.c(GameList.q.e) + entry.f + entry.g + entry.g + "|--|!");
                            }

                            // Array.BinarySearch only gives correct answers when GameList.byx is
                            // sorted the same way. byy is read at the found index, so the two
                            // arrays have to stay aligned slot for slot.
                            found = Array.BinarySearch(GameList.byx, lookupKey);
                            if (found >= 0)
                            {
                                rating = GameList.byy[found];
                            }
                        }

                        // The score table is the fallback when byx gave nothing. It is keyed by
                        // entry.o when that is non-empty, and by entry.d otherwise.
                        if (rating == 0)
                        {
                            scoreKey = entry.d;
                            if (StringCompare.a(entry.o, "", false) != 0)
                            {
                                scoreKey = entry.o;
                            }

                            if (BackgroundImages.ci.boo.TryGetValue(scoreKey, out score))
                            {
                                // A stored score of -10 means no rating and gives 0. Any other
                                // score falls through to the scaling below.
                                rating = Convert.ToInt32(score.b);
                                if (rating == -10)
                                {
                                    rating = 0;
                                }
                                else
                                {
                                    rating = Convert.ToInt32(score.b);
                                    // Scores are turned into 1 to 10 with Convert.ToInt32, which
                                    // rounds half to even. For example, 75 gives 7.5, which
                                    // becomes 8; 65 gives 6.5, which becomes 6; and 4 gives 0.4,
                                    // which becomes 0 and is then raised to 1.
                                    rating = Convert.ToInt32(rating / (double)10);
                                    if (rating < 1)
                                    {
                                        rating = 1;
                                    }

                                    // Any score above 83 gets the top rating regardless of
                                    // rounding. For example, 84 would scale to 8 but is set to 10
                                    // here.
                                    if (score.b > 83f)
                                    {
                                        rating = 10;
                                    }
                                }
                            }
                            else
                            {
                                rating = 0;
                            }
                        }
                    }

                    // u == 1000 takes its rating from entry.n. Any other non-zero u parses
                    // entry.r, and the "0" prefix makes an empty r parse as 0; an r that is no
                    // number (the game's category or ROM name, which the lists put there) rates 0.
                    if (GameList.i[i].u == 1000)
                    {
                        rating = entry.n;
                    }
                    else if (GameList.i[i].u != 0)
                    {
                        int.TryParse("0" + entry.r, out rating);
                    }

                    // A rating outside 0 to 10 gets the key value 500000. The loop below never
                    // stops at such entries, because it only stops when the key reads 10.
                    if (rating < 0 | rating > 10)
                    {
                        GameList.i[i].e = StringUtil.au("00000000000000000000000000000000" + 500000.ToString(), 10) + "   |||||--++++" + GameList.i[i].e;
                    }
                    else
                    {
                        // The key value is 10 - rating, so rating 10 gives 0, rating 8 gives 2,
                        // and rating 0 gives 10. The decode loop reads 10 as unrated.
                        GameList.i[i].e = StringUtil.au("00000000000000000000000000000000" + (10 - rating).ToString(), 10) + "   |||||--++++" + GameList.i[i].e;
                    }
                }

                this.hs();
                // If entry 1 has no ROM name after hs, the list collapses to one placeholder row
                // showing DefaultStrings.hs, with an empty d and a count of 1.
                if (StringCompare.a(GameList.i[1].d, "", false) == 0)
                {
                    GameList.a();
                    GameList.i[1].e = Resources.DefaultStrings.hs;
                    GameList.i[1].d = "";
                    AppState.oo = 1;
                    return;
                }

                total = AppState.oo;
                // Second pass: the key and the real name are split apart again, and the walk stops
                // at the first unrated entry or at entry 2200.
                for (j = 1; j <= total; j++)
                {
                    // Splits on the same separator that was inserted above, so parts[0] is the key
                    // and parts[1] the original name.
                    parts = StringUtil.ax(GameList.i[j].e, "   |||||--++++");
                    ratingValue = int.Parse(StringUtil.ba(parts[0]));
                    GameList.i[j].e = parts[1];
                    if (StringUtil.bl(parts) > 1)
                    {
                        GameList.i[j].e = parts[2];
                    }

                    // When the very first entry is already unrated, no rated games exist and the
                    // same placeholder row as above is used.
                    if (j == 1 & ratingValue == 10)
                    {
                        GameList.a();
                        GameList.i[1].e = Resources.DefaultStrings.hs;
                        GameList.i[1].d = "";
                        AppState.oo = 1;
                        return;
                    }

                    // Stopping at an unrated entry excludes that entry by lowering the count by
                    // one. Hitting 2200 keeps entry 2200. For example, stopping at j = 37 with key
                    // 10 leaves 36 entries.
                    if (j >= 2200 || ratingValue == 10)
                    {
                        AppState.oo = j;
                        if (ratingValue == 10)
                        {
                            AppState.oo -= 1;
                        }

                        oldLength = StringUtil.bl(GameList.i);
                        GameList.i = (GameList.GameEntry[])ArrayHelper.a(GameList.i, new GameList.GameEntry[AppState.oo + 1]);
                        GameList.i = (GameList.GameEntry[])ArrayHelper.a(GameList.i, new GameList.GameEntry[oldLength + 1]);
                        this.hs();
                        // The final count is stored in the current-user registry under the name
                        // built from be.a(), "_E_" and 1203.
                        AppState.RegistryReader.a(RegistryHives.RegistryHive.CurrentUser, @"Software\GameEx\Emulators", AppState.be.a() + "_E_" + 1203.ToString(), AppState.oo.ToString(), true);
                        return;
                    }
                }

                // Reached when every entry was rated and there were fewer than 2200; the full
                // count is kept and stored the same way.
                this.hs();
                AppState.RegistryReader.a(RegistryHives.RegistryHive.CurrentUser, @"Software\GameEx\Emulators", AppState.be.a() + "_E_" + 1203.ToString(), AppState.oo.ToString(), true);
                return;
            }
        }

        // dl is called only when EmulatorRegistry.v or useCachedList is set and forceRebuild is
        // clear. The build below runs when dl is not called at all, or when it returns false.
        if (!(EmulatorRegistry.v & !forceRebuild) && !(useCachedList & !forceRebuild) || !this.dl(emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, useCachedList))
        {
            // dg is set for this emulator before building, whichever way the list is then
            // obtained.
            EmulatorRegistry.bf[emulatorId].dg = true;
            if (applySettings)
            {
                this.x(emulatorId);
            }

            // Selection music needs a menu open, PlaySelectionMusic set for this emulator, and
            // AppState.tx clear.
            if (fromMenu && BoolParser.dgx(AppState.be.a("emulator_" + emulatorId.ToString(), "PlaySelectionMusic", "False")) && !AppState.tx)
            {
                folderFound = false;
                musicFolder = AppState.be.a("emulator_" + emulatorId.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
                // The music restarts only when the folder differs from EmulatorRegistry.bj, which
                // records the last folder started. Reopening the same emulator keeps the current
                // music going.
                if (StringCompare.a(musicFolder, EmulatorRegistry.bj, false) != 0)
                {
                    if (FileUtil.t(ref musicFolder))
                    {
                        folderFound = true;
                    }

                    if (folderFound)
                    {
                        this.og();
                        AudioHelper.bb(ref AppState.dq);
                        EmulatorRegistry.bj = musicFolder;
                        Capabilities.c = false;
                        this.ro(true, musicFolder);
                    }
                }
            }

            // Name buffers are reset once here; the scan loop overwrites them for every file.
            index = 1;
            displayName = "";
            romName = "";
            fileName = "";
            titleCased = "";
            word = "";
            // The loop runs at most twice. A cache restore at the bottom sets bx to the .map path,
            // which makes the first test true on the next pass, so that pass leaves through the
            // special-loader branch and the cached map is loaded from there.
            while (true)
            {
                // The test is true when bx is already set, when k or l is set, or when the id is
                // 1002 to 1005. Only such emulators skip the folder scan.
                if (!(StringCompare.a(EmulatorRegistry.bf[emulatorId].bx, "", false) == 0 & !EmulatorRegistry.bf[emulatorId].k & !EmulatorRegistry.bf[emulatorId].l & !(emulatorId == 1002) & !(emulatorId == 1003) & !(emulatorId == 1004) & !(emulatorId == 1005)))
                {
                    cacheValid = true;
                }

                if (!(StringCompare.a(EmulatorRegistry.bf[emulatorId].bx, "", false) == 0 & !EmulatorRegistry.bf[emulatorId].k & !EmulatorRegistry.bf[emulatorId].l & !(emulatorId == 1002) & !(emulatorId == 1003) & !(emulatorId == 1004) & !(emulatorId == 1005)))
                {
                    useSpecialLoader = true;
                    break;
                }

                // v starts true here but is turned off for emulators with ar set.
                EmulatorRegistry.bf[emulatorId].v = true;
                if (EmulatorRegistry.bf[emulatorId].ar)
                {
                    EmulatorRegistry.bf[emulatorId].v = false;
                }

                // noGames ends the build early when w is set, no database name cy is given, df
                // accepts the id, and au rejects x and aj.
                if (EmulatorRegistry.bf[emulatorId].w && StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) == 0 && this.df(emulatorId) && !this.au(EmulatorRegistry.bf[emulatorId].x, EmulatorRegistry.bf[emulatorId].aj))
                {
                    noGames = true;
                    break;
                }

                romFolderExists = false;
                // romFolder defaults to the program folder AppState.car, so its LastWriteTime can
                // still be read when the ROM path does not pass FileUtil.t.
                romFolder = new DirectoryInfo(AppState.car);
                romPath = StringUtil.@as(EmulatorRegistry.bf[emulatorId].ao, "/", FileHelper.caz);
                if (FileUtil.t(ref romPath))
                {
                    romFolderExists = true;
                    romFolder = new DirectoryInfo(StringUtil.@as(EmulatorRegistry.bf[emulatorId].ao, "/", FileHelper.caz));
                }

                // && binds tighter than ||. A rescan is forced when the .map file is missing and
                // the ROM folder exists, or when the folder stamp differs from LastFolderWrite
                // while all three stored filters still match. The "aaa" defaults make a missing
                // stored value count as different.
                if (!FileHelper.dhm(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map") && romFolderExists || StringCompare.a(this.l(romFolder.LastWriteTime), AppState.be.b("EMU_" + emulatorId.ToString() + "LastFolderWrite", "aaa"), false) != 0 && StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "LastRomFilter", "aaa"), EmulatorRegistry.bf[emulatorId].ap, false) == 0 && StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "LastFilterFileNameInclude", "aaa"), EmulatorRegistry.bf[emulatorId].bwa, false) == 0 && StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "LastFilterFileNameExclude", "aaa"), EmulatorRegistry.bf[emulatorId].b, false) == 0)
                {
                    skipCacheCheck = true;
                    break;
                }

                // From here on the cache stays valid unless a settings or database check below
                // finds a difference.
                cacheValid = true;
                settingLines = new ArrayList();
                // The emulator's INI section is read line by line from its start index in
                // AppState.be.brk up to the next section header.
                sectionStart = AppState.be.dfw("emulator_" + emulatorId.ToString());
                line = "";
                sectionEnd = StringUtil.bl(AppState.be.brk);
                for (lineIndex = sectionStart; lineIndex <= sectionEnd; lineIndex++)
                {
                    line = AppState.be.brk[lineIndex];
                    // A line with brackets and no '=' is taken as the next section header and ends
                    // the scan.
                    if (line.Contains("[") && line.Contains("]") && !line.Contains("="))
                    {
                        break;
                    }

                    if (line.Contains("="))
                    {
                        // The part before '=' is reduced to the form the switch expects, lowercase
                        // names with no spaces, so keys are matched regardless of spacing.
                        settingKey = StringUtil.@as(StringUtil.ba(StringUtil.@as(StringUtil.aj(StringUtil.ax(line, "=")[0]), " ", "")), StringUtil.cdv, "");
                        switch (settingKey)
                        {
                            // Keys in this list are left out of the snapshot, so changing them
                            // never makes the cached map stale. Every other key=value line is kept
                            // and compared.
                            case "sendkeys":
                            case "waitbeforekeys":
                            case "lastgame":
                            case "enabled":
                            case "startpagename":
                            case "titletext":
                            case "startpagelogo":
                            case "snappath":
                            case "videosnappath":
                            case "titlepath":
                            case "boxpath":
                            case "marqueepath":
                            case "cartpath":
                            case "musicpath":
                            case "tvadpath":
                            case "playselectionmusic":
                            case "dontshowinfo":
                            case "selectionmusicfolder":
                            case "playmusic":
                            case "custombackground":
                            case "launchafter":
                            case "launchbefore":
                            case "alsolaunch":
                            case "debug":
                            case "showdesktop":
                            case "waitforexitexe":
                            case "forceclosexe":
                            case "forcekillprocesstimeout":
                            case "forcequitthreadstimeout":
                            case "forceclosewindowstimeout":
                            case "windowstyle":
                            case "forumhelpurl":
                            case "waitforexit":
                            case "createnowindow":
                            case "info":
                            case "website":
                            case "version":
                            case "downloadid":
                            case "downloadurl":
                            case "cdcheck":
                            case "oldatzip":
                            case "controlpanelpath":
                            case "manualpath":
                            case "cdcheckfile":
                            case "requiredfiles":
                            case "rating":
                            case "system":
                            case "category":
                            case "mapkeys":
                            case "autodetectexitexe":
                            case "exitexeismainprocess":
                            case "waitforexetimeout":
                            case "forcecloseexe":
                            case "forcecloseprocess":
                            case "sendkeystimeout":
                            case "sendkeysonexit":
                            case "useshellexecute":
                            case "playinscreensaver":
                            case "showmostplayed":
                            case "randommostplayed":
                            case "ingamemode":
                                break;
                            default:
                                settingLines.Add(line);
                                break;
                        }
                    }
                }

                // AppState.cd keeps the kept lines after this method returns; the save loop
                // further down reads the same array.
                AppState.cd = (string[])settingLines.ToArray(typeof(string));
                startIndex = 0;
                // The comparison is skipped unless StringUtil.bl(AppState.cd) exceeds 2; in that
                // case endIndex stays 0.
                if (startIndex < StringUtil.bl(AppState.cd) - 2)
                {
                    endIndex = StringUtil.bl(AppState.cd);
                    upper = endIndex;
                    for (k = startIndex; k <= upper; k++)
                    {
                        pair = StringUtil.ax(AppState.cd[k], "=");
                        // The current value has double quotes replaced by [QUOTE] before
                        // comparing, because the saved copy was written with the same
                        // substitution. Without it, any quoted value would always differ.
                        if (StringCompare.a(StringUtil.ba(StringUtil.aj(AppState.be.b("EMU_" + emulatorId.ToString() + "_" + pair[0], ""))), StringUtil.ba(StringUtil.aj(StringUtil.@as(AppState.be.a("Emulator_" + emulatorId.ToString(), pair[0], ""), "\"", "[QUOTE]"))), false) != 0)
                        {
                            // The first differing key is passed to FileHelper.h with its old and
                            // new values, and the loop stops at that key.
                            FileHelper.h("Cache Diff: " + StringUtil.ba(StringUtil.aj(AppState.be.b("EMU_" + emulatorId.ToString() + "_" + pair[0], ""))) + "    -      " + StringUtil.ba(StringUtil.aj(StringUtil.@as(AppState.be.a("Emulator_" + emulatorId.ToString(), pair[0], ""), "\"", "[QUOTE]"))));
                            cacheValid = false;
                            break;
                        }
                    }
                }

                // The database checks run only when the emulator has a database name cy and br is
                // clear. Emulators without a database rely on the settings check alone.
                if (cacheValid && StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) != 0 && !EmulatorRegistry.bf[emulatorId].br)
                {
                    // A .db3 file is used when FileHelper.dhm returns true for it; otherwise the
                    // .mdb path with the same name is used.
                    if (FileHelper.dhm(AppState.car + @"\DATA\emulators\" + EmulatorRegistry.bf[emulatorId].cy + ".db3"))
                    {
                        database = new EmulatorDatabase(AppState.car + @"\DATA\emulators\" + EmulatorRegistry.bf[emulatorId].cy + ".db3");
                    }
                    else
                    {
                        database = new EmulatorDatabase(AppState.car + @"\DATA\emulators\" + EmulatorRegistry.bf[emulatorId].cy + ".mdb");
                    }

                    // The .dbcache route needs three stored values to agree: the database stamp
                    // from database.dhh(), the last database name, and a non-empty update flag.
                    // Each mismatch is passed to FileHelper.h with a message.
                    if (FileHelper.dhm(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".dbcache"))
                    {
                        if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHEModified", "aaa"), this.l(database.dhh()), false) == 0)
                        {
                            if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHELastName", "aaa"), EmulatorRegistry.bf[emulatorId].cy, false) == 0)
                            {
                                // An empty DBCACHEiniMeCreated622921 value invalidates the cache.
                                // The else branch of the LoadEmulatorData call below writes "True"
                                // into it.
                                if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHEiniMeCreated622921", ""), "", false) == 0)
                                {
                                    cacheValid = false;
                                    FileHelper.h("EmUDBCache Diff: UpdateFlag");
                                }
                            }
                            else
                            {
                                FileHelper.h("EmUDBCache Diff: " + AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHELastName", "aaa") + "    -    " + EmulatorRegistry.bf[emulatorId].cy);
                                cacheValid = false;
                            }
                        }
                        else
                        {
                            FileHelper.h("EmUDBCache Diff: " + AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHEModified", "aaa") + "    -    " + this.l(database.dhh()));
                            cacheValid = false;
                        }
                    }
                    else if (FileHelper.dhm(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".dbcachenodata"))
                    {
                        // The .dbcachenodata route makes the same three checks but passes no
                        // messages to FileHelper.h.
                        if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHEModified", "aaa"), this.l(database.dhh()), false) == 0)
                        {
                            if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHELastName", "aaa"), EmulatorRegistry.bf[emulatorId].cy, false) == 0)
                            {
                                if (StringCompare.a(AppState.be.b("EMU_" + emulatorId.ToString() + "_DBCACHEiniMeCreated622921", ""), "", false) == 0)
                                {
                                    cacheValid = false;
                                }
                            }
                            else
                            {
                                cacheValid = false;
                            }
                        }
                        else
                        {
                            cacheValid = false;
                        }
                    }
                    else
                    {
                        // With a database name but neither cache file present, the cache is always
                        // rebuilt.
                        cacheValid = false;
                    }
                }

                // Any failed check leaves the loop with all three exit flags clear, which leads to
                // a full folder scan.
                if (!cacheValid)
                {
                    break;
                }

                FileHelper.h("Restoring Emulator from Cache: " + emulatorId.ToString());
                // Restoring means pointing bx at the existing .map file and setting ce. The loop
                // then repeats and the second pass takes the special-loader branch to load it.
                EmulatorRegistry.bf[emulatorId].bx = AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map";
                EmulatorRegistry.bf[emulatorId].ce = true;
            }

            if (!noGames)
            {
                // This branch is the folder scan. It runs after a failed cache check or a forced
                // rescan.
                if (!useSpecialLoader)
                {
                    if (!skipCacheCheck)
                    {
                        // After a failed cache check, the current settings snapshot is saved so
                        // the next call can compare against it. lastgame is also cleared, since
                        // the list is being rebuilt.
                        FileHelper.h("Not Restoring Emulator from Cache: " + emulatorId.ToString());
                        string[] savedPair;
                        for (k = startIndex; k <= endIndex; k++)
                        {
                            savedPair = StringUtil.ax(AppState.cd[k], "=");
                            AppState.be.b("Internal", "EMU_" + emulatorId.ToString() + "_" + savedPair[0], StringUtil.@as(AppState.be.a("Emulator_" + emulatorId.ToString(), savedPair[0], ""), "\"", "[QUOTE]"));
                        }

                        AppState.be.b("emulator_" + emulatorId.ToString(), "lastgame", "");
                    }

                    // These four stored values are exactly what the rescan test at the top of the
                    // loop compares on the next call.
                    AppState.be.b("Internal", "EMU_" + emulatorId.ToString() + "LastFolderWrite", this.l(romFolder.LastWriteTime));
                    AppState.be.b("Internal", "EMU_" + emulatorId.ToString() + "LastRomFilter", EmulatorRegistry.bf[emulatorId].ap);
                    AppState.be.b("Internal", "EMU_" + emulatorId.ToString() + "LastFilterFileNameExclude", EmulatorRegistry.bf[emulatorId].b);
                    AppState.be.b("Internal", "EMU_" + emulatorId.ToString() + "LastFilterFileNameInclude", EmulatorRegistry.bf[emulatorId].bwa);
                    // With da set, and no *.7z, *.*, *.rar or *.gz already in the ROM filter, the
                    // scan uses a fixed archive list in place of that filter.
                    if (EmulatorRegistry.bf[emulatorId].da & !(StringUtil.aj(EmulatorRegistry.bf[emulatorId].ap).Contains("*.7z") | StringUtil.aj(EmulatorRegistry.bf[emulatorId].ap).Contains("*.*") | StringUtil.aj(EmulatorRegistry.bf[emulatorId].ap).Contains("*.rar") | StringUtil.aj(EmulatorRegistry.bf[emulatorId].ap).Contains("*.gz")))
                    {
                        fileFilter = "*.7z;*.zip;*.rar;*.gz";
                    }
                    else
                    {
                        fileFilter = EmulatorRegistry.bf[emulatorId].ap;
                    }

                    FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
                    GameList.a();
                    // The file list comes from FileUtil.ba over the ROM path, with aq passed as
                    // its fourth argument. The scan fills GameList.i from slot 1.
                    string[] files = FileUtil.ba(StringUtil.@as(EmulatorRegistry.bf[emulatorId].ao, "/", FileHelper.caz), "", fileFilter, EmulatorRegistry.bf[emulatorId].aq, false);
                    int fileIndex = 0;
                    while (fileIndex < files.Length)
                    {
                        filePath = files[fileIndex];
                        string currentFile = filePath;
                        // With ar set, the game is named after its folder. For
                        // C:\Roms\Game\disc.cue the display name is "Game" and the ROM name
                        // "disc". With at also set, one level higher is used, which gives "Roms".
                        if (EmulatorRegistry.bf[emulatorId].ar)
                        {
                            if (EmulatorRegistry.bf[emulatorId].at)
                            {
                                displayName = Path.GetFileName(Path.GetDirectoryName(Directory.GetParent(filePath).FullName));
                            }
                            else
                            {
                                displayName = Path.GetFileName(Path.GetDirectoryName(filePath));
                            }

                            romName = Path.GetFileNameWithoutExtension(currentFile);
                        }
                        else if (currentFile.Contains("."))
                        {
                            // Without ar, the name is cut from the full path between
                            // FileHelper.caz and '.'. Note that the Contains check looks at the
                            // whole path, not only the file name.
                            displayName = StringUtil.aq(currentFile, StringUtil.ac(currentFile, FileHelper.caz) + 1, StringUtil.ac(currentFile, ".") - 1 - StringUtil.ac(currentFile, FileHelper.caz) + 1);
                            if (StringCompare.a(StringUtil.au(displayName, 1), ".", false) == 0)
                            {
                                displayName = StringUtil.al(displayName, StringUtil.ai(displayName) - 1);
                            }

                            if (StringCompare.a(StringUtil.au(displayName, 1), " ", false) == 0)
                            {
                                displayName = StringUtil.al(displayName, StringUtil.ai(displayName) - 1);
                            }

                            romName = displayName;
                        }
                        else
                        {
                            displayName = StringUtil.ap(currentFile, StringUtil.ac(currentFile, FileHelper.caz) + 1);
                            if (StringCompare.a(StringUtil.au(displayName, 1), " ", false) == 0)
                            {
                                displayName = StringUtil.al(displayName, StringUtil.ai(displayName) - 1);
                            }

                            romName = displayName;
                        }

                        // fileName keeps the extension and is what the .map file records in its
                        // first column.
                        fileName = StringUtil.ap(currentFile, StringUtil.ac(currentFile, FileHelper.caz) + 1);
                        romName = StringUtil.ba(romName);
                        displayName = StringUtil.ba(displayName);
                        fileName = StringUtil.ba(fileName);
                        // bo and bp turn dashes and underscores in the display name into spaces
                        // before the space clean-up below.
                        if (EmulatorRegistry.bf[emulatorId].bo)
                        {
                            displayName = StringUtil.@as(displayName, "-", " ");
                        }

                        if (EmulatorRegistry.bf[emulatorId].bp)
                        {
                            displayName = StringUtil.@as(displayName, "_", " ");
                        }

                        displayName = StringUtil.@as(displayName, "    ", " ");
                        displayName = StringUtil.@as(displayName, "    ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        displayName = StringUtil.@as(displayName, "  ", " ");
                        if (StringCompare.a(StringUtil.au(displayName, 1), " ", false) == 0)
                        {
                            displayName = StringUtil.al(displayName, StringUtil.ai(displayName) - 1);
                        }

                        // With bq set, the first letter of the name and the first letter of each
                        // space-separated word go through StringUtil.ak, and the rest of each word
                        // through StringUtil.aj.
                        if (EmulatorRegistry.bf[emulatorId].bq)
                        {
                            capitalized = StringUtil.ak(StringUtil.aq(displayName, 1, 1));
                            if (StringUtil.ai(displayName) > 1)
                            {
                                capitalized += StringUtil.aj(StringUtil.ap(displayName, 2));
                            }

                            displayName = capitalized;
                            position = 1;
                            titleCased = "";
                            word = "";
                            if (StringUtil.ae(position, displayName, " ") > 0)
                            {
                                // A space is appended so the last word also ends in a space and is
                                // handled by the loop. The text after the final position is added
                                // back when the loop ends.
                                displayName += " ";
                                while (StringUtil.ae(position, displayName, " ") > 0 && position < StringUtil.ai(displayName))
                                {
                                    if (StringCompare.a(titleCased, "", false) != 0)
                                    {
                                        titleCased += " ";
                                    }

                                    word = StringUtil.aq(displayName, position, StringUtil.ae(position, displayName, " ") - position);
                                    position = StringUtil.ae(position, displayName, " ") + 1;
                                    titleCased += StringUtil.ak(StringUtil.aq(word, 1, 1));
                                    if (StringUtil.ai(word) > 1)
                                    {
                                        titleCased += StringUtil.aj(StringUtil.ap(word, 2));
                                    }
                                }

                                titleCased += StringUtil.ap(displayName, position);
                                displayName = titleCased;
                            }
                        }

                        // ac and u both hold the emulator id. u is the field the 1203 rating pass
                        // checks for 0 and 1000.
                        GameList.i[index].ac = emulatorId;
                        GameList.i[index].u = emulatorId;
                        GameList.i[index].d = romName;
                        GameList.i[index].e = displayName;
                        // With bs or p set, text from the first '(' or '[' onward is cut off. A
                        // name that starts with the bracket is left whole, because the check needs
                        // a value above 1.
                        if (EmulatorRegistry.bf[emulatorId].bs || EmulatorRegistry.bf[emulatorId].p)
                        {
                            if (StringUtil.af(GameList.i[index].e, "(") > 1)
                            {
                                GameList.i[index].e = StringUtil.aq(GameList.i[index].e, 1, StringUtil.af(GameList.i[index].e, "(") - 1).Trim();
                            }

                            if (StringUtil.af(GameList.i[index].e, "[") > 1)
                            {
                                GameList.i[index].e = StringUtil.aq(GameList.i[index].e, 1, StringUtil.af(GameList.i[index].e, "[") - 1).Trim();
                            }
                        }

                        // When p is set, the name goes through BoolParser.d unless it matches the
                        // "v[0-9]*" pattern.
                        if (EmulatorRegistry.bf[emulatorId].p && !StringUtil.ca(StringUtil.aj(GameList.i[index].e), "v[0-9]*"))
                        {
                            GameList.i[index].e = BoolParser.d(GameList.i[index].e);
                        }

                        GameList.i[index].p = fileName;
                        lastIndex = index;
                        index++;
                        // The array grows by 100 slots whenever the next index would pass
                        // StringUtil.bl(GameList.i), so a folder of any size fits.
                        if (index > StringUtil.bl(GameList.i))
                        {
                            GameList.i = (GameList.GameEntry[])ArrayHelper.a(GameList.i, new GameList.GameEntry[StringUtil.bl(GameList.i) + 100 + 1]);
                        }

                        fileIndex += 1;
                    }

                    // An empty d in slot 1 means the scan found no files, which leads to the .map
                    // deletion branch.
                    if (StringCompare.a(GameList.i[1].d, "", false) != 0)
                    {
                        if (EmulatorRegistry.bf[emulatorId].p)
                        {
                            // je runs against the scanned count by lending it AppState.oo. If the
                            // count comes back unchanged, p is turned off for this emulator. The
                            // count je leaves becomes lastIndex, and the previous AppState.oo is
                            // restored.
                            savedCount = AppState.oo;
                            AppState.oo = lastIndex;
                            this.je(true);
                            if (AppState.oo == lastIndex)
                            {
                                EmulatorRegistry.bf[emulatorId].p = false;
                            }

                            lastIndex = AppState.oo;
                            AppState.oo = savedCount;
                        }

                        // LoadEmulatorData runs only with a database name, br clear, and a named
                        // first entry. In every other case the update flag is written, so the next
                        // cache check does not reject the map for missing it.
                        if (!EmulatorRegistry.bf[emulatorId].br & StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) != 0 & StringCompare.a(GameList.i[1].d, "", false) != 0 & StringCompare.a(GameList.i[1].e, "", false) != 0)
                        {
                            this.LoadEmulatorData(emulatorId, lastIndex, !cacheValid);
                        }
                        else
                        {
                            AppState.be.b("INTERNAL", "EMU_" + emulatorId.ToString() + "_DBCACHEiniMeCreated622921", "True");
                        }

                        // The .map file is written fresh from slot 1 to lastIndex; each call
                        // rewrites the whole file.
                        mapWriter = FileHelper.a(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map");
                        this.hw();
                        // With PerfectCab on, an entry is written only if both a .mp4 under ax and
                        // a .png under cp exist with the ROM's base name. With it off,
                        // includeEntry stays true for every entry.
                        perfectCab = BoolParser.dgx(ConfigReader.a("PerfectCab", "false"));
                        includeEntry = true;
                        lastEntry = lastIndex;
                        index = 1;
                        while (index <= lastEntry)
                        {
                            // With AppState.fb set, jh may change the display name in place. This
                            // is skipped when df is set and a database name exists.
                            if (AppState.fb)
                            {
                                if (!EmulatorRegistry.bf[emulatorId].df || StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) == 0)
                                {
                                    this.jh(ref GameList.i[index].e);
                                }
                            }

                            // Entries that db rejects are not written to the map.
                            if (this.db(emulatorId, GameList.i[index]))
                            {
                                if (perfectCab)
                                {
                                    includeEntry = true;
                                    if (!FileHelper.dhm(EmulatorRegistry.bf[emulatorId].ax + @"\" + Path.GetFileNameWithoutExtension(GameList.i[index].p) + ".mp4") || !FileHelper.dhm(EmulatorRegistry.bf[emulatorId].cp + @"\" + Path.GetFileNameWithoutExtension(GameList.i[index].p) + ".png"))
                                    {
                                        includeEntry = false;
                                    }
                                }

                                if (includeEntry)
                                {
                                    // Each line is the file name, a space, and the display name in
                                    // double quotes, for example: pacman.zip "Pac Man".
                                    mapWriter.WriteLine(GameList.i[index].p + " \"" + GameList.i[index].e + "\"");
                                }
                            }

                            index++;
                        }

                        mapWriter.Flush();
                        mapWriter.Close();
                        mapWriter.Dispose();
                        // bx now names the freshly written map, and ho reloads the list from it
                        // into GameList.i.
                        EmulatorRegistry.bf[emulatorId].bx = AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map";
                        GameList.a();
                        refreshed = false;
                        // The two ho calls differ only in the fourteenth argument, which is true
                        // when h is clear.
                        if (!EmulatorRegistry.bf[emulatorId].h)
                        {
                            this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, true, false, false);
                        }
                        else
                        {
                            this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, false, false, false);
                        }
                    }
                    else
                    {
                        // With no files found, any old .map is deleted so it cannot be restored as
                        // a cache later. A failed delete is ignored.
                        GameList.a();
                        if (File.Exists(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map"))
                        {
                            try
                            {
                                File.Delete(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map");
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // Special-loader path: gg runs for k emulators, and ids 1002 to 1006 each have
                    // their own builder. All of them are skipped when br is set.
                    GameList.a();
                    if (EmulatorRegistry.bf[emulatorId].k & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        this.gg(emulatorId);
                    }

                    if (emulatorId == 1002 & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        this.um(emulatorId);
                    }

                    if (emulatorId == 1003 & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        this.ul(emulatorId);
                    }

                    if (emulatorId == 1004 & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        this.uh(emulatorId);
                    }

                    if (emulatorId == 1006 & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        this.uj(emulatorId);
                    }

                    // Exceptions from uk pass their message and stack trace to FileHelper.h and
                    // are not rethrown, so the list still gets loaded below.
                    if (emulatorId == 1005 & !EmulatorRegistry.bf[emulatorId].br)
                    {
                        try
                        {
                            this.uk(emulatorId);
                        }
                        catch (Exception ex)
                        {
                            FileHelper.h(ex.Message);
                            FileHelper.h(ex.StackTrace);
                        }
                    }

                    // & binds tighter than &&. A rebuild runs only for emulators with none of the
                    // builder ids 1002 to 1005 that are not the k-and-not-l case, have v clear,
                    // and whose bx is not already the cached .map path.
                    if (!(EmulatorRegistry.bf[emulatorId].k & !EmulatorRegistry.bf[emulatorId].l & !(emulatorId == 1002) & !(emulatorId == 1003) & !(emulatorId == 1004) & !(emulatorId == 1005)) && emulatorId != 1002 && emulatorId != 1003 && emulatorId != 1004 && emulatorId != 1005 && !EmulatorRegistry.bf[emulatorId].v & StringCompare.a(StringUtil.aj(EmulatorRegistry.bf[emulatorId].bx), StringUtil.aj(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map"), false) != 0)
                    {
                        refreshed = false;
                        // The source list in bx is loaded first, with the twelfth ho argument
                        // true. Its entries are then filtered and rewritten to the .map file.
                        this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, true, false, true, false, false);
                        // CheckFileExists defaults to on but is always off for l emulators.
                        checkFileExists = BoolParser.dgx(AppState.be.a("Emulator_" + emulatorId.ToString(), "CheckFileExists", "True"));
                        if (EmulatorRegistry.bf[emulatorId].l)
                        {
                            checkFileExists = false;
                        }

                        // bx is cleared while the map is written and set to the map path once the
                        // file is closed.
                        EmulatorRegistry.bf[emulatorId].bx = "";
                        mapWriter = FileHelper.a(AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map");
                        this.hw();
                        // Without a database name, name pairs are also collected into
                        // EmulatorRegistry.x, one slot per loaded entry.
                        buildCache = 0 == StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false);
                        if (buildCache)
                        {
                            EmulatorRegistry.x = new EmulatorRegistry.CachedEntry[AppState.oo + 1];
                        }

                        perfectCab = BoolParser.dgx(ConfigReader.a("PerfectCab", "false"));
                        includeEntry = true;
                        entryCount = AppState.oo;
                        for (index = 1; index <= entryCount; index++)
                        {
                            if (checkFileExists & !EmulatorRegistry.bf[emulatorId].aq)
                            {
                                // An entry is dropped when neither the p path nor the d path under
                                // ao passes FileUtil.@as, or when d is empty. The check is skipped
                                // when aq is set.
                                if (!FileUtil.@as(EmulatorRegistry.bf[emulatorId].ao + @"\" + GameList.i[index].p) && !FileUtil.@as(EmulatorRegistry.bf[emulatorId].ao + @"\" + GameList.i[index].d) || StringCompare.a(GameList.i[index].d, "", false) == 0)
                                {
                                    // A dropped entry is reset in its slot, not removed; only
                                    // keptCount reflects the drop.
                                    GameList.i[index] = default;
                                    if (EmulatorRegistry.x != null && StringUtil.bl(EmulatorRegistry.x) >= index)
                                    {
                                        EmulatorRegistry.x[index] = default;
                                    }

                                    continue;
                                }
                            }

                            keptCount++;
                            if (AppState.fb)
                            {
                                if (!EmulatorRegistry.bf[emulatorId].df || StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) == 0)
                                {
                                    this.jh(ref GameList.i[index].e);
                                }
                            }

                            if (buildCache)
                            {
                                // The cache keeps the display name, and the ROM name cut before
                                // its first '(' or '[' when one appears after the first character.
                                EmulatorRegistry.x[index].c = GameList.i[index].e;
                                cacheName = GameList.i[index].d;
                                if (StringUtil.af(cacheName, "(") > 1)
                                {
                                    cacheName = StringUtil.aq(cacheName, 1, StringUtil.af(cacheName, "(") - 1);
                                }

                                if (StringUtil.af(cacheName, "[") > 1)
                                {
                                    cacheName = StringUtil.aq(cacheName, 1, StringUtil.af(cacheName, "[") - 1);
                                }

                                EmulatorRegistry.x[index].a = cacheName;
                            }

                            if (this.db(emulatorId, GameList.i[index]))
                            {
                                if (perfectCab)
                                {
                                    includeEntry = true;
                                    if (!FileHelper.dhm(EmulatorRegistry.bf[emulatorId].ax + @"\" + Path.GetFileNameWithoutExtension(GameList.i[index].p) + ".mp4") || !FileHelper.dhm(EmulatorRegistry.bf[emulatorId].cp + @"\" + Path.GetFileNameWithoutExtension(GameList.i[index].p) + ".png"))
                                    {
                                        includeEntry = false;
                                    }
                                }

                                if (includeEntry)
                                {
                                    mapWriter.WriteLine(GameList.i[index].p + " \"" + GameList.i[index].e + "\"");
                                }
                            }
                        }

                        // The count becomes the number of kept entries, whatever slots were
                        // cleared along the way.
                        AppState.oo = keptCount;
                        mapWriter.Flush();
                        mapWriter.Close();
                        mapWriter.Dispose();
                        EmulatorRegistry.bf[emulatorId].bx = AppState.car + @"\DATA\EMU_" + emulatorId.ToString() + ".map";
                        // Without a database name, br is set and bx(emulatorId) is called. That
                        // also makes the following database reload block skip.
                        if (StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) == 0)
                        {
                            EmulatorRegistry.bf[emulatorId].cy = "";
                            EmulatorRegistry.bf[emulatorId].br = true;
                            this.bx(emulatorId);
                        }

                        // With nothing kept, the count is still 1, so slot 1 can hold the
                        // placeholder row that is set further down.
                        if (keptCount == 0)
                        {
                            AppState.oo = 1;
                        }

                        // With a database name, the new map is loaded through ho and passed to
                        // LoadEmulatorData, as long as slot 1 has both names.
                        if (!EmulatorRegistry.bf[emulatorId].br & StringCompare.a(EmulatorRegistry.bf[emulatorId].cy, "", false) != 0)
                        {
                            refreshed = false;
                            this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, true, false, false);
                            if (StringCompare.a(GameList.i[1].d, "", false) != 0 & StringCompare.a(GameList.i[1].e, "", false) != 0)
                            {
                                this.LoadEmulatorData(emulatorId, AppState.oo, !cacheValid);
                            }
                        }
                    }

                    // Both special-loader cases end by loading bx through ho, which is either the
                    // rebuilt map or whatever source the builders left in bx.
                    refreshed = false;
                    if (!EmulatorRegistry.bf[emulatorId].h)
                    {
                        this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, true, false, false);
                    }
                    else
                    {
                        this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, false, false, false);
                    }
                }

                this.hs();
                // When the last counted entry's name is empty after StringUtil.ba, it is dropped
                // from the count.
                if (StringCompare.a(StringUtil.ba(GameList.i[AppState.oo].e), "", false) == 0)
                {
                    AppState.oo -= 1;
                }
            }

            // An empty list ends with the placeholder row. h is also set, so the online list step
            // is skipped on later calls, and cy is cleared for this emulator.
            if (noGames || StringCompare.a(GameList.i[1].e, "", false) == 0)
            {
                EmulatorRegistry.bf[emulatorId].h = true;
                GameList.i[1].e = Resources.DefaultStrings.hs;
                GameList.i[1].d = "";
                AppState.oo = 1;
                EmulatorRegistry.bf[emulatorId].cy = "";
                return;
            }

            // h marks an emulator whose entries were already written to the online list, so the
            // writing below happens once per emulator.
            if (!EmulatorRegistry.bf[emulatorId].h)
            {
                // Fields are joined with "|[S]|". Empty fields appear as two separators in a row,
                // so each line keeps the same field positions.
                separator = "|[S]|";
                EmulatorRegistry.bf[emulatorId].h = true;
                if (!EmulatorRegistry.bf[emulatorId].l)
                {
                    // The online list file is opened through FileHelper.dhp for l-clear emulators
                    // only.
                    onlineWriter = FileHelper.dhp(AppState.car + @"\DATA\GameExOnlineList.txt");
                    if (EmulatorRegistry.bf[emulatorId].k)
                    {
                        // Both branches stop at the first slot with an empty display name, so
                        // trailing blank slots are never written.
                        lastSlot = StringUtil.bl(GameList.i);
                        for (slot = 1; slot <= lastSlot; slot++)
                        {
                            if (StringCompare.a(GameList.i[slot].e, "", false) == 0)
                            {
                                break;
                            }

                            // asf is a class-level counter that is not reset here, so line numbers
                            // continue across emulators.
                            asf++;
                            onlineEntry = GameList.i[slot];
                            if (StringCompare.a(EmulatorRegistry.bf[emulatorId].g, "", false) == 0)
                            {
                                // In the k branch the second field is g, or ai when g is empty,
                                // and the third field is left empty. After the id come e, d, an
                                // empty field, i, g, h, f, p and the BoolParser.a form of c.
                                onlineWriter.WriteLine(asf.ToString() + separator + EmulatorRegistry.bf[emulatorId].ai + separator + separator + emulatorId.ToString() + separator + onlineEntry.e + separator + onlineEntry.d + separator + separator + onlineEntry.i + separator + onlineEntry.g + separator + onlineEntry.h + separator + onlineEntry.f + separator + onlineEntry.p + separator + BoolParser.a(onlineEntry.c));
                            }
                            else
                            {
                                onlineWriter.WriteLine(asf.ToString() + separator + EmulatorRegistry.bf[emulatorId].g + separator + separator + emulatorId.ToString() + separator + onlineEntry.e + separator + onlineEntry.d + separator + separator + onlineEntry.i + separator + onlineEntry.g + separator + onlineEntry.h + separator + onlineEntry.f + separator + onlineEntry.p + separator + BoolParser.a(onlineEntry.c));
                            }
                        }
                    }
                    else
                    {
                        lastSlot = StringUtil.bl(GameList.i);
                        for (slot = 1; slot <= lastSlot; slot++)
                        {
                            if (StringCompare.a(GameList.i[slot].e, "", false) == 0)
                            {
                                break;
                            }

                            asf++;
                            onlineEntry = GameList.i[slot];
                            if (StringCompare.a(EmulatorRegistry.bf[emulatorId].g, "", false) == 0)
                            {
                                // Outside the k branch the second field is always ai, and the
                                // third is g, or cy when g is empty.
                                onlineWriter.WriteLine(asf.ToString() + separator + EmulatorRegistry.bf[emulatorId].ai + separator + EmulatorRegistry.bf[emulatorId].cy + separator + emulatorId.ToString() + separator + onlineEntry.e + separator + onlineEntry.d + separator + separator + onlineEntry.i + separator + onlineEntry.g + separator + onlineEntry.h + separator + onlineEntry.f + separator + onlineEntry.p + separator + BoolParser.a(onlineEntry.c));
                            }
                            else
                            {
                                onlineWriter.WriteLine(asf.ToString() + separator + EmulatorRegistry.bf[emulatorId].ai + separator + EmulatorRegistry.bf[emulatorId].g + separator + emulatorId.ToString() + separator + onlineEntry.e + separator + onlineEntry.d + separator + separator + onlineEntry.i + separator + onlineEntry.g + separator + onlineEntry.h + separator + onlineEntry.f + separator + onlineEntry.p + separator + BoolParser.a(onlineEntry.c));
                            }
                        }
                    }

                    onlineWriter.Close();
                    onlineWriter.Dispose();
                    // After writing, the list is loaded from bx again through ho, with the
                    // fourteenth argument false.
                    GameList.a();
                    refreshed = false;
                    this.ho(EmulatorRegistry.bf[emulatorId].bx, emulatorId, primaryFilter, secondaryFilter, searchFilter, secondaryOverride, 0, false, false, keepSelection, ref refreshed, false, false, false, false, false);
                }
            }

            // The most-played block needs a menu open, all four filters empty, more than 35
            // entries, dd set, LaunchFlags.d clear, and skipMostPlayed clear.
            if (fromMenu && StringCompare.a(primaryFilter, "", false) == 0 & StringCompare.a(searchFilter, "", false) == 0 & StringCompare.a(secondaryFilter, "", false) == 0 & StringCompare.a(secondaryOverride, "", false) == 0 & AppState.oo > 35 & EmulatorRegistry.bf[emulatorId].dd && !LaunchFlags.d && !skipMostPlayed)
            {
                mostPlayed = this.ji(emulatorId);
                if (StringUtil.bl(mostPlayed) > 0)
                {
                    // Entries are moved up by the block length plus one, working from the top down
                    // so that no entry is overwritten before it is moved. AppState.ha is used as
                    // the loop counter.
                    AppState.ha = AppState.oo;
                    while (AppState.ha >= 1)
                    {
                        GameList.i[AppState.ha + StringUtil.bl(mostPlayed) + 1] = GameList.i[AppState.ha];
                        AppState.ha += -1;
                    }

                    mostPlayedCount = StringUtil.bl(mostPlayed);
                    mostPlayedLength = StringUtil.bl(mostPlayed);
                    AppState.ha = 1;
                    while (AppState.ha <= mostPlayedLength)
                    {
                        duplicate = false;
                        // With p set, a most-played item whose display name matches one already
                        // placed is dropped. mostPlayedCount falls by one, and later items move
                        // down into the gap.
                        if (EmulatorRegistry.bf[emulatorId].p)
                        {
                            previousCount = AppState.ha - 1 - (mostPlayedLength - mostPlayedCount);
                            m = 1;
                            while (m <= previousCount)
                            {
                                if (StringCompare.a(mostPlayed[AppState.ha].e, GameList.i[m].e, false) == 0)
                                {
                                    duplicate = true;
                                    mostPlayedCount--;
                                    break;
                                }

                                m++;
                            }
                        }

                        if (!duplicate)
                        {
                            // Items land at their position minus the number dropped so far; for
                            // example, with item 2 dropped, item 3 goes to slot 2.
                            GameList.i[AppState.ha - (mostPlayedLength - mostPlayedCount)] = mostPlayed[AppState.ha];
                        }

                        AppState.ha++;
                    }

                    // The moved list is then pulled down by the number of dropped items, so it
                    // starts directly after the separator slot.
                    for (m = mostPlayedLength + 2; m <= AppState.oo + mostPlayedLength + 1; m++)
                    {
                        GameList.i[m - (mostPlayedLength - mostPlayedCount)] = GameList.i[m];
                    }

                    // The slots left past the new end are cleared. None are cleared when nothing
                    // was dropped.
                    for (m = AppState.oo + mostPlayedCount + 2; m <= AppState.oo + mostPlayedLength + 1; m++)
                    {
                        GameList.i[m] = blankEntry;
                    }

                    // The slot after the block becomes a separator row with a single-space name
                    // and "||TEXT||" as its ROM name. For example, with 40 entries and 3 items,
                    // items fill slots 1 to 3, the separator is slot 4, and the list is slots 5 to
                    // 44.
                    GameList.i[mostPlayedCount + 1] = blankEntry;
                    GameList.i[mostPlayedCount + 1].e = " ";
                    GameList.i[mostPlayedCount + 1].d = "||TEXT||";
                    // The count grows by the kept items plus the separator. In that example it
                    // becomes 44; with one duplicate dropped it becomes 43.
                    AppState.oo += mostPlayedCount + 1;
                }
            }
        }
    }
}

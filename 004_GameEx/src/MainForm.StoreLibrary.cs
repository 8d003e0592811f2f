/*
 * Loads the Steam library into one emulator slot of EmulatorRegistry.bf, and fetches trailer
 * videos for Uplay entries. LoadSteamLibrary first reads the slot's exclusion settings. For each
 * qualifying Steam entry it fills the steamdatav2.ini cache, either from the entry's own fields or
 * by scraping the store page. Then, unless a .dbcur file exists, it writes the map and dbcacheini
 * files, fills the slot's item array and filter lists, and calls bw; it also starts the ble thread
 * once. DownloadUplayTrailers walks blj, looks for a trailer for each named entry not yet
 * searched, and records each attempt in uplaydata.ini.
 */
using System.Collections;

public partial class MainForm : System.Windows.Forms.Form {

    /// <summary>
    /// Does nothing unless uh() returns true. All state for the library lives in
    /// EmulatorRegistry.bf[emulatorIndex], and steamdatav2.ini serves as a per-AppID cache, so
    /// entries scraped on an earlier run are not fetched again.
    /// </summary>
    private void LoadSteamLibrary(int emulatorIndex)
    {
        if (uh())
        {
            int slot = emulatorIndex;
            var section = "Emulator_" + emulatorIndex;
            // cs is cleared before it is rebuilt, so names from an earlier load of this slot do
            // not carry over.
            EmulatorRegistry.bf[slot].cs = "";
            // Each ';'-separated entry of ExcludedFilesWithNames is split on "|-|", and only its
            // first part is kept. For example, "foo*|-|Foo Game;bar|-|Bar" yields the parts "foo*"
            // and "bar". ct keeps the raw setting text and cr keeps ExcludedFiles unchanged.
            string[] excludedEntries = StringUtil.ax(IniReader.a(section, "ExcludedFilesWithNames", ""), ";");
            EmulatorRegistry.bf[slot].ct = IniReader.a(section, "ExcludedFilesWithNames", "");
            EmulatorRegistry.bf[slot].cr = IniReader.a(section, "ExcludedFiles", "");
            foreach (var excludedEntry in excludedEntries)
            {
                string[] parts = StringUtil.ax(excludedEntry, "|-|");
                // Entries whose first part is empty are skipped. A ';' is added only between
                // names, so with the example above cs becomes "foo*;bar".
                if (StringCompare.a(parts[0], "", false) != 0)
                {
                    if (StringCompare.a(EmulatorRegistry.bf[slot].cs, "", false) != 0)
                    {
                        EmulatorRegistry.bf[slot].cs = EmulatorRegistry.bf[slot].cs + ";";
                    }
                    EmulatorRegistry.bf[slot].cs = EmulatorRegistry.bf[slot].cs + parts[0];
                }
            }
            // cv is rebuilt from scratch each load and grows by one slot for each name in cs that
            // contains '*' or '?'. Names without a wildcard stay only in cs.
            EmulatorRegistry.bf[slot].cv = new string[0];
            string[] excludedNames = StringUtil.ax(EmulatorRegistry.bf[slot].cs, ";");
            foreach (var excludedName in excludedNames)
            {
                if ((StringUtil.af(excludedName, "*") > 0)
                    | (StringUtil.af(excludedName, "?") > 0))
                {
                    // The array is grown first and the new value is then written at the position
                    // bl reports for the grown array.
                    EmulatorRegistry.bf[slot].cv = (string[])(ArrayResizer.a(EmulatorRegistry.bf[slot].cv, new string[StringUtil.bl(EmulatorRegistry.bf[slot].cv) + 1 + 1]));
                    // The wildcard name goes through aj and four nested @as calls. These use {LSQ}
                    // and {RS} as intermediate tokens around each '[' and ']', so the brackets
                    // added while handling '[' are not touched again when ']' is handled.
                    EmulatorRegistry.bf[slot].cv[StringUtil.bl(EmulatorRegistry.bf[slot].cv)] = StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.aj(excludedName), "[", "{LSQ}[{RS}"), "]", "{LSQ}]{RS}"), "{LSQ}", "["), "{RS}", "]");
                }
            }
            // When cs holds more than one character, a ';' is added at the start and at the end
            // unless al or au already show one there. With the example this gives ";foo*;bar;", so
            // every name is bounded by ';' on both sides.
            if (StringUtil.ai(EmulatorRegistry.bf[slot].cs) > 1)
            {
                if (StringCompare.a(StringUtil.al(EmulatorRegistry.bf[slot].cs, 1), ";", false) != 0)
                {
                    EmulatorRegistry.bf[slot].cs = ";" + EmulatorRegistry.bf[slot].cs;
                }
                if (StringCompare.a(StringUtil.au(EmulatorRegistry.bf[slot].cs, 1), ";", false) != 0)
                {
                    EmulatorRegistry.bf[slot].cs = EmulatorRegistry.bf[slot].cs + ";";
                }
            }
            // cz is set to "Steam" for the scraping phase. It is changed to "[PC] Valve Steam"
            // before the map path is built and set back to "Steam" only inside the rebuild block.
            EmulatorRegistry.bf[emulatorIndex].cz = "Steam";
            // Each entry is a "|||"-separated record. Field 0 is used as the AppID key and field 1
            // is written as InstallDir. For long ids, fields 2 and 3 are written as GameName and
            // Exe.
            var steamEntries = this.GetSteamGameEntries();
            int gameCount = 0;
            var steamData = new IniFile(AppState.cat + "\\DATA\\steamdatav2.ini");
            // insideTag is declared outside the entry loop and is reset only before the
            // description is stripped.
            bool insideTag = false;
            foreach (var steamEntry in steamEntries)
            {
                string appId = StringUtil.ax(steamEntry, "|||")[0];
                // Only entries where au(appId, 1) equals "0", or where ai(appId) is at least 12,
                // are looked at. The second pass below uses the same test, so the cache and the
                // list agree on which entries count.
                if ((StringCompare.a(StringUtil.au(appId, 1), "0", false) == 0) | (StringUtil.ai(appId) >= 12))
                {
                    string gameName = "";
                    gameName = steamData.a("AppID_" + appId, "GameName", "");
                    // An entry is scraped only when the cache lacks GameName or lacks InstallDir.
                    // When both are present, nothing is fetched for it.
                    if ((StringCompare.a(gameName, "", false) == 0) | (StringCompare.a(steamData.a("AppID_" + appId, "InstallDir", ""), "", false) == 0))
                    {
                        // Any exception while fetching or parsing is swallowed. That entry then
                        // keeps whatever keys were written before the failure, and the loop moves
                        // on to the next entry.
                        try
                        {
                            string page = "";
                            // A page is fetched through wb only for ids shorter than 12. Longer
                            // ids keep an empty page and fall through to the branch that stores
                            // the entry's own fields.
                            if (StringUtil.ai(appId) < 12)
                            {
                                page = this.wb("https://store.steampowered.com/app/" + appId + "/someting/");
                            }
                            if ((StringCompare.a(page, "", false) != 0) | (StringUtil.ai(appId) >= 12))
                            {
                                // A position of 0 is treated as not found throughout this parsing.
                                // When the title area marker is missing, the code falls back to
                                // the cases below.
                                var position = StringUtil.af(page, "page_title_area game_title_area");
                                int end;
                                // Age-gated pages lack the title area but contain the birth-date
                                // prompt. For these the name is taken from the text between the
                                // '>' of <title> and the next '<', with "on steam" removed through
                                // ConfigParser.a. The name and InstallDir are stored, and no
                                // description, genre or other details are read.
                                if ((position == 0) && (StringUtil.af(StringUtil.aj(page), StringUtil.aj("Please enter your birth date to continue:")) > 0))
                                {
                                    position = StringUtil.af(page, "<title>");
                                    position = StringUtil.ae(position, page, ">") + 1;
                                    end = StringUtil.ae(position, page, "<");
                                    gameName = this.us(StringUtil.ba(StringUtil.aa(ConfigParser.a(StringUtil.aq(page, position, end - position), "on steam", ""))));
                                    steamData.b("AppID_" + appId, "GameName", gameName);
                                    steamData.b("AppID_" + appId, "InstallDir", StringUtil.ax(steamEntry, "|||")[1]);
                                    continue;
                                }
                                // This branch covers pages that have a <title> and mention "steam"
                                // but lack the title area, and it covers every long id. It stores
                                // InstallDir and GameName from the entry's own fields, and Exe
                                // only for long ids.
                                if ((position == 0) & (StringUtil.af(StringUtil.aj(page), "<title>") > 0) & (StringUtil.af(StringUtil.aj(page), "steam") > 0)
                                    | (StringUtil.ai(appId) >= 12))
                                {
                                    steamData.b("AppID_" + appId, "InstallDir", StringUtil.ax(steamEntry, "|||")[1]);
                                    steamData.b("AppID_" + appId, "GameName", StringUtil.ax(steamEntry, "|||")[2]);
                                    if (StringUtil.ai(appId) >= 12)
                                    steamData.b("AppID_" + appId, "Exe", StringUtil.ax(steamEntry, "|||")[3]);
                                }
                                // Without the title area nothing further can be located, so the
                                // entry ends here with whatever the branches above stored.
                                if (position == 0)
                                    continue;
                                // The name is read by moving from the title area to its closing
                                // "</div>", then to the next quote, and ending at "</a". The start
                                // is moved 2 past the quote position.
                                position = StringUtil.ae(position, page, "</div>");
                                position = StringUtil.ad(page, "\"", position);
                                end = StringUtil.ae(position, page, "</a");
                                position = position + 2;
                                gameName = StringUtil.ba(StringUtil.aq(page, position, end - position));
                                string strippedName = "";
                                // Strips markup one character at a time, from position 1 to the
                                // length. A '<' switches to skipping, a '>' switches back, and
                                // only characters outside tags are kept. For example,
                                // "<span>Foo</span> Bar" becomes "Foo Bar".
                                for (int charIndex = 1, length = StringUtil.ai(gameName); charIndex <= length; charIndex++)
                                {
                                    if (!insideTag)
                                    {
                                        if (StringCompare.a(StringUtil.aq(gameName, charIndex, 1), "<", false) == 0)
                                        {
                                            insideTag = true;
                                        }
                                        else
                                        {
                                            strippedName = strippedName + StringUtil.aq(gameName, charIndex, 1);
                                        }
                                    }
                                    else if (StringCompare.a(StringUtil.aq(gameName, charIndex, 1), ">", false) == 0)
                                    {
                                        insideTag = false;
                                    }
                                }
                                gameName = strippedName;
                                // The scraped name overwrites any GameName stored by the branch
                                // above, and InstallDir is written again from field 1.
                                steamData.b("AppID_" + appId, "GameName", this.us(StringUtil.aa(gameName)));
                                steamData.b("AppID_" + appId, "InstallDir", StringUtil.ax(steamEntry, "|||")[1]);
                                // The description is read only when a "game_area_description"
                                // block exists. Genre, year, developer and publisher are looked
                                // for only inside this same branch.
                                position = StringUtil.af(page, "game_area_description");
                                if (position > 0)
                                {
                                    position = StringUtil.ae(position, page, ">") + 1;
                                    end = StringUtil.ae(position, page, "</div>");
                                    // When "Reviews" appears within 20 positions after the start
                                    // of the block, that block is skipped. The search moves to the
                                    // next "game_area_description" and takes its content up to
                                    // "</div>".
                                    if ((StringUtil.ae(position, page, "Reviews") < (position + 20))
                                        & (StringUtil.ae(position, page, "Reviews") > position))
                                    {
                                        position = StringUtil.ae(position + 1, page, "game_area_description");
                                        position = StringUtil.ae(position, page, ">") + 1;
                                        end = StringUtil.ae(position, page, "</div>");
                                    }
                                    // The same 20-position test skips a block that opens with the
                                    // Steam Greenlight heading.
                                    if ((StringUtil.ae(position, page, "<h2>Steam Greenlight</h2>") < (position + 20))
                                        & (StringUtil.ae(position, page, "<h2>Steam Greenlight</h2>") > position))
                                    {
                                        position = StringUtil.ae(position + 1, page, "game_area_description");
                                        position = StringUtil.ae(position, page, ">") + 1;
                                        end = StringUtil.ae(position, page, "</div>");
                                    }
                                    // When the block opens with the "About This Game" heading, the
                                    // start moves past that heading's "</h2>" so the heading text
                                    // is left out.
                                    if ((StringUtil.ae(position, page, "<h2>About This Game</h2>") < (position + 20))
                                        & (StringUtil.ae(position, page, "<h2>About This Game</h2>") > position))
                                    {
                                        position = StringUtil.ae(position + 1, page, "</h2>");
                                        position = StringUtil.ae(position, page, ">") + 1;
                                        end = StringUtil.ae(position, page, "</div>");
                                    }
                                    // The description found by the steps above goes through us and
                                    // aa before tags are stripped.
                                    if (position > 0)
                                    {
                                        string description = StringUtil.ba(StringUtil.aq(page, position, end - position));
                                        description = this.us(StringUtil.aa(description));
                                        string strippedDescription = "";
                                        // insideTag is cleared first, so a tag left open at the
                                        // end of the name cannot swallow the start of the
                                        // description.
                                        insideTag = false;
                                        for (int charIndex = 1, length = StringUtil.ai(description); charIndex <= length; charIndex++)
                                        {
                                            if (!insideTag)
                                            {
                                                if (StringCompare.a(StringUtil.aq(description, charIndex, 1), "<", false) == 0)
                                                {
                                                    insideTag = true;
                                                }
                                                else
                                                {
                                                    strippedDescription = strippedDescription + StringUtil.aq(description, charIndex, 1);
                                                }
                                            }
                                            else if (StringCompare.a(StringUtil.aq(description, charIndex, 1), ">", false) == 0)
                                            {
                                                insideTag = false;
                                            }
                                        }
                                        description = strippedDescription;
                                        // Removes the text "About the Game", and the four repeated
                                        // @as passes on cdv pairs each shrink runs of cdv.
                                        description = StringUtil.@as(description, StringUtil.cdx, " ");
                                        description = StringUtil.@as(description, "   ", " ");
                                        description = StringUtil.@as(description, "   ", " ");
                                        description = StringUtil.@as(description, "   ", " ");
                                        description = StringUtil.@as(description, " ", " ");
                                        description = StringUtil.@as(description, " ", " ");
                                        description = StringUtil.@as(description, "About the Game", "");
                                        description = StringUtil.@as(description, StringUtil.cdv + StringUtil.cdv, StringUtil.cdv);
                                        description = StringUtil.@as(description, StringUtil.cdv + StringUtil.cdv, StringUtil.cdv);
                                        description = StringUtil.@as(description, StringUtil.cdv + StringUtil.cdv, StringUtil.cdv);
                                        description = StringUtil.@as(description, StringUtil.cdv + StringUtil.cdv, StringUtil.cdv);
                                        // Each piece between cdv separators is trimmed and
                                        // followed by "[-LF-]". This keeps the whole description
                                        // on one line of the ini file; for example, "a", cdv, "b"
                                        // is stored as "a[-LF-]b[-LF-]".
                                        description = (" " + description).Trim();
                                        string storedDescription = "";
                                        string[] descriptionLines = StringUtil.ax(description, StringUtil.cdv);
                                        foreach (var descriptionLine in descriptionLines)
                                        {
                                            storedDescription = storedDescription + (" " + descriptionLine).Trim() + "[-LF-]";
                                        }
                                        steamData.b("AppID_" + appId, "description", storedDescription);
                                    }
                                    // Details are looked for under "glance_details" first, with
                                    // "details_block" as the fallback when that marker is not
                                    // found.
                                    position = StringUtil.af(page, "glance_details");
                                    if (position < 1)
                                    {
                                        position = StringUtil.af(page, "details_block");
                                    }
                                    if (position > 0)
                                    {
                                        // Two layouts are handled for the genre label. If "Genre:
                                        // <a" is not found after the details marker, "Genre:</b>"
                                        // is searched from "details_block" instead.
                                        position = StringUtil.ae(position, page, "Genre: <a");
                                        if ((position < 1))
                                        {
                                            position = StringUtil.af(page, "details_block");
                                            position = StringUtil.ae(position, page, "Genre:</b>");
                                        }
                                        if (position > 0)
                                        {
                                            // The genre value is the text that starts 2 past the
                                            // next '">' and runs up to the following '<', which is
                                            // the text of the first link after the label.
                                            position = StringUtil.ae(position + 6, page, "\">");
                                            if (position > 0)
                                            {
                                                position = position + 2;
                                                end = StringUtil.ae(position, page, "<");
                                                string genre = " " + StringUtil.aq(page, position, end - position);
                                                genre = genre.Trim();
                                                steamData.b("AppID_" + appId, "genre", genre);
                                            }
                                        }
                                        position = StringUtil.af(page, "details_block");
                                        // After "Release Date: ", four spaces are skipped. The
                                        // value ends at cdx, or at the next '<' when cdx lies more
                                        // than 6 positions past the start.
                                        position = StringUtil.ae(position, page, "Release Date: ");
                                        if (position > 0)
                                        {
                                            position = StringUtil.ae(position + 1, page, " ");
                                            position = StringUtil.ae(position + 1, page, " ");
                                            position = StringUtil.ae(position + 1, page, " ");
                                            position = StringUtil.ae(position + 1, page, " ") + 1;
                                            end = StringUtil.ae(position + 1, page, StringUtil.cdx);
                                            if (end > (position + 6))
                                            {
                                                end = StringUtil.ae(position + 1, page, "<");
                                            }
                                            string year = " " + StringUtil.aq(page, position, end - position);
                                            year = year.Trim();
                                            steamData.b("AppID_" + appId, "year", year);
                                        }
                                        else
                                        {
                                            // When "Release Date: " is not found, a label written
                                            // as "Release Date:<" is searched instead, and the
                                            // same space-skipping rule applies.
                                            position = StringUtil.af(page, "details_block");
                                            position = StringUtil.ae(position, page, "Release Date:<");
                                            if (position > 0)
                                            {
                                                position = StringUtil.ae(position + 1, page, " ");
                                                position = StringUtil.ae(position + 1, page, " ");
                                                position = StringUtil.ae(position + 1, page, " ");
                                                position = StringUtil.ae(position + 1, page, " ") + 1;
                                                end = StringUtil.ae(position + 1, page, StringUtil.cdx);
                                                if (end > (position + 6))
                                                {
                                                    end = StringUtil.ae(position + 1, page, "<");
                                                }
                                                string year = (" " + StringUtil.aq(page, position, end - position)).Trim();
                                                steamData.b("AppID_" + appId, "year", year);
                                            }
                                        }
                                        // Developer and publisher are located from the whole page,
                                        // not from the details block. Each takes the text of the
                                        // first link after its label, using the same "\">" plus 2
                                        // and '<' bounds as genre.
                                        position = StringUtil.af(page, "<b>Developer:</b>");
                                        if (position > 0)
                                        {
                                            position = StringUtil.ae(position + 6, page, "\">");
                                            if (position > 0)
                                            {
                                                position = position + 2;
                                                end = StringUtil.ae(position, page, "<");
                                                string developer = (" " + StringUtil.aq(page, position, end - position)).Trim();
                                                steamData.b("AppID_" + appId, "developer", developer);
                                            }
                                        }
                                        position = StringUtil.af(page, "<b>Publisher:</b>");
                                        if (position > 0)
                                        {
                                            position = StringUtil.ae(position + 6, page, "\">");
                                            if (position > 0)
                                            {
                                                position = position + 2;
                                                end = StringUtil.ae(position, page, "<");
                                                string publisher = (" " + StringUtil.aq(page, position, end - position)).Trim();
                                                steamData.b("AppID_" + appId, "publisher", publisher);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            // The second pass reads only the cache, so an entry appears in the list only if some
            // run stored a non-empty GameName for it. gameCount counts the entries added.
            var gameList = new string[0];
            foreach (var steamEntry in steamEntries)
            {
                string appId = StringUtil.ax(steamEntry, "|||")[0];
                string gameName = steamData.a("AppID_" + appId, "GameName", "");
                // The outer if has no braces, so it governs only the inner if, and both tests must
                // pass for an entry to be added.
                if ((StringCompare.a(StringUtil.au(appId, 1), "0", false) == 0) | (StringUtil.ai(appId) >= 12))
                if (StringCompare.a(gameName, "", false) != 0)
                {
                    gameCount = gameCount + 1;
                    gameList = (string[])(ArrayResizer.a(gameList, new string[StringUtil.bl(gameList) + 1 + 1]));
                    // Each list item has the form "appId ||-||name". It is split on "||-||" below,
                    // and ba is applied to both parts.
                    gameList[StringUtil.bl(gameList)] = appId + " ||-||" + gameName;
                }
            }
            int itemIndex = 0;
            EmulatorRegistry.bf[emulatorIndex].cz = "[PC] Valve Steam";
            // The map path comes from the cz value set just above. Because that value has no
            // extension, the file is "DATA\gameex_[PC] Valve Steam.map" under AppState.cat.
            EmulatorRegistry.bf[emulatorIndex].bx = AppState.cat + "\\DATA\\gameex_" + System.IO.Path.GetFileNameWithoutExtension(EmulatorRegistry.bf[emulatorIndex].cz) + ".map";
            EmulatorRegistry.bf[emulatorIndex].v = true;
            // Each category has a raw list with one value per game and a unique list with one
            // value per distinct name. The unique lists are filled only inside the rebuild block.
            ArrayList genres = new ArrayList();
            ArrayList uniqueGenres = new ArrayList();
            ArrayList years = new ArrayList();
            ArrayList uniqueYears = new ArrayList();
            var developers = new ArrayList();
            var uniqueDevelopers = new ArrayList();
            var publishers = new ArrayList();
            var uniquePublishers = new ArrayList();
            // The list, cache and map are only rebuilt when no .dbcur file exists for this
            // emulator; otherwise the map file is left as it is.
            if (!Logger.dho(FileUtil.ab() + "EMU_" + emulatorIndex + ".dbcur"))
            {
                // The map and dbcacheini files are opened for writing through Logger.a and are
                // closed only after every item has been written.
                System.IO.StreamWriter mapWriter = Logger.a(AppState.cat + "\\DATA\\gameex_" + System.IO.Path.GetFileNameWithoutExtension(EmulatorRegistry.bf[emulatorIndex].cz) + ".map");
                // j is sized gameCount + 1 because items are stored from index 1 and slot 0 is
                // left unused. It is trimmed to itemIndex + 1 after the loop.
                EmulatorRegistry.bf[emulatorIndex].j = new EmulatorRegistry.CachedEntry[gameCount + 1];
                System.IO.StreamWriter cacheWriter = Logger.a(AppState.cat + "\\DATA\\EMU_" + emulatorIndex + ".dbcacheini");
                AppState.qt = EmulatorRegistry.bf[emulatorIndex].ai;
                for (int lastIndex = StringUtil.bl(gameList), i = 0; i <= lastIndex; i++)
                {
                    gameList[i] = StringUtil.ba(gameList[i]);
                }
                // Sorting the "appId ||-||name" strings orders the items by AppID text, and
                // itemIndex follows that order. The Item_n sections in dbcacheini and the index in
                // j therefore refer to the same game.
                System.Array.Sort(gameList);
                foreach (var listEntry in gameList)
                {
                    string romName = StringUtil.ba(StringUtil.ax(listEntry, "||-||")[0]);
                    string title = StringUtil.ba(StringUtil.ax(listEntry, "||-||")[1]);
                    itemIndex = itemIndex + 1;
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].a = romName;
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].c = title;
                    // Publisher, developer, genre and year come from the cache and may be empty
                    // for entries that were never scraped. Empty values are still added to the raw
                    // lists and are filtered out below.
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].i = steamData.a("AppID_" + romName, "publisher", "");
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].h = steamData.a("AppID_" + romName, "developer", "");
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].e = steamData.a("AppID_" + romName, "genre", "");
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].bwc = steamData.a("AppID_" + romName, "year", "");
                    genres.Add(steamData.a("AppID_" + romName, "genre", ""));
                    developers.Add(steamData.a("AppID_" + romName, "developer", ""));
                    publishers.Add(steamData.a("AppID_" + romName, "publisher", ""));
                    years.Add(steamData.a("AppID_" + romName, "year", ""));
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].f = "";
                    string description = steamData.a("AppID_" + romName, "description", "");
                    description = StringUtil.ba(description);
                    // Each item gets its own [Item_n] section, with n equal to its index in j.
                    // RomNameWOExt and RomName both hold the AppID.
                    cacheWriter.WriteLine("[Item_" + itemIndex + "]");
                    cacheWriter.WriteLine("Description=" + description);
                    cacheWriter.WriteLine("RomNameWOExt=" + romName);
                    cacheWriter.WriteLine("RomName=" + romName);
                    cacheWriter.WriteLine("Name=" + EmulatorRegistry.bf[emulatorIndex].j[itemIndex].c);
                    EmulatorRegistry.bf[emulatorIndex].j[itemIndex].g = description;
                    // Each map line is the AppID followed by the title in double quotes. The title
                    // is first passed through @as with '"' and "'" so it does not break that
                    // quoting.
                    mapWriter.WriteLine(romName + " \"" + StringUtil.ba(StringUtil.@as(EmulatorRegistry.bf[emulatorIndex].j[itemIndex].c, "\"", "'")) + "\"");
                }
                EmulatorRegistry.bf[emulatorIndex].j = (EmulatorRegistry.CachedEntry[])(ArrayResizer.a(EmulatorRegistry.bf[emulatorIndex].j, new EmulatorRegistry.CachedEntry[itemIndex + 1]));
                mapWriter.Flush();
                mapWriter.Close();
                ResourceDisposer.a(ref mapWriter);
                cacheWriter.Flush();
                cacheWriter.Close();
                ResourceDisposer.a(ref cacheWriter);
                var lastValue = "";
                genres.Sort();
                years.Sort();
                developers.Sort();
                publishers.Sort();
                // The sorted list is reduced by comparing each value, after aj and ba, with the
                // last kept value. Values for which @as(value, " ", "") is empty are skipped. For
                // example, "Action", "Action", "RPG" keeps "Action" and "RPG".
                foreach (var item in years)
                {
                    string value = ObjectConverter.a(item);
                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), lastValue, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
                    {
                        uniqueYears.Add(value);
                        lastValue = StringUtil.ba(StringUtil.aj(value));
                    }
                }
                // A leading "" is added only when at least one value was kept. In the example the
                // list becomes "", "Action", "RPG", and a category with no values stays empty.
                if (StringCompare.a(lastValue, "", false) != 0)
                {
                    uniqueYears.Insert(0, "");
                }
                lastValue = "";
                // Genres are reduced the same way as years, and lastValue is reset before each
                // category so the reductions do not affect each other.
                foreach (var item in genres)
                {
                    string value = ObjectConverter.a(item);
                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), lastValue, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
                    {
                        uniqueGenres.Add(value);
                        lastValue = StringUtil.ba(StringUtil.aj(value));
                    }
                }
                if (StringCompare.a(lastValue, "", false) != 0)
                {
                    uniqueGenres.Insert(0, "");
                }
                lastValue = "";
                foreach (var item in developers)
                {
                    string value = ObjectConverter.a(item);
                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), lastValue, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
                    {
                        uniqueDevelopers.Add(value);
                        lastValue = StringUtil.ba(StringUtil.aj(value));
                    }
                }
                if (StringCompare.a(lastValue, "", false) != 0)
                {
                    uniqueDevelopers.Insert(0, "");
                }
                lastValue = "";
                foreach (var item in publishers)
                {
                    string value = ObjectConverter.a(item);
                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), lastValue, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
                    {
                        uniquePublishers.Add(value);
                        lastValue = StringUtil.ba(StringUtil.aj(value));
                    }
                }
                if (StringCompare.a(lastValue, "", false) != 0)
                {
                    uniquePublishers.Insert(0, "");
                }
                // z holds genres, ac publishers, ab developers and ad years; ae is set to an empty
                // array. bw is called only after all of these, j and br are in place.
                EmulatorRegistry.bf[emulatorIndex].z = (string[])(uniqueGenres.ToArray(typeof(string)));
                EmulatorRegistry.bf[emulatorIndex].ac = (string[])(uniquePublishers.ToArray(typeof(string)));
                EmulatorRegistry.bf[emulatorIndex].ab = (string[])(uniqueDevelopers.ToArray(typeof(string)));
                EmulatorRegistry.bf[emulatorIndex].ad = (string[])(uniqueYears.ToArray(typeof(string)));
                EmulatorRegistry.bf[emulatorIndex].ae = new string[0];
                EmulatorRegistry.bf[emulatorIndex].cz = "Steam";
                EmulatorRegistry.bf[emulatorIndex].br = true;
                this.bw(emulatorIndex);
            }
            // dfv and dfw are called on the cache whether or not the rebuild ran, so scraped data
            // written this run goes through them either way.
            steamData.dfv();
            steamData.dfw();
            // The ble thread is started only when none exists yet. It runs up at lowest priority
            // as a background thread, so it does not keep the process alive.
            if (ble == null)
            {
                ble = new System.Threading.Thread(new System.Threading.ThreadStart(this.up));
                ble.Priority = System.Threading.ThreadPriority.Lowest;
                ble.IsBackground = true;
                ble.Start();
            }
        }
    }
    
    /// <summary>
    /// Handles each blj item whose key has a GameName in uplaydata.ini and a SearchedForVideocnt of
    /// 0 or less. For each one it looks for a trailer unless a video file already exists. The ini
    /// is written back only when something changed and the method was not left early.
    /// </summary>
    private void DownloadUplayTrailers()
    {
        try
        {
            // Each setting is applied in its own try, so a failure to raise the connection limit
            // does not stop TLS 1.2 from being enabled.
            System.Net.ServicePointManager.DefaultConnectionLimit = 25;
        }
        catch (System.Exception)
        {
        }
        try
        {
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
        }
        catch (System.Exception)
        {
        }
        var videoFolder = AppState.cat + "\\MEDIA\\UPLAY\\Video";
        var changed = false;
        var uplayData = new IniFile(AppState.cat + "\\DATA\\uplaydata.ini");
        foreach (var item in blj)
        {
            UplayEntry entry;
            // A null item becomes a default UplayEntry, and its key then comes from the default
            // value of a.
            if (item == null)
            {
                entry = default(UplayEntry);
            }
            else
            {
                entry = (UplayEntry)item;
            }
            // The key built from entry.a serves both as the ini section name and as the base name
            // of the video file.
            string key = FileUtil.g(ConfigParser.c(entry.a));
            string gameName = uplayData.a(key, "GameName", "");
            var videoName = key;
            if ((StringCompare.a(gameName, "", false) != 0) && (uplayData.a(videoName, "SearchedForVideocnt", 0) <= 0))
            {
                changed = true;
                // A search is made only when no file with this name exists in the video folder
                // under any of the four checked extensions. If one exists, the counter is not
                // raised.
                if ((!Logger.dho(videoFolder + "\\" + videoName + ".flv")) && (!Logger.dho(videoFolder + "\\" + videoName + ".avi"))
                && (!Logger.dho(videoFolder + "\\" + videoName + ".mp4")) && (!Logger.dho(videoFolder + "\\" + videoName + ".mpg")))
                {
                    // The returned string is treated as a video id. An empty result skips the
                    // download but still raises the search counter below.
                    string videoId = this.BuildSearchFeed(gameName + " official trailer", true);
                    if (StringCompare.a(videoId, "", false) != 0)
                    {
                        string cachedValue = "";
                        string videoUrl = "https://www.youtube.com/embed/" + videoId;
                        if (StringCompare.a(videoUrl, "", false) != 0)
                        {
                            // A URL already present in bnc leaves this entry at once. Its counter
                            // is not raised, so the entry is looked at again on a later call.
                            if (bnc.TryGetValue(videoUrl, out cachedValue))
                            {
                                continue;
                            }
                            // The shared download folder is created if missing, or emptied if
                            // present, so the file picked after wa is the one just downloaded.
                            // Files that cannot be deleted are left in place.
                            if (!(Logger.b(FileUtil.ab() + "\\GameEx_Video_Download3")))
                            {
                                StringUtil.h(FileUtil.ab() + "\\GameEx_Video_Download3");
                            }
                            else
                            {
                                string[] oldFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download3", "*.*");
                                foreach (var oldFile in oldFiles)
                                {
                                    try
                                    {
                                        Logger.dhn(oldFile);
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                }
                            }
                            if (this.wa(videoUrl, FileUtil.ab() + "\\GameEx_Video_Download3"))
                            {
                                try
                                {
                                    // When AppState.lw is set, or AppState.a() returns false or
                                    // throws, the method returns. The ini save at the end is then
                                    // skipped, so counters raised earlier in this call are not
                                    // written.
                                    if ((AppState.lw) | !AppState.a())
                                    {
                                        return;
                                    }
                                }
                                catch (System.Exception)
                                {
                                    return;
                                }
                                string[] downloadedFiles = System.IO.Directory.GetFiles(FileUtil.ab() + "\\GameEx_Video_Download3");
                                for (int fileIndex = 0; fileIndex < downloadedFiles.Length; fileIndex++)
                                {
                                    string downloadedFile = downloadedFiles[fileIndex];
                                    try
                                    {
                                        // Only the first file in the folder is tried. Either
                                        // outcome ends the loop, and a copy that fails, for
                                        // example because the target .mp4 already exists, is not
                                        // retried.
                                        System.IO.File.Copy(downloadedFile, videoFolder + "\\" + videoName + ".mp4");
                                        break;
                                    }
                                    catch (System.Exception)
                                    {
                                        break;
                                    }
                                }
                            }
                            // The download folder is cleared again after each attempt, whether or
                            // not the copy worked.
                            string[] leftoverFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download3", "*.*");
                            foreach (var leftoverFile in leftoverFiles)
                            {
                                try
                                {
                                    Logger.dhn(leftoverFile);
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                    // The counter is raised once per search attempt, whether or not a video was
                    // found. Because of the check above, an entry with a GameName is searched at
                    // most once while its count stays above 0.
                    uplayData.dfz(videoName, "SearchedForVideocnt", uplayData.a(videoName, "SearchedForVideocnt", 0) + 1);
                    changed = true;
                }
            }
        }
        // The FileUtil flags are set and dfv is called on the ini only when at least one entry
        // passed the GameName and counter test.
        if (changed)
        {
            FileUtil.bwm = true;
            FileUtil.bwn = true;
            FileUtil.bwr = true;
            FileUtil.bxj = true;
            FileUtil.bxb = true;
            FileUtil.bxx = true;
            FileUtil.bxq = true;
            uplayData.dfv();
        }
    }

}

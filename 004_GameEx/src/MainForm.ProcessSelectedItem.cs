/*
 * Handles two kinds of list selection on the main form: SelectSystemAndRate loads a game's list
 * for a system and either posts a rating or builds a ten-row rating picker, and
 * ProcessSelectedItem routes the selected row to a new screen, a launch, a favourite toggle or a
 * settings change according to the screen mode in AppState.te. Both methods read and write shared
 * static state in AppState, GameList and EmulatorRegistry rather than passing values around.
 * SelectSystemAndRate takes its game fields from GameList.q and writes picker rows into
 * GameList.i, and ProcessSelectedItem reads the selected row as GameList.i[AppState.oq]. Many
 * branches end by calling iq with a mode number, and some set AppState.pc and AppState.la just
 * before or after that call.
 */
using System;
using System.Net;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// systemText is read as a number: 0 and 1000 pick their own load paths and any other value is
    /// used as an index into EmulatorRegistry.bf. A rating above 0 is submitted and, if accepted,
    /// stored; a rating of 0 or less builds the picker rows instead.
    /// </summary>
    private void SelectSystemAndRate(string systemText, string gameName, int rating)
    {
        int systemIndex = 0;
        GameList.GameEntry firstEntry;
        string status;

        // If parsing fails, systemIndex stays 0, so text such as "abc" takes the same path as "0".
        try
        {
            systemIndex = int.Parse(systemText);
        }
        catch (Exception)
        {
        }

        // Each case sets AppState.ji to a different PathConstants.BakSelected value before loading
        // the list for gameName, so later code sees the matching selection.
        switch (systemIndex)
        {
            case 0:
                AppState.ji = PathConstants.BakSelected.bak;
                lf();
                status = "";
                hd(gameName, false, false, false, ref status, false, false);
                break;

            case 1000:
                AppState.ji = PathConstants.BakSelected.daphne;
                lf();
                status = "";
                hf(gameName, false, false, false, ref status, false, false);
                if (AppState.te == 29)
                {
                    AppState.pc = "DAPHNE";
                }
                break;

            default:
                // The emulator index is stored before vp() and he() run, and the same index is
                // used below for EmulatorRegistry.bf[systemIndex].
                EmulatorRegistry.bl = systemIndex;
                vp();
                AppState.ji = PathConstants.BakSelected.emu;
                status = "";
                he(gameName, "", false, false, false, ref status, false, false);
                break;
        }

        // Positive ratings go to the submit path; zero or negative ratings fall to the else
        // branch, which builds the picker.
        if (rating > 0)
        {
            // All four conditions must hold. A rating of 11 or more, a bvu that is null or not
            // alive, or a u other than 3 makes the method return without posting and without
            // changing any rating.
            if ((EmulatorRegistry.bvu != null) && EmulatorRegistry.bvu.IsAlive && (EmulatorRegistry.u == 3) && (rating <= 10))
            {
                WebClient client = new WebClient();
                // The form body is built as key=value pairs joined by '&'. Only the name passes
                // through AppState.c; the other values are appended as they are.
                string postData = "s=" + EmulatorRegistry.bvs + "&rategame=1";
                postData = postData + "&name=" + AppState.c(GameList.q.e);
                string year = "";

                // The year is sent only when q.f is non-empty, StringUtil.ai gives 4 and
                // StringUtil.az is true. It must then parse and lie strictly between 1900 and
                // 2090, so "1985" is sent and "1899" is sent as an empty year.
                if ((StringCompare.a(GameList.q.f, "", false) != 0) && (StringUtil.ai(GameList.q.f) == 4) && StringUtil.az(GameList.q.f))
                {
                    try
                    {
                        int parsedYear = int.Parse(GameList.q.f);

                        if ((parsedYear > 1900) & (parsedYear < 2090))
                        {
                            year = parsedYear.ToString();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                postData = postData + "&year=" + year;

                if ((systemIndex == 1000) | (systemIndex == 0))
                {
                    postData = postData + "&publisher=" + GameList.q.h;
                    postData = postData + "&developer=" + GameList.q.h;
                }
                else
                {
                    postData = postData + "&developer=" + GameList.q.h;
                    postData = postData + "&publisher=" + GameList.q.g;
                }

                string systemName = "";

                // Systems 0 and 1000 use fixed labels. An emulator sends bf[systemIndex].g when
                // that field is non-empty and falls back to bf[systemIndex].ai.
                switch (systemIndex)
                {
                    case 0:
                        systemName = "MAME";
                        break;

                    case 1000:
                        systemName = "Laserdisc";
                        break;

                    default:
                        if (StringCompare.a(EmulatorRegistry.bf[systemIndex].g, "", false) != 0)
                        {
                            systemName = EmulatorRegistry.bf[systemIndex].g;
                        }
                        else
                        {
                            systemName = EmulatorRegistry.bf[systemIndex].ai;
                        }
                        break;
                }

                postData = postData + "&systemname=" + systemName;

                postData = postData + "&rating=" + rating.ToString();

                // The header declares the key=value&key=value body built above as form data.
                client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                string response = "";

                // Any exception is swallowed and leaves response empty, so the "||OK||" check
                // below fails and no local rating changes.
                try
                {
                    response = client.UploadString("https://online.example/pinballxpublish3.aspx", postData);
                }
                catch (Exception)
                {
                }

                client.Dispose();

                // Local ratings change only when StringUtil.af finds the "||OK||" marker in the
                // reply with a result above 0.
                if (StringUtil.af(response, "||OK||") > 0)
                {
                    // System 0 stores the rating in the GameList.byx / GameList.byy pair and
                    // returns. Every other system updates emulator entries further down.
                    if (systemIndex == 0)
                    {
                        systemName = "MAME";
                        hi("", "", "", false, false);
                        int gameCount = StringUtil.bl(GameList.k);

                        for (int gameIndex = 1; gameIndex <= gameCount; gameIndex++)
                        {
                            // A GameList.k entry matches when its name (through AppState.c), its
                            // year f, and its g equal to either q.h or q.g all agree with
                            // GameList.q. Every value is passed through StringUtil.aj before
                            // comparison.
                            if ((StringCompare.a(StringUtil.aj(AppState.c(GameList.q.e)), StringUtil.aj(AppState.c(GameList.k[gameIndex].e)), false) == 0) && (StringCompare.a(StringUtil.aj(GameList.q.f), StringUtil.aj(GameList.k[gameIndex].f), false) == 0) && ((StringCompare.a(StringUtil.aj(GameList.q.h), StringUtil.aj(GameList.k[gameIndex].g), false) == 0) | (StringCompare.a(StringUtil.aj(GameList.q.g), StringUtil.aj(GameList.k[gameIndex].g), false) == 0)))
                            {
                                string ratingKey = StringUtil.aj(AppState.c(GameList.k[gameIndex].e) + GameList.k[gameIndex].f + GameList.k[gameIndex].g + GameList.k[gameIndex].g + "|--|!");
                                bool found = false;
                                int ratingCount = StringUtil.bl(GameList.byx);

                                // The loop continues after a hit, so every slot holding this key
                                // gets the new rating.
                                for (int ratingIndex = 0; ratingIndex <= ratingCount; ratingIndex++)
                                {
                                    if (StringCompare.a(GameList.byx[ratingIndex], ratingKey, false) == 0)
                                    {
                                        found = true;
                                        GameList.byy[ratingIndex] = rating;
                                    }
                                }

                                // For an unseen key, each key and its rating are joined with the "
                                // $£||||-" separator so Array.Sort moves the pairs together, and
                                // then split apart again. A key K with rating 7 becomes "K
                                // $£||||-7" during the sort.
                                if (!found)
                                {
                                    // The array has two more slots than the count StringUtil.bl
                                    // reports for byx. The old pairs fill 0..oldCount, and the new
                                    // pair goes at the index StringUtil.bl reports for merged.
                                    string[] merged = new string[StringUtil.bl(GameList.byx) + 1 + 1];
                                    int oldCount = StringUtil.bl(GameList.byx);

                                    for (int oldIndex = 0; oldIndex <= oldCount; oldIndex++)
                                    {
                                        merged[oldIndex] = GameList.byx[oldIndex] + "   $£||||-" + GameList.byy[oldIndex].ToString();
                                    }

                                    merged[StringUtil.bl(merged)] = StringUtil.aj(AppState.c(GameList.k[gameIndex].e) + GameList.k[gameIndex].f + GameList.k[gameIndex].g + GameList.k[gameIndex].g + "|--|!") + "   $£||||-" + rating.ToString();
                                    // The whole combined strings are compared, so the key text at
                                    // the front decides the order and the rating suffix matters
                                    // only when keys are equal.
                                    Array.Sort(merged);
                                    // byx and byy are replaced by new arrays of the same length,
                                    // so index n in one always pairs with index n in the other.
                                    GameList.byx = new string[StringUtil.bl(merged) + 1];
                                    GameList.byy = new int[StringUtil.bl(merged) + 1];
                                    int newCount = StringUtil.bl(merged);

                                    for (int newIndex = 0; newIndex <= newCount; newIndex++)
                                    {
                                        // The split uses the same separator that built the string.
                                        // parts[0] is the key and parts[1] is the rating text,
                                        // which is parsed back to an int.
                                        string[] parts = StringUtil.ax(merged[newIndex], "   $£||||-");
                                        GameList.byx[newIndex] = parts[0];
                                        GameList.byy[newIndex] = int.Parse(parts[1]);
                                    }
                                }
                            }
                        }

                        // The return skips the emulator update below, which applies only to
                        // non-zero systems.
                        return;
                    }

                    string emulatorKey = EmulatorRegistry.bf[systemIndex].bx;
                    int emulatorIndex = systemIndex;
                    string filterA = "";
                    string filterB = "";
                    string filterC = "";
                    string filterD = "";
                    int startIndex = 0;
                    bool optionA = false;
                    bool optionB = false;
                    bool optionC = false;
                    bool cancelled = false;
                    // ho is called with the emulator's bx key, empty filters and start 0.
                    // Afterwards AppState.op is read as the number of entries to scan.
                    ho(emulatorKey, emulatorIndex, filterA, filterB, filterC, filterD, startIndex, optionA, optionB, optionC, ref cancelled, false, false, true, false, false);
                    int entryCount = AppState.op;

                    for (int entryIndex = 1; entryIndex <= entryCount; entryIndex++)
                    {
                        // Name, year and h must match. g must match too, except for system 1000,
                        // where g is ignored.
                        if ((StringCompare.a(StringUtil.aj(AppState.c(GameList.q.e)), StringUtil.aj(AppState.c(GameList.i[entryIndex].e)), false) == 0) && (StringCompare.a(StringUtil.aj(GameList.q.f), StringUtil.aj(GameList.i[entryIndex].f), false) == 0) && (StringCompare.a(StringUtil.aj(GameList.q.h), StringUtil.aj(GameList.i[entryIndex].h), false) == 0) && ((StringCompare.a(StringUtil.aj(GameList.q.g), StringUtil.aj(GameList.i[entryIndex].g), false) == 0) || (systemIndex == 1000)))
                        {
                            // The rating is written to EmulatorRegistry.x at the same index as the
                            // matching GameList.i entry, so the two arrays are used in parallel
                            // here.
                            EmulatorRegistry.x[entryIndex].l = rating.ToString();
                        }
                    }

                    // The path is built identically for the test and for the call that follows.
                    // Both use FileUtil.ab(), "EMU_", the system number from ObjectConverter.dnq
                    // and ".dbcur".
                    if (Logger.dho(FileUtil.ab() + "EMU_" + ObjectConverter.dnq(systemIndex) + ".dbcur"))
                    {
                        Logger.dhn(FileUtil.ab() + "EMU_" + ObjectConverter.dnq(systemIndex) + ".dbcur");
                    }

                    bx(systemIndex);

                    // Only the first queue item whose a equals systemIndex is removed. The method
                    // returns at once, so the removal never shifts items under a running loop.
                    int lastIndex = GameList.e.Count - 1;

                    for (int queueIndex = 0; queueIndex <= lastIndex; queueIndex++)
                    {
                        if (((GameList.QueueItem)GameList.e[queueIndex]).a == systemIndex)
                        {
                            GameList.e.RemoveAt(queueIndex);
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            firstEntry = GameList.i[1];

            // For system 1000, q.r is copied into q.i before q becomes row 1, so every picker row
            // carries that value.
            if (systemIndex == 1000)
            {
                GameList.q.i = GameList.q.r;
                firstEntry.i = GameList.q.r;
            }

            // GameList.a() runs before any row is written. Row 1 is then set to q with several
            // fields cleared and d set to "||TEXT||".
            GameList.a();

            GameList.i[1] = GameList.q;

            GameList.i[1].z = "";
            GameList.i[1].r = "";
            GameList.i[1].p = "";

            GameList.i[1].n = 0;
            GameList.i[1].s = "";

            GameList.i[1].d = "||TEXT||";

            int score = 1;

            // Rows 2 to 11 are copies of row 1, one for each score from 1 to 10. Score 7, for
            // example, goes to i[8] with e "7/10", d gameName, p systemText, t "||Rate||", m 7,
            // and u and ac set to systemIndex.
            do
            {
                GameList.i[score + 1] = GameList.i[1];

                ref GameList.GameEntry entry = ref GameList.i[score + 1];
                entry.e = score.ToString() + "/" + 10.ToString();
                GameList.i[score + 1].d = gameName;
                GameList.i[score + 1].p = systemText;
                GameList.i[score + 1].t = "||Rate||";
                GameList.i[score + 1].m = score;
                GameList.i[score + 1].u = systemIndex;
                GameList.i[score + 1].ac = systemIndex;

                score++;
            }
            while (score <= 10);

            // 11 is the highest row written: row 1 plus ten score rows.
            AppState.op = 11;
        }
    }

    /// <summary>
    /// Routes the selected row (GameList.i[AppState.oq]) by screen mode AppState.te and the row's
    /// fields. Returns true when the selection was acted on.
    /// </summary>
    private bool ProcessSelectedItem()
    {
        // handled changes only in the later mode blocks; the early branches return true directly.
        bool handled = false;
        // option is the selected row's p field. The mode 7 and 60 checks compare it after
        // StringUtil.aj, and the video block compares it with and without StringUtil.ak.
        string option = GameList.i[AppState.oq].p;

        int mode;

        if (bdm || AppState.hu)
        {
            mode = AppState.te;

            // In these modes every row returns true here: the emulator screen, the 1000 system
            // screen, or iq(7) for anything else.
            if ((mode == 0) || (mode == 2) || (mode == 4) || (mode == 6) || (mode == 800) || (mode == 801) || (mode == 2011))
            {
                // dp is cleared for 800, 801 and 2011 before the row is routed.
                if ((AppState.te == 800) || (AppState.te == 2011) || (AppState.te == 801))
                {
                    AppState.dp = "";
                }

                // An "[EMU]" row opens the emulator screen unless that emulator's cx flag is set.
                // In that case it falls through to the Daphne check or the default list.
                if ((StringCompare.a(GameList.i[AppState.oq].s, "[EMU]", false) == 0) && !EmulatorRegistry.bf[GameList.i[AppState.oq].u].cx)
                {
                    iq(1001, true, false, true);
                    AppState.dp = "";

                    // te is read after iq returns, so this tests its value at that point rather
                    // than the saved mode.
                    if (AppState.te == 29)
                    {
                        AppState.pc = "EMU";
                        AppState.la = AppState.pc;
                    }

                    EmulatorRegistry.bl = GameList.i[AppState.oq].u;

                    // An index above the count StringUtil.bl reports for bf resets to 0, so later
                    // bf lookups stay in range.
                    if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
                    {
                        EmulatorRegistry.bl = 0;
                    }

                    return true;
                }

                if (StringCompare.a(GameList.i[AppState.oq].s, "[DAPHNE]", false) == 0)
                {
                    if (AppState.te == 29)
                    {
                        AppState.pc = "DAPHNE";
                        AppState.la = AppState.pc;
                    }
                    EmulatorRegistry.bl = 1000;
                    iq(1002, true, false, true);
                    AppState.dp = "";
                    return true;
                }
                else
                {
                    if (AppState.te == 2011)
                    {
                        AppState.pc = "SEARCH";
                        AppState.la = AppState.pc;
                    }

                    iq(7, true, false, true);
                    return true;
                }
            }

            if ((mode == 20) || (mode == 220) || (mode == 222) || (mode == 224) || (mode == 226) || (mode == 228) || (mode == 2220) || (mode == 2222) || (mode == 2224) || (mode == 2226) || (mode == 2228))
            {
                if (StringCompare.a(GameList.i[AppState.oq].s, "[MAME]", false) == 0)
                {
                    iq(7, true, false, true);
                    return true;
                }
            }
            else if (mode == 7)
            {
                // A row counts as a launchable entry when e differs from ConfigValues.hf, d is not
                // "---TEXT---", StringUtil.bz(d, "||*") is false, and option is none of the listed
                // names. Listed names such as "cp" and "fav" are handled below.
                if ((StringCompare.a(StringUtil.aj(GameList.i[AppState.oq].e), StringUtil.aj(AppConfig2.ConfigValues.hf), false) != 0)
                    && (StringCompare.a(GameList.i[AppState.oq].d, "---TEXT---", false) != 0)
                    && !StringUtil.bz(GameList.i[AppState.oq].d, "||*")
                    && (StringCompare.a(StringUtil.aj(option), "cabinet", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "manual", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "mameinfo", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "history", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "commands", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "panel", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "title", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "pcb", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "artwork", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "marquee", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "cabinet3d", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "flyer", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "fav", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "-addnetplay-", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "-removenetplay-", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "cp", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "hi", false) != 0))
                {
                    // For "OTHERSYS" rows the true result is returned even when Launcher.dil
                    // rejects the switch and nothing else happens.
                    if (StringCompare.a(GameList.i[AppState.oq].t, "OTHERSYS", false) == 0)
                    {
                        // dil is checked against the current emulator's aj before
                        // EmulatorRegistry.bl is replaced with the row's u.
                        if (Launcher.dil(EmulatorRegistry.bf[EmulatorRegistry.bl].aj))
                        {
                            EmulatorRegistry.bl = GameList.i[AppState.oq].u;

                            if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
                            {
                                EmulatorRegistry.bl = 0;
                            }

                            iq(1001, true, false, true);
                        }
                    }
                    else
                    {
                        iq(7, true, false, true);
                    }

                    return true;
                }

                // When dv is false this opens mode 50. Otherwise each call lowers ScrollState.w by
                // z and returns with mr true, and the launch happens on the first call where w is
                // no longer above -0.5. With z of 0.1, w goes 1 → 0.89 → 0.79 … → -0.51 over
                // fourteen calls, and the fifteenth call launches.
                if (StringCompare.a(StringUtil.aj(option), "cp", false) == 0)
                {
                    if (!AppState.dv)
                    {
                        iq(50, true, false, true);
                    }
                    else
                    {
                        // The first step from a w of exactly 1 refreshes ViewRefresher.n and
                        // restarts the countdown at 0.89.
                        if (ScrollState.w == 1d)
                        {
                            ViewRefresher.a(ref ViewRefresher.n);
                            ScrollState.w = 0.89;
                        }

                        if (ScrollState.w > -0.5)
                        {
                            ScrollState.w = ScrollState.w - ScrollState.z;
                            AppState.mr = true;
                            return true;
                        }

                        AppState.mr = false;

                        e.Enabled = false;
                        ky(false);

                        // The AppState.du path is wrapped in quotes so a path with spaces stays
                        // one argument, and GameList.q.d is passed as the game argument.
                        string commandLine = "\"" + AppState.du + "\" -emu mame -game " + GameList.q.d + " -show";

                        Logger.h("Launching CPWizard: " + commandLine);

                        ConfigParser.a(commandLine, 1, true);
                        oi();
                    }

                    return true;
                }

                // Toggles the v flag of GameList.k[AppState.qn], which is indexed by qn rather
                // than the displayed row oq. It calls ld with ConfigValues.ar when clearing and
                // @as when setting, sends the new state to FavoriteStore.a, refreshes and reloads
                // through hd.
                if (StringCompare.a(StringUtil.aj(option), "fav", false) == 0)
                {
                    if (GameList.k[AppState.qn].v)
                    {
                        ld(AppConfig2.ConfigValues.ar);
                        GameList.k[AppState.qn].v = false;
                        FavoriteStore.a(0, GameList.k[AppState.qn].d, false);
                    }
                    else
                    {
                        ld(AppConfig2.ConfigValues.@as);
                        GameList.k[AppState.qn].v = true;
                        FavoriteStore.a(0, GameList.k[AppState.qn].d, true);
                    }

                    ViewRefresher.a(ref ViewRefresher.l);

                    AppState.mr = false;

                    string romName = GameList.q.d;
                    bool optionA = false;
                    bool optionB = false;
                    bool optionC = false;
                    string status = "";
                    hd(romName, optionA, optionB, optionC, ref status, false, false);

                    return true;
                }
            }
            else if (mode == 60)
            {
                // Mode 60 repeats the mode 7 routing, with StringUtil.ca instead of bz for the
                // "||*" test and a reload by AppState.io for favourites.
                if ((StringCompare.a(StringUtil.aj(GameList.i[AppState.oq].e), StringUtil.aj(AppConfig2.ConfigValues.hf), false) != 0)
                    && (StringCompare.a(GameList.i[AppState.oq].d, "---TEXT---", false) != 0)
                    && !StringUtil.ca(GameList.i[AppState.oq].d, "||*")
                    && (StringCompare.a(StringUtil.aj(option), "cabinet", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "manual", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "mameinfo", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "history", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "commands", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "panel", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "title", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "pcb", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "artwork", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "marquee", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "cabinet3d", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "flyer", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "-addnetplay-", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "-removenetplay-", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "fav", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "cp", false) != 0)
                    && (StringCompare.a(StringUtil.aj(option), "hi", false) != 0))
                {
                    if (StringCompare.a(GameList.i[AppState.oq].t, "OTHERSYS", false) == 0)
                    {
                        if (Launcher.dil(EmulatorRegistry.bf[EmulatorRegistry.bl].aj))
                        {
                            EmulatorRegistry.bl = GameList.i[AppState.oq].u;

                            if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
                            {
                                EmulatorRegistry.bl = 0;
                            }

                            iq(1001, true, false, true);
                        }
                    }
                    else
                    {
                        iq(7, true, false, true);
                    }

                    return true;
                }

                // Same stepped countdown and launch as the "cp" case in mode 7.
                if (StringCompare.a(StringUtil.aj(option), "cp", false) == 0)
                {
                    if (!AppState.dv)
                    {
                        iq(50, true, false, true);
                    }
                    else
                    {
                        if (ScrollState.w == 1d)
                        {
                            ViewRefresher.a(ref ViewRefresher.n);
                            ScrollState.w = 0.89;
                        }

                        if (ScrollState.w > -0.5)
                        {
                            ScrollState.w = ScrollState.w - ScrollState.z;

                            AppState.mr = true;

                            return true;
                        }

                        AppState.mr = false;

                        e.Enabled = false;
                        ky(false);

                        string commandLine = "\"" + AppState.du + "\" -emu mame -game " + GameList.q.d + " -show";

                        Logger.h("Launching CPWizard: " + commandLine);

                        ConfigParser.a(commandLine, 1, true);
                        oi();
                    }

                    return true;
                }

                // Same favourite toggle as in mode 7; only the reload name differs.
                if (StringCompare.a(StringUtil.aj(option), "fav", false) == 0)
                {
                    if (GameList.k[AppState.qn].v)
                    {
                        ld(AppConfig2.ConfigValues.ar);
                        GameList.k[AppState.qn].v = false;
                        FavoriteStore.a(0, GameList.k[AppState.qn].d, false);
                    }
                    else
                    {
                        ld(AppConfig2.ConfigValues.@as);
                        GameList.k[AppState.qn].v = true;
                        FavoriteStore.a(0, GameList.k[AppState.qn].d, true);
                    }

                    ViewRefresher.a(ref ViewRefresher.l);

                    AppState.mr = false;

                    string listName = AppState.io;
                    bool optionA = false;
                    bool optionB = false;
                    bool optionC = false;
                    string status = "";
                    // In mode 60 the list reloads by AppState.io rather than the current ROM name.
                    hd(listName, optionA, optionB, optionC, ref status, false, false);

                    return true;
                }
            }
        }

        // The video and disc modes: a rip option, a "BOX" option, or opening the selected video or
        // disc.
        if ((AppState.te == 40) || (AppState.te == 399) || (AppState.te == 1005) || (AppState.te == 410) || (AppState.te == 410) || (AppState.te == 1005))
        {
            // "-RIPDVD-" is recognised only in mode 1005 and is compared after StringUtil.ak.
            if ((StringCompare.a(StringUtil.ak(option), "-RIPDVD-", false) == 0) && (AppState.te == 1005))
            {
                iq(1007, true, false, true);
                handled = true;
            }
            else if (StringCompare.a(option, "BOX", false) == 0)
            {
                AppState.mr = false;
                RefreshWithOption(true);
                handled = true;
            }
            else
            {
                // A row whose s is "1000" opens mode 40 labelled "VIDEO" instead of choosing a
                // playback mode.
                if (StringCompare.a(GameList.i[AppState.oq].s, "1000", false) == 0)
                {
                    AppState.pc = "VIDEO";
                    AppState.la = AppState.pc;
                    iq(40, true, false, true);
                }
                else
                {
                    // The label is "VIDEO" only outside 410/1005, with m at 0 or below and
                    // StringUtil.af(d, ".dummyvob") at 1 or below. Anything else is "DVDDISK".
                    if (((AppState.te != 410) && (AppState.te != 1005) && (GameList.i[AppState.oq].m <= 0)) && (StringUtil.af(GameList.i[AppState.oq].d, ".dummyvob") <= 1))
                    {
                        AppState.pc = "VIDEO";
                    }
                    else
                    {
                        AppState.pc = "DVDDISK";
                    }

                    AppState.la = AppState.pc;

                    AppState.nf = 16;
                    AppState.tl = false;

                    // Next mode: a d containing ":m3u" gives 400. When bdm is false, te is 399,
                    // 410 or 1005, or d has the ".dummyvob" marker, the disc checks below decide.
                    // Otherwise te becomes 399.
                    if (StringUtil.af(GameList.i[AppState.oq].d, ":m3u") > 0)
                    {
                        AppState.te = 400;
                    }
                    else if (!bdm || (AppState.te == 399) || (AppState.te == 410) || (StringUtil.af(GameList.i[AppState.oq].d, ".dummyvob") > 1) || (AppState.te == 1005))
                    {
                        // An m above 1006, for example 1007, goes straight to 1005 without the
                        // bookmark or database checks.
                        if (GameList.i[AppState.oq].m > 1006)
                        {
                            AppState.te = 1005;
                        }
                        else
                        {
                            bool bookmarkFound = false;

                            // Looks for AppState.cat\DATA\DVDBOOKMARKS\<row e>.bmk. FileUtil.bc
                            // takes the path by ref, and a true result selects 1005.
                            if (bdm && ((AppState.te == 410) || (StringUtil.af(GameList.i[AppState.oq].d, ".dummyvob") > 1)))
                            {
                                string bookmarkPath = AppState.cat + "\\DATA\\DVDBOOKMARKS\\" + GameList.i[AppState.oq].e + ".bmk";

                                if (FileUtil.bc(ref bookmarkPath))
                                {
                                    AppState.te = 1005;
                                    bookmarkFound = true;
                                }
                            }

                            if (!bookmarkFound)
                            {
                                // With no bookmark, the same condition decides whether the
                                // database is queried. If it is false, te becomes 400.
                                if (bdm && ((AppState.te == 410) || (StringUtil.af(GameList.i[AppState.oq].d, ".dummyvob") > 1)))
                                {
                                    // bs is queried for the current game as "video". If the result
                                    // is still non-empty after "No Data Available" is removed, te
                                    // becomes 1005; an empty result or any exception gives 400.
                                    System.Data.SQLite4.SQLiteConnection connection = new System.Data.SQLite4.SQLiteConnection(ConnectionStrings.b);

                                    try
                                    {
                                        connection.Open();

                                        string romName = GameList.q.d;
                                        string title = GameList.q.e;
                                        bool flagA;
                                        bool flagB;
                                        string mediaType;
                                        string filter;
                                        string status;
                                        string field1;
                                        string field2;
                                        string field3;
                                        string field4;
                                        string field5;
                                        string field6;

                                        flagA = false;
                                        flagB = false;
                                        status = "";
                                        mediaType = "video";
                                        filter = "";
                                        field1 = "";
                                        field2 = "";
                                        field3 = "";
                                        field4 = "";
                                        field5 = "";
                                        field6 = "";

                                        if (StringCompare.a(StringUtil.@as(bs(romName, title, ref connection, flagA, flagB, ref status, mediaType, filter, ref field1, ref field2, ref field3, ref field4, ref field5, ref field6), "No Data Available", ""), "", false) != 0)
                                        {
                                            AppState.te = 1005;
                                        }
                                        else
                                        {
                                            AppState.te = 400;
                                        }

                                        connection.Close();
                                    }
                                    catch (Exception)
                                    {
                                        AppState.te = 400;
                                    }
                                }
                                else
                                {
                                    AppState.te = 400;
                                }
                            }
                        }
                    }
                    else
                    {
                        AppState.te = 399;
                    }

                    // These flags are reset and FileFilters.j is set to "VIDEO" on every path that
                    // chose a playback mode.
                    AppState.tm = false;
                    AppState.to = false;
                    AppState.mr = false;

                    FileFilters.j = "VIDEO";
                    ViewRefresher.a(ref ViewRefresher.l);
                    AppState.la = AppState.pc;
                }

                handled = true;
            }
        }
        else if ((AppState.te == 130) || (AppState.te == 133) || (AppState.te == 134))
        {
            // Modes 130, 133 and 134 move to 135 when AppState.tx is true and to 131 otherwise.
            AppState.tl = false;

            if (AppState.tx)
            {
                AppState.te = 135;
            }
            else
            {
                AppState.te = 131;
            }

            AppState.nf = 16;
            AppState.tm = false;
            AppState.to = false;
            AppState.mr = false;

            ViewRefresher.a(ref ViewRefresher.l);

            handled = true;
        }
        else if (AppState.te == 132)
        {
            // Mode 132 always moves to 133 and counts as handled.
            iq(133, true, false, true);
            handled = true;
        }
        else
        {
            if (AppState.te == 131)
            {
                // In mode 131, row 1 opens mode 135 and row 2 changes a Radio entry in the ini
                // file. Other rows return handled as false.
                if (AppState.oq == 1)
                {
                    iq(135, true, false, true);
                    return true;
                }
                else if (AppState.oq == 2)
                {
                    // If the row's e equals ConfigValues.hr, a u from 1 to 40 sets Enabled_<u> to
                    // "False", and a u above 40 blanks the Enabled, URL and NAME keys for u. A u
                    // of 0 or below writes nothing.
                    if (StringCompare.a(GameList.i[AppState.oq].e, AppConfig2.ConfigValues.hr, false) == 0)
                    {
                        if ((GameList.i[AppState.oq].u <= 40) && (GameList.i[AppState.oq].u > 0))
                        {
                            AppState.IniReader.b("Radio", "Enabled_" + GameList.i[AppState.oq].u.ToString(), "False");
                        }
                        else if (GameList.i[AppState.oq].u > 0)
                        {
                            AppState.IniReader.b("Radio", "Enabled_" + GameList.i[AppState.oq].u.ToString(), "");
                            AppState.IniReader.b("Radio", "URL_" + GameList.i[AppState.oq].u.ToString(), "");
                            AppState.IniReader.b("Radio", "NAME_" + GameList.i[AppState.oq].u.ToString(), "");
                        }
                    }
                    else
                    {
                        // Otherwise a u from 1 to 40 sets Enabled_<u> to "True". Any other u
                        // searches slots 80 to 200 for the first one whose Enabled, Name and URL
                        // keys all read empty.
                        if ((GameList.i[AppState.oq].u <= 40) && (GameList.i[AppState.oq].u > 0))
                        {
                            AppState.IniReader.b("Radio", "Enabled_" + GameList.i[AppState.oq].u.ToString(), "True");
                        }
                        else
                        {
                            int slot = 80;

                            do
                            {
                                // Slot numbers are read through ObjectConverter.dnq with spaces
                                // removed, while the writes below use slot.ToString().
                                if ((StringCompare.a(IniReader.a("Radio", "Enabled_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", ""), ""), "", false) == 0) && (StringCompare.a(IniReader.a("Radio", "Name_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", ""), ""), "", false) == 0) && (StringCompare.a(IniReader.a("Radio", "URL_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", ""), ""), "", false) == 0))
                                {
                                    // The first free slot gets row 1's p as the name and row 1's d
                                    // as the address, then the search stops. If every slot up to
                                    // 200 is taken, nothing is written.
                                    AppState.IniReader.b("Radio", "Enabled_" + slot.ToString(), "True");
                                    AppState.IniReader.b("Radio", "Name_" + slot.ToString(), GameList.i[1].p);
                                    AppState.IniReader.b("Radio", "Url_" + slot.ToString(), GameList.i[1].d);
                                    break;
                                }

                                slot++;
                            }
                            while (slot <= 200);
                        }
                    }

                    // Both radio branches end here and pass row 1's p and d to rw, not the fields
                    // of the selected row.
                    ViewRefresher.a(ref ViewRefresher.l);
                    rw(GameList.i[1].p, GameList.i[1].d);
                    AppState.mr = false;
                    return true;
                }
            }

            if (AppState.te == 120)
            {
                // In mode 120, a row whose s is "1000" reopens mode 120; any other row refreshes
                // the view and the form.
                if (StringCompare.a(GameList.i[AppState.oq].s, "1000", false) == 0)
                {
                    iq(120, true, false, true);
                }
                else
                {
                    ViewRefresher.a(ref ViewRefresher.l);
                    AppState.mr = false;

                    Refresh();
                }

                handled = true;
            }
        }

        // false here means no branch acted on the selection.
        return handled;
    }
}

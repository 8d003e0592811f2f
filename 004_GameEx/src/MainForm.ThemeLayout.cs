/*
 * Reads a theme's layout into screen-scaled rectangles and builds the theme picker's list.
 * ApplyThemeLayout turns each "x,y,width,height" entry of the theme's INI into a Rectangle on
 * BackupOptions.bzx through ParseScaledRectangle, scaling from the theme's design resolution (bmx,
 * bmy) to the screen. It then ranks four of those rectangles by X into AppState.fu.
 * RefreshThemeList fills GameList.i from index 1, first with repository themes that are not
 * installed or whose version differs, then with each installed THEMES folder that holds a
 * theme.ini. ParseScaledRectangle and the column ranking share AppState.hb as their loop counter,
 * so neither may run inside the other's loop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Screen size over the theme's design size gives the scale. verbose only adds log lines.
    /// layoutOnly skips the title settings, buttons, font size and taskbar, so those fields keep
    /// their earlier values while the Layout section and column order are read again. A malformed
    /// entry makes ParseScaledRectangle throw "Theme Error" out of this method, and fields set
    /// before it stay updated.
    /// </summary>
    private void ApplyThemeLayout(int screenWidth, int screenHeight, bool verbose, bool layoutOnly)
    {
        // The design resolution comes from BackupOptions.d's GENERAL section, and both values are
        // taken only once XRESOLUTION is positive. When it is missing or 0, bmx and bmy keep their
        // earlier values.
        if (BackupOptions.d.a("GENERAL", "XRESOLUTION", 0) > 0)
        {
            bmx = BackupOptions.d.a("GENERAL", "XRESOLUTION", 0);
            bmy = BackupOptions.d.a("GENERAL", "YRESOLUTION", 0);
        }

        // Example: a theme made for 1024x768 on a 1920x1080 screen gives scaleX 1.875 and scaleY
        // 1.40625.
        double scaleX = screenWidth / (double)bmx;
        AppState.gv = scaleX;
        double scaleY = screenHeight / (double)bmy;
        // Build B's gw here is A's gv, set above: A's gw is the transition type (DrawOverlay), not a scale.

        if (verbose)
        {
            Logger.h("Version 2 Theme being used. Loading.");
        }

        if (!layoutOnly)
        {
            // Title justification comes from the theme's RightJustifyTitleText, read through
            // ConfigParser.dgz with "False" as default.
            BackupOptions.bzx.a = ConfigParser.dgz(IniReader.a("RightJustifyTitleText", "False"));
            if (verbose)
            {
                Logger.h("Loading Button Data");
            }

            // Button rectangles pass keepAspect true, so their height scales with scaleX like
            // their width and the image keeps its proportions. Their Y still scales with scaleY.
            BackupOptions.bzx.m = ParseScaledRectangle(IniReader.a("Buttons", "ArrowDown", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.n = ParseScaledRectangle(IniReader.a("Buttons", "ArrowDownPressed", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.o = ParseScaledRectangle(IniReader.a("Buttons", "Arrowup", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.p = ParseScaledRectangle(IniReader.a("Buttons", "ArrowupPressed", "0,0,0,0"), scaleX, scaleY, true);
            // The exit and home buttons are read only while AppState.ea is off. With ea on, t and
            // r keep their previous values, yet the column order below still reads their X.
            if (!AppState.ea)
            {
                BackupOptions.bzx.t = ParseScaledRectangle(IniReader.a("Buttons", "ExitFocus", "0,0,0,0"), scaleX, scaleY, true);
                BackupOptions.bzx.s = ParseScaledRectangle(IniReader.a("Buttons", "ExitNoFocus", "0,0,0,0"), scaleX, scaleY, true);
                BackupOptions.bzx.u = ParseScaledRectangle(IniReader.a("Buttons", "ExitSelect", "0,0,0,0"), scaleX, scaleY, true);
                BackupOptions.bzx.r = ParseScaledRectangle(IniReader.a("Buttons", "HomeFocus", "0,0,0,0"), scaleX, scaleY, true);
                BackupOptions.bzx.q = ParseScaledRectangle(IniReader.a("Buttons", "HomeNoFocus", "0,0,0,0"), scaleX, scaleY, true);
            }

            if (verbose)
            {
                Logger.h("Loading Font Data");
            }

            // The title font size is taken in the theme's own units with default 46, and it is not
            // scaled here.
            BackupOptions.bzx.af = IniReader.a("TITLEFONTSIZE", 46);
        }

        if (verbose)
        {
            Logger.h("Loading Layout Data");
        }

        // Layout rectangles pass keepAspect false, so X and width follow scaleX while Y and height
        // follow scaleY, stretching with the screen. These run on every call, whether or not
        // layoutOnly is set.
        BackupOptions.bzx.v = ParseScaledRectangle(IniReader.a("Layout", "Title", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.w = ParseScaledRectangle(IniReader.a("Layout", "Date", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.x = ParseScaledRectangle(IniReader.a("Layout", "Time", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.y = ParseScaledRectangle(IniReader.a("Layout", "List", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.z = ParseScaledRectangle(IniReader.a("Layout", "SelectLine1", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.aa = ParseScaledRectangle(IniReader.a("Layout", "SelectLine2", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.ad = ParseScaledRectangle(IniReader.a("Layout", "menu", "0,0,0,0"), scaleX, scaleY, false);
        BackupOptions.bzx.ab = ParseScaledRectangle(IniReader.a("Layout", "image", "0,0,0,0"), scaleX, scaleY, false);
        // image2 is read only while AppState.ea is on, the opposite case of the exit and home
        // buttons.
        if (AppState.ea)
        {
            BackupOptions.bzx.ac = ParseScaledRectangle(IniReader.a("Layout", "image2", "0,0,0,0"), scaleX, scaleY, false);
        }

        BackupOptions.bzx.ae = ParseScaledRectangle(IniReader.a("Layout", "listnum", "0,0,0,0"), scaleX, scaleY, false);
        // The presence test reads BackupOptions.d while the value comes from IniReader. A missing
        // Weather entry, or one equal to 0,0,0,0, sets AppState.fr false. Otherwise ag gets the
        // rectangle and fr is left as it was, so this method never turns fr on.
        if (StringCompare.a(BackupOptions.d.a("Layout", "Weather", ""), "", false) == 0)
        {
            AppState.fr = false;
        }
        else if (StringCompare.a(IniReader.a("Layout", "Weather", "0,0,0,0"), "0,0,0,0", false) != 0)
        {
            BackupOptions.bzx.ag = ParseScaledRectangle(IniReader.a("Layout", "Weather", "0,0,0,0"), scaleX, scaleY, false);
        }
        else
        {
            AppState.fr = false;
        }

        // A present Description gives ai its rectangle and a missing one sets AppState.fs false.
        // As with weather, fs is never set true here.
        if (StringCompare.a(BackupOptions.d.a("Layout", "Description", ""), "", false) != 0)
        {
            BackupOptions.bzx.ai = ParseScaledRectangle(IniReader.a("Layout", "Description", "0,0,0,0"), scaleX, scaleY, false);
        }
        else
        {
            AppState.fs = false;
        }

        // Without a Scroller entry, sk("") clears the scroller text and ah becomes an empty
        // rectangle, so nothing from an earlier theme remains.
        if (StringCompare.a(BackupOptions.d.a("Layout", "Scroller", ""), "", false) == 0)
        {
            sk("");
            BackupOptions.bzx.ah = new Rectangle();
        }
        else
        {
            BackupOptions.bzx.ah = ParseScaledRectangle(IniReader.a("Layout", "Scroller", "0,0,0,0"), scaleX, scaleY, false);
        }

        if (!layoutOnly)
        {
            if (verbose)
            {
                Logger.h("Loading Taskbar Data");
            }

            // Taskbar rectangles are skipped with layoutOnly, like the buttons, and they also use
            // keepAspect true.
            BackupOptions.bzx.caa = ParseScaledRectangle(IniReader.a("TaskBar", "MCEButtonOver", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.c = ParseScaledRectangle(IniReader.a("TaskBar", "MCEButtonDown", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.d = ParseScaledRectangle(IniReader.a("TaskBar", "BackButtonOver", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.e = ParseScaledRectangle(IniReader.a("TaskBar", "BackButtonDown", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.f = ParseScaledRectangle(IniReader.a("TaskBar", "HelpButtonOver", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.g = ParseScaledRectangle(IniReader.a("TaskBar", "HelpButtonDown", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.h = ParseScaledRectangle(IniReader.a("TaskBar", "MediaControl", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.i = ParseScaledRectangle(IniReader.a("TaskBar", "MediaControlStop", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.j = ParseScaledRectangle(IniReader.a("TaskBar", "TopBarLeft", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.k = ParseScaledRectangle(IniReader.a("TaskBar", "TopBarMiddle", "0,0,0,0"), scaleX, scaleY, true);
            BackupOptions.bzx.l = ParseScaledRectangle(IniReader.a("TaskBar", "Window", "0,0,0,0"), scaleX, scaleY, true);
        }

        // Ranks the menu, list, home button and exit button by their scaled X. Each key is zeros
        // plus the X passed through StringUtil.au with 5, then "|" and the item's number from 1 to
        // 4. Array.Sort compares the keys as strings, so the zero prefix is what lets a smaller X
        // sort first, e.g. 00050 before 00300.
        string[] columnOrder = new string[]
        {
            StringUtil.au("000000000" + BackupOptions.bzx.ad.X.ToString(), 5) + "|1",
            StringUtil.au("000000000" + BackupOptions.bzx.y.X.ToString(), 5) + "|2",
            StringUtil.au("000000000" + BackupOptions.bzx.r.X.ToString(), 5) + "|3",
            StringUtil.au("000000000" + BackupOptions.bzx.t.X.ToString(), 5) + "|4"
        };
        // After the sort, fu[1] to fu[4] get the item numbers from left to right. Example: menu X
        // 50, list X 300, home X 20 and exit X 700 sort as home, menu, list, exit, giving fu[1..4]
        // = 3, 1, 2, 4. Equal X values are ordered by the number after the "|".
        Array.Sort(columnOrder);
        // AppState.hb is the counter ParseScaledRectangle also uses. It is reset here and ends at
        // 4, and fu[0] is not written.
        AppState.hb = 0;
        do
        {
            string[] parts = StringUtil.ax(columnOrder[AppState.hb], "|");
            AppState.fu[AppState.hb + 1] = int.Parse(parts[1]);
            AppState.hb++;
        }
        while (AppState.hb <= 3);
    }

    /// <summary>
    /// Rebuilds the picker's list in GameList.i, with the repository listing first when it can be
    /// read and then the installed themes. Each added entry advances itemCount from 1, and
    /// AppState.op is set as each entry is added, so it ends at the last index. With no entries at
    /// all, op is not touched.
    /// </summary>
    private void RefreshThemeList()
    {
        // The current theme, default "Default - Default", is used only to mark the matching
        // installed folder with "[*] ".
        string currentTheme = AppState.IniReader.dgb("THEME", "Default - Default");
        GameList.a();
        int itemCount = 0;
        int localCount = 0;
        ArrayList newThemes = new ArrayList();
        string repositoryXml = "";

        // Any exception from wb leaves repositoryXml empty, which fails the marker tests below and
        // skips the repository part.
        try
        {
            repositoryXml = wb("https://ralverix.example/repo.php?list=1&filter=themes&rand=52gnnn");
        }
        catch (Exception)
        {
        }

        // Both markers must pass the test on StringUtil.aj of the listing before it is parsed.
        // Otherwise only the installed themes are listed.
        if (StringUtil.af(StringUtil.aj(repositoryXml), "<repository") > 0 && StringUtil.af(StringUtil.aj(repositoryXml), "download") > 0)
        {
            // RepositoryList.ini holds a Version per repository theme id, and that value is
            // compared with the listing's version to flag updates.
            IniFile repositoryIni = new IniFile(AppState.cat + "\\CONFIG\\RepositoryList.ini");
            string userName = "";
            try
            {
                // The user name and the password each fall back to empty when the registry read or
                // the crypto step throws. Both are put into every repository entry's download
                // address.
                userName = AppState.RegistryReader.a(RegistryKeys.adm.a, @"Software\RalveRixOnline", "U", "").ToString();
            }
            catch (Exception)
            {
            }

            CryptoHelper crypto = new CryptoHelper();
            crypto.a(CryptoHelper.abf.b);
            string password = "";
            try
            {
                // Only the part before the first "|||EE" of the stored value is passed to
                // crypto.b.
                password = crypto.b(StringUtil.ax(AppState.RegistryReader.a(RegistryKeys.adm.a, @"Software\RalveRixOnline", "pass", "").ToString(), "|||EE")[0], "CRYPTO_KEY_PLACEHOLDER");
            }
            catch (Exception)
            {
            }

            // The snap folder is created when FileUtil.t reports it missing. path is passed by ref
            // and is reused below for the theme folder test.
            string path = AppState.cat + "\\MEDIA\\THEMESNAPS";
            if (!FileUtil.t(ref path))
            {
                StringUtil.h(AppState.cat + "\\MEDIA\\THEMESNAPS");
            }

            // Parser state carries across lines: each download element's name, author and id, its
            // first file's id and size, its first image's id, and the current version and
            // description. Nothing is cleared at "</download>", so a value missing from the next
            // element keeps the earlier one. Only a name found on a new "<download" line clears
            // fileId and imageId.
            string themeName = "";
            string imageId = "";
            string description = "";
            string author = "";
            string themeId = "";
            string fileId = "";
            string fileSize = "";
            bool inDescription = false;
            string version = "";
            // The listing is split on StringUtil.cdu. Each line is checked in turn for
            // description, end of download, version, download, file and image markers.
            string[] lines = StringUtil.ax(repositoryXml, StringUtil.cdu);
            for (int i = 0; i < lines.Length; i = checked(i + 1))
            {
                string line = lines[i];
                // A description may span lines: the opening tag starts a fresh text, and the
                // closing tag on the same or a later line ends it. While inDescription is set,
                // lines are only gathered, so markers inside a description are never taken as
                // elements.
                if (StringUtil.af(StringUtil.aj(line), "<description>") > 0)
                {
                    inDescription = true;
                    description = "";
                    description = description + StringUtil.@as(line, "<description>", "") + " ";
                    if (StringUtil.af(StringUtil.aj(line), "</description") > 0)
                    {
                        inDescription = false;
                        description = StringUtil.@as(description, "</description>", "");
                    }
                }
                else
                {
                    // The closing line is added with its tag emptied and inDescription turns
                    // false, so the element checks below still run on that same line.
                    if (StringUtil.af(StringUtil.aj(line), "</description") > 0)
                    {
                        inDescription = false;
                        description = description + StringUtil.@as(line, "</description>", "") + " ";
                    }

                    if (inDescription)
                    {
                        description = description + line + " ";
                    }
                    else
                    {
                        // An entry is emitted at "</download>" only once a file id was seen, using
                        // the values gathered from the element's earlier lines. That is why this
                        // check comes before the other element checks on the line.
                        if (StringUtil.af(StringUtil.aj(line), "</download>") > 0 & StringCompare.a(fileId, "", false) != 0 & !inDescription)
                        {
                            path = AppState.cat + "\\THEMES\\" + themeName;
                            // A theme is listed when its folder under THEMES is missing, or when
                            // the recorded and the listed versions are both non-empty and differ.
                            // An installed theme with no recorded version is not listed.
                            if (!FileUtil.t(ref path) || (StringCompare.a(repositoryIni.a(themeId, "Version", ""), "", false) != 0 & StringCompare.a(version, "", false) != 0 & StringCompare.a(repositoryIni.a(themeId, "Version", ""), version, false) != 0))
                            {
                                itemCount++;
                                // d starts at a path not expected to exist. It is replaced only
                                // when a snap image is on disk or its download does not throw.
                                GameList.i[itemCount].d = @"c:\defnotexist.jpg";
                                GameList.i[itemCount].e = themeName;
                                // An update is marked in e with "[*UPDATE*] ", i says "Update
                                // Available" and the author goes to g. A new theme puts the author
                                // in i and its name in newThemes.
                                if (StringCompare.a(repositoryIni.a(themeId, "Version", ""), "", false) != 0 & StringCompare.a(version, "", false) != 0 & StringCompare.a(repositoryIni.a(themeId, "Version", ""), version, false) != 0)
                                {
                                    GameList.i[itemCount].e = "[*UPDATE*] " + GameList.i[itemCount].e;
                                    GameList.i[itemCount].i = "Update Available";
                                    GameList.i[itemCount].g = author;
                                }
                                else
                                {
                                    GameList.i[itemCount].i = author;
                                    newThemes.Add(themeName);
                                }

                                GameList.i[itemCount].r = themeName;
                                GameList.i[itemCount].f = "";
                                // The size in bytes is divided by 1024*1024 and rounded by
                                // Convert.ToInt32 to the nearest even on halves: 5,767,168 bytes
                                // is 5.5 and gives 6, while 2,621,440 is 2.5 and gives 2. A
                                // non-numeric size or theme id throws out of this method, because
                                // these parses are not caught.
                                GameList.i[itemCount].m = Convert.ToInt32(int.Parse(fileSize) / 1024.0 / 1024.0);
                                GameList.i[itemCount].n = int.Parse(themeId);
                                // w is set to 120000 for each repository entry, and the installed
                                // entries below do not set it.
                                GameList.i[itemCount].w = 120000;
                                // The snap path is built from the theme name, so it must first
                                // resolve inside THEMESNAPS. A name holding ..\ that leads out
                                // gets no snap and keeps the initial d.
                                if (StringCompare.a(imageId, "", false) != 0 && IsInsideFolder(AppState.cat + "\\MEDIA\\THEMESNAPS", AppState.cat + "\\MEDIA\\THEMESNAPS\\" + themeName + ".png"))
                                {
                                    // An existing snap is reused without a download. A download
                                    // that throws leaves d at its initial value.
                                    if (!Logger.dho(AppState.cat + "\\MEDIA\\THEMESNAPS\\" + themeName + ".png"))
                                    {
                                        try
                                        {
                                            vz("https://www.ralverix.example/repo.php?download=" + imageId, AppState.cat + "\\MEDIA\\THEMESNAPS\\" + themeName + ".png");
                                            GameList.i[itemCount].d = StringUtil.@as(AppState.cat + "\\MEDIA\\THEMESNAPS\\" + themeName + ".png", @"\", Logger.cba);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    else
                                    {
                                        GameList.i[itemCount].d = StringUtil.@as(AppState.cat + "\\MEDIA\\THEMESNAPS\\" + themeName + ".png", @"\", Logger.cba);
                                    }
                                }

                                GameList.i[itemCount].p = "https://www.ralverix.example/repo.php?download=" + fileId + "&user=" + userName + "&password=" + password;
                                // Names longer than ten characters that pass the "default - " test
                                // on their first ten are cut by ap at 11, ten being the prefix's
                                // length. r keeps the full name.
                                if (StringUtil.ai(GameList.i[itemCount].e) > 10 && StringCompare.a(StringUtil.aj(StringUtil.al(GameList.i[itemCount].e, 10)), "default - ", false) == 0)
                                {
                                    GameList.i[itemCount].e = StringUtil.ap(GameList.i[itemCount].e, 11);
                                }

                                // The description is flattened to one line. CDATA markers are
                                // removed, &#160; becomes a space and aa is applied. & is then
                                // swapped for the token [iSaNd--] so nh never receives a bare &.
                                // Break, list and paragraph tags and the three line-end strings
                                // become spaces, and the token is turned back into & after nh.
                                description = StringUtil.@as(description, "<![CDATA[", "");
                                description = StringUtil.@as(description, "]]>", "");
                                description = StringUtil.@as(description, "&#160;", " ");
                                description = StringUtil.aa(description);
                                description = StringUtil.@as(description, "&", "[iSaNd--]");
                                description = StringUtil.@as(description, "<br>", " ");
                                description = StringUtil.@as(description, "</br>", " ");
                                description = StringUtil.@as(description, "</ br>", " ");
                                description = StringUtil.@as(description, "<br/>", " ");
                                description = StringUtil.@as(description, "<br />", " ");
                                description = StringUtil.@as(description, "<li>", " ");
                                description = StringUtil.@as(description, "<p>", " ");
                                description = StringUtil.@as(description, StringUtil.cdu, " ");
                                description = StringUtil.@as(description, StringUtil.cdr, " ");
                                description = StringUtil.@as(description, StringUtil.cdx, " ");
                                description = nh(description + " ", "hhdfthrtrtrt", "sdsddsdsd");
                                description = StringUtil.@as(description, "[iSaNd--]", "&");
                                // Runs of spaces are shrunk by a fixed series of replacements,
                                // longest first. Example: a run of six spaces becomes one at the
                                // six-space step, while a run of nine becomes two at the
                                // eight-space step and one at the first two-space step. ba is
                                // applied last.
                                description = StringUtil.@as(description, "        ", " ");
                                description = StringUtil.@as(description, "        ", " ");
                                description = StringUtil.@as(description, "      ", " ");
                                description = StringUtil.@as(description, "    ", " ");
                                description = StringUtil.@as(description, "    ", " ");
                                description = StringUtil.@as(description, "   ", " ");
                                description = StringUtil.@as(description, "    ", " ");
                                description = StringUtil.@as(description, "   ", " ");
                                description = StringUtil.@as(description, "    ", " ");
                                description = StringUtil.@as(description, "   ", " ");
                                description = StringUtil.@as(description, "    ", " ");
                                description = StringUtil.@as(description, "   ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.@as(description, "  ", " ");
                                description = StringUtil.ba(description);
                                GameList.i[itemCount].t = description;
                                GameList.i[itemCount].s = version;
                                // op follows itemCount, so it names the last entry added.
                                AppState.op = itemCount;
                            }
                        }

                        // version is taken from the text between the ">" after "<version>" and the
                        // next "<", with &amp; and &apos; restored. It carries over to the
                        // following download elements until another version line appears.
                        if (StringUtil.af(StringUtil.aj(line), "<version>") > 0 & !inDescription)
                        {
                            int versionStart = StringUtil.af(StringUtil.aj(line), "<version>");
                            if (versionStart > 0)
                            {
                                versionStart = StringUtil.ae(versionStart + 1, line, ">");
                                versionStart++;
                                if (versionStart > 0)
                                {
                                    int versionEnd = StringUtil.ae(versionStart, line, "<");
                                    if (versionEnd > 0)
                                    {
                                        version = StringUtil.aq(line, versionStart, versionEnd - versionStart);
                                        version = StringUtil.@as(version, "&amp;", "&");
                                        version = StringUtil.@as(version, "&apos;", "'");
                                    }
                                }
                            }
                        }

                        // On a "<download" line, the name, author and id are each read from their
                        // quoted attribute only when its " name=", " author=" or " id=" marker is
                        // found. A missing attribute keeps its earlier value.
                        if (StringUtil.af(StringUtil.aj(line), "<download") > 0 & !inDescription)
                        {
                            int attributeStart = StringUtil.af(StringUtil.aj(line), " name=");
                            if (attributeStart > 0)
                            {
                                attributeStart = StringUtil.ae(attributeStart + 1, line, "\"");
                                attributeStart++;
                                if (attributeStart > 0)
                                {
                                    int nameEnd = StringUtil.ae(attributeStart, line, "\"");
                                    if (nameEnd > 0)
                                    {
                                        // A new name clears fileId and imageId, so the element's
                                        // own first file and first image are taken next.
                                        themeName = StringUtil.aq(line, attributeStart, nameEnd - attributeStart);
                                        themeName = StringUtil.@as(themeName, "&amp;", "&");
                                        themeName = StringUtil.@as(themeName, "&apos;", "'");
                                        fileId = "";
                                        imageId = "";
                                    }
                                }
                            }

                            attributeStart = StringUtil.af(StringUtil.aj(line), " author=");
                            if (attributeStart > 0)
                            {
                                attributeStart = StringUtil.ae(attributeStart + 1, line, "\"");
                                if (attributeStart > 0)
                                {
                                    attributeStart++;
                                    int authorEnd = StringUtil.ae(attributeStart, line, "\"");
                                    if (authorEnd > 0)
                                    {
                                        author = StringUtil.aq(line, attributeStart, authorEnd - attributeStart);
                                    }
                                }
                            }

                            attributeStart = StringUtil.af(StringUtil.aj(line), " id=");
                            if (attributeStart > 0)
                            {
                                attributeStart = StringUtil.ae(attributeStart + 1, line, "\"");
                                if (attributeStart > 0)
                                {
                                    attributeStart++;
                                    int idEnd = StringUtil.ae(attributeStart, line, "\"");
                                    if (idEnd > 0)
                                    {
                                        // This id is later passed to int.Parse when the entry is
                                        // emitted, and it keys the Version lookup in
                                        // RepositoryList.ini.
                                        themeId = StringUtil.aq(line, attributeStart, idEnd - attributeStart);
                                    }
                                }
                            }
                        }

                        if (StringUtil.af(StringUtil.aj(line), "<file ") > 0 & !inDescription)
                        {
                            if (StringCompare.a(fileId, "", false) != 0)
                            {
                                continue;
                            }

                            int fileAttributeStart = StringUtil.af(StringUtil.aj(line), " id=");
                            if (fileAttributeStart > 0)
                            {
                                fileAttributeStart = StringUtil.ae(fileAttributeStart + 1, line, "\"");
                                if (fileAttributeStart > 0)
                                {
                                    fileAttributeStart++;
                                    int fileIdEnd = StringUtil.ae(fileAttributeStart, line, "\"");
                                    if (fileIdEnd > 0)
                                    {
                                        fileId = StringUtil.aq(line, fileAttributeStart, fileIdEnd - fileAttributeStart);
                                    }
                                }
                            }

                            // The size is read on the same line as the file id and stays from an
                            // earlier element when this line has none.
                            fileAttributeStart = StringUtil.af(StringUtil.aj(line), " size=");
                            if (fileAttributeStart > 0)
                            {
                                fileAttributeStart = StringUtil.ae(fileAttributeStart + 1, line, "\"");
                                if (fileAttributeStart > 0)
                                {
                                    fileAttributeStart++;
                                    int sizeEnd = StringUtil.ae(fileAttributeStart, line, "\"");
                                    if (sizeEnd > 0)
                                    {
                                        fileSize = StringUtil.aq(line, fileAttributeStart, sizeEnd - fileAttributeStart);
                                    }
                                }
                            }
                        }

                        // Only the first "<image " per element is taken, because imageId must
                        // still be empty. A new download name clears it.
                        if (StringUtil.af(StringUtil.aj(line), "<image ") > 0 & !inDescription && StringCompare.a(imageId, "", false) == 0)
                        {
                            int imageStart = StringUtil.af(StringUtil.aj(line), " id=");
                            if (imageStart > 0)
                            {
                                imageStart = StringUtil.ae(imageStart + 1, line, "\"");
                                if (imageStart > 0)
                                {
                                    imageStart++;
                                    int imageEnd = StringUtil.ae(imageStart, line, "\"");
                                    if (imageEnd > 0)
                                    {
                                        imageId = StringUtil.aq(line, imageStart, imageEnd - imageStart);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // repositoryIni.dfw() is called once, after the whole listing has been read.
            repositoryIni.dfw();
        }

        // ft is asked for all nested folders under THEMES, and the filter below keeps only direct
        // children that hold a theme.ini.
        string[] folders = ft(StringUtil.@as(AppState.cat + "\\THEMES", @"\", Logger.cba), "*.*", true);
        for (int j = 0; j < folders.Length; j = checked(j + 1))
        {
            string folder = folders[j];
            // A folder is kept when its path contains "themes\" (separator adjusted through
            // Logger.cba) and the part after that seven-character marker does not match "*\*", so
            // nested folders are dropped. THEMES\<FileUtil.e of the folder>\theme.ini must also
            // pass Logger.dho.
            if (StringUtil.af(StringUtil.aj(folder), StringUtil.aj(StringUtil.@as(@"themes\", @"\", Logger.cba))) > 0 && !StringUtil.ca(StringUtil.ap(folder, StringUtil.ac(StringUtil.aj(folder), StringUtil.@as(@"themes\", @"\", Logger.cba)) + 7), StringUtil.@as(@"*\*", @"\", Logger.cba)) & Logger.dho(AppState.cat + "\\THEMES\\" + FileUtil.e(folder) + "\\theme.ini"))
            {
                localCount++;
                itemCount++;
                GameList.i[itemCount].d = FileUtil.e(folder);
                GameList.i[itemCount].e = FileUtil.e(folder);
                if (StringUtil.ai(GameList.i[itemCount].e) > 10 && StringCompare.a(StringUtil.aj(StringUtil.al(GameList.i[itemCount].e, 10)), "default - ", false) == 0)
                {
                    GameList.i[itemCount].e = StringUtil.ap(GameList.i[itemCount].e, 11);
                }

                // The entry matching the THEME setting, with aj applied to both sides, gets "[*] "
                // before its name. This runs after the "default - " cut, so the mark stays.
                if (StringCompare.a(StringUtil.aj(GameList.i[itemCount].d), StringUtil.aj(currentTheme), false) == 0)
                {
                    GameList.i[itemCount].e = "[*] " + GameList.i[itemCount].e;
                }

                // For installed themes, p holds the theme's snap folder path.
                GameList.i[itemCount].p = StringUtil.@as(folder + @"\snap", @"\", Logger.cba);
                AppState.op = itemCount;
            }
        }

        // hs() runs after both parts, even when neither one added an entry.
        hs();
    }

    /// <summary>
    /// Tests whether candidate resolves inside baseFolder. The base is trimmed of trailing
    /// separators and given exactly one, so C:\x\THEMESNAPS2\a.png does not count as inside
    /// C:\x\THEMESNAPS, and the compare ignores case. Both paths go through GetFullPath, so ".."
    /// segments are resolved first, and any exception, such as one from invalid path characters,
    /// gives false.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string candidate)
    {
        try
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(candidate).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Turns "x,y,width,height" into a Rectangle scaled to the screen, throwing "Theme Error" for
    /// malformed input. Zero and negative values are left unscaled, because each scale step
    /// requires a positive value. Example with scaleX 1.875, scaleY 1.40625 and "100,200,64,32":
    /// keepAspect gives X 188, Y 281, width 120 and height 60, while without keepAspect the height
    /// is 45.
    /// </summary>
    private Rectangle ParseScaledRectangle(string value, double scaleX, double scaleY, bool keepAspect)
    {
        Rectangle rect = default(Rectangle);
        rect.X = 0;
        rect.Y = 0;
        rect.Width = 0;
        rect.Height = 0;
        // An entry without a comma is refused with the same exception.
        if (StringUtil.af(value, ",") > 0)
        {
            string[] parts = StringUtil.ax(value, ",");
            // StringUtil.bl of the parts must be 3. After that, each of parts 0 to 3 must pass
            // StringUtil.az, using the shared AppState.hb as the counter.
            if (StringUtil.bl(parts) == 3)
            {
                AppState.hb = 0;
                do
                {
                    if (!StringUtil.az(parts[AppState.hb]))
                    {
                        throw new Exception("Theme Error");
                    }

                    AppState.hb++;
                }
                while (AppState.hb <= 3);
                rect.X = Convert.ToInt32(parts[0]);
                rect.Y = Convert.ToInt32(parts[1]);
                rect.Width = Convert.ToInt32(parts[2]);
                rect.Height = Convert.ToInt32(parts[3]);
                // X and width scale by scaleX in either mode.
                if (rect.X > 0)
                {
                    rect.X = Convert.ToInt32(Math.Round(rect.X * scaleX));
                }

                if (rect.Width > 0)
                {
                    rect.Width = Convert.ToInt32(Math.Round(rect.Width * scaleX));
                }

                if (!keepAspect)
                {
                    if (rect.Height > 0)
                    {
                        rect.Height = Convert.ToInt32(Math.Round(rect.Height * scaleY));
                    }

                    if (rect.Y > 0)
                    {
                        rect.Y = Convert.ToInt32(Math.Round(rect.Y * scaleY));
                    }
                }
                else
                {
                    // Height follows scaleX here so a button keeps its width-to-height ratio,
                    // while Y still follows scaleY so it lands on the matching screen row.
                    if (rect.Height > 0)
                    {
                        rect.Height = Convert.ToInt32(Math.Round(rect.Height * scaleX));
                    }

                    if (rect.Y > 0)
                    {
                        rect.Y = Convert.ToInt32(Math.Round(rect.Y * scaleY));
                    }
                }
            }
            else
            {
                throw new Exception("Theme Error");
            }
        }
        else
        {
            throw new Exception("Theme Error");
        }

        return rect;
    }
}

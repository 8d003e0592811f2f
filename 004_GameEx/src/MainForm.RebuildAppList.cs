/*
 * Generates Windows Media Center launch entries for game-list items and for configured external
 * applications. RebuildAppList walks GameList.i in a favourites pass with AppState.pc set to
 * "FAV", then in a regular pass after rl(), then over ExternalApplications INI slots 1 to 25, and
 * hands each qualifying entry to WriteEntryFiles. WriteEntryFiles picks one of three cases from
 * the entry's s and p fields and builds a title, gameex.exe launch arguments, a file base name and
 * an optional image from it. It then writes a .exe.lnk shortcut, a 124-pixel PNG thumbnail, an
 * .mcl application file and a Start Menu shortcut to that file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;


partial class MainForm : Form
{
    /// <summary>
    /// Builds media-centre menu entries in three passes: favourites, then the regular list, then up
    /// to 25 configured external applications. AppState.pc is switched during the passes and
    /// restored at the end, so callers see the list selection they had before.
    /// </summary>
    private void RebuildAppList()
    {

        string savedList;
        int index;
        int slot;
        int count;

        savedList = AppState.pc;

        AppState.pc = ("FAV");

        this.hi("", "", "", false, false);
        this.hh("", "", "", false, false);

        // The loop runs from 1 to AppState.op inclusive, so GameList.i is used as one-based. An
        // entry qualifies only when its d and e values both compare nonzero against the empty
        // string.
        count = AppState.op;
        index = 1;
        while (index <= count)
        {
            if (StringCompare.a(GameList.i[index].d, "", false) != 0 & StringCompare.a(GameList.i[index].e, "", false) != 0)
            {
                this.WriteEntryFiles(GameList.i[index]);
                // WriteEntryFiles may change AppState.pc, so the favourites selection is set again
                // after each entry.
                AppState.pc = ("FAV");
            }

            index = index + 1;

        }


        this.rl();


        // AppState.op is read again after rl(), so this pass uses whatever count holds at that
        // point rather than the favourites count.
        count = AppState.op;
        index = 1;
        while (index <= count)
        {
            if (StringCompare.a(GameList.i[index].d, "", false) != 0 & StringCompare.a(GameList.i[index].e, "", false) != 0)
            {
                this.WriteEntryFiles(GameList.i[index]);

                // The break is checked only after a qualifying entry has been written, so the
                // first qualifying entry beyond index 100 is still written. With 150 qualifying
                // entries, indices 1 through 101 are written and the rest are skipped.
                if (index > 100) break;
            }
            index = index + 1;
        }

        // GameList.a() runs before the external slots are loaded. Each enabled slot then writes
        // into GameList.i at the index equal to its slot number, so slot 3 uses GameList.i[3].
        GameList.a();
        slot = 1;
        do
        {
            // A slot is used only when Enabled_ parses true through ConfigParser.dgz (default
            // "False") and the Name_, Path_ and CMD_ values all compare nonzero against the empty
            // string. A slot that fails any of these is skipped and its list entry is left as it
            // is.
            if (ConfigParser.dgz(IniReader.a("ExternalApplications", ("Enabled_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "False"))
                && StringCompare.a(IniReader.a("ExternalApplications", ("Name_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), ""), "", false) != 0
                && StringCompare.a(IniReader.a("ExternalApplications", ("Path_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), ""), "", false) != 0
                && StringCompare.a(IniReader.a("ExternalApplications", ("CMD_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), ""), "", false) != 0
                )
            {
                index = slot;
                GameList.i[index].d = IniReader.a("ExternalApplications", ("Snap_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "");
                // An empty Snap_ value falls back to "gameextext", which is the same name
                // WriteEntryFiles tries as a generic theme logo.
                if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                {
                    GameList.i[index].d = "gameextext";
                }
                GameList.i[index].e = IniReader.a("ExternalApplications", ("Name_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "");
                GameList.i[index].i = IniReader.a("ExternalApplications", ("cmd_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "");
                GameList.i[index].f = StringUtil.@as(StringUtil.aj(IniReader.a("ExternalApplications", ("Path_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "")), "[apppath]", AppState.cat);
                GameList.i[index].s = IniReader.a("ExternalApplications", ("ShowDesktop_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "");
                // WriteEntryFiles tests for this p marker to take its application branch instead
                // of the game branch.
                GameList.i[index].p = "-|-App-|-";
                GameList.i[index].g = IniReader.a("ExternalApplications", ("MapKeys_" + StringUtil.@as(ObjectConverter.dnq(slot), " ", "")), "");
                // The slot number kept in u becomes the fourth field of the APP launch argument.
                GameList.i[index].u = slot;

                this.WriteEntryFiles(GameList.i[index]);

            }
            slot = slot + 1;

        } while (slot <= 25);

        AppState.pc = savedList;



    }


    /// <summary>
    /// Nothing is written unless one of the branches below sets hasEntry and a non-empty target.
    /// All output goes under AppState.cat\MCE except the final Start Menu shortcut.
    /// </summary>
    private void WriteEntryFiles(GameList.GameEntry entry)
    {

        string folder;
        int lastEmulator;
        GameList.GameEntry item;
        string target;
        string arguments;
        string imagePath;
        string shortcutPath;
        string title;
        bool hasEntry;
        string baseName;
        StreamWriter writer;
        string mceFolder;


        // Each folder path is passed to FileUtil.t by ref, and StringUtil.h is called only when
        // that returns false. The Start Menu chain is handled outer level first, so each parent
        // comes before its child.
        mceFolder = AppState.cat + "\\MCE";
        if (!FileUtil.t(ref mceFolder))
        {
            StringUtil.h(AppState.cat + "\\MCE");
        }
        mceFolder = AppState.cat + "\\MCE\\THUMBS";
        if (!FileUtil.t(ref mceFolder))
        {
            StringUtil.h(AppState.cat + "\\MCE\\THUMBS");
        }
        folder = StartMenuFolder();
        if (!FileUtil.t(ref folder))
        {
            StringUtil.h(folder);
        }

        folder = StartMenuFolder() + "\\Programs";
        if (!FileUtil.t(ref folder))
        {
            StringUtil.h(folder);
        }
        folder = StartMenuFolder() + "\\Programs\\Accessories";
        if (!FileUtil.t(ref folder))
        {
            StringUtil.h(folder);
        }
        folder = StartMenuFolder() + "\\Programs\\Accessories\\MEDIA Center";
        if (!FileUtil.t(ref folder))
        {
            StringUtil.h(folder);
        }
        folder = StartMenuFolder() + "\\Programs\\Accessories\\MEDIA Center\\MEDIA Center Programs";
        if (!FileUtil.t(ref folder))
        {
            StringUtil.h(folder);
        }

        // lastEmulator is local and starts at 0 on every call, so the comparison in the [EMU]
        // branch depends only on whether item.u is 0.
        lastEmulator = 0;
        item = entry;
        target = "";
        arguments = "";
        imagePath = "";
        shortcutPath = "";
        title = "";
        hasEntry = false;
        baseName = "";
        // Game branch: taken when s is none of [EMU], [DAPHNE] or [APP] and p is not the
        // application marker. Entries whose s is [DAPHNE] or [APP] without the marker match no
        // branch and produce no files.
        if (StringCompare.a(item.s, "[EMU]", false) != 0 & StringCompare.a(item.s, "[DAPHNE]", false) != 0 & StringCompare.a(item.s, "[APP]", false) != 0 & StringCompare.a(item.p, "-|-App-|-", false) != 0)
        {
            title = this.pf(item.d);
            if (StringCompare.a(title, "", false) != 0)
            {
                hasEntry = true;
                lastEmulator = 0;
                // Images are looked up under BrowseState.di in the order d.png, d.jpg, o.png,
                // o.jpg, and the first one Logger.dho accepts wins. imagePath stays empty when di
                // is empty or nothing matches.
                if (StringCompare.a(BrowseState.di, "", false) != 0)
                {
                    if (Logger.dho(BrowseState.di + "\\" + item.d + ".png"))
                    {
                        imagePath = BrowseState.di + "\\" + item.d + ".png";
                    }
                    else if (Logger.dho(BrowseState.di + "\\" + item.d + ".jpg"))
                    {
                        imagePath = BrowseState.di + "\\" + item.d + ".jpg";
                    }
                    if (StringCompare.a(imagePath, "", false) == 0)
                    {
                        if (Logger.dho(BrowseState.di + "\\" + item.o + ".png"))
                        {
                            imagePath = BrowseState.di + "\\" + item.o + ".png";
                        }
                        else if (Logger.dho(BrowseState.di + "\\" + item.o + ".jpg"))
                        {
                            imagePath = BrowseState.di + "\\" + item.o + ".jpg";
                        }
                    }
                }
                // The shortcut path and base name both come from d, so two entries with the same d
                // write the same files.
                target = "\"" + AppState.cat + "\\gameex.exe\"";
                arguments = "-launchgame \"info:|MAME|" + item.d + "|\"";

                shortcutPath = AppState.cat + "\\MCE\\" + item.d + ".exe.lnk";
                baseName = item.d;

            }

        }

        // Application branch: logos come from the current theme's MEDIA\LOGOS folder, trying d and
        // then "gameextext", with .png before .jpg. Any exception during the lookup is swallowed,
        // which leaves imagePath empty and the entry written without a thumbnail.
        if (StringCompare.a(item.p, "-|-App-|-", false) == 0)
        {
            title = item.e;
            try
            {
                if (Logger.dho(AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + item.d + ".png"))
                {
                    imagePath = AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + item.d + ".png";
                }
                else if (Logger.dho(AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + item.d + ".jpg"))
                {
                    imagePath = AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + item.d + ".jpg";
                }
                else if (Logger.dho(AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + "gameextext" + ".png"))
                {
                    imagePath = AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + "gameextext" + ".png";
                }
                else if (Logger.dho(AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + "gameextext" + ".jpg"))
                {
                    imagePath = AppState.cat + "\\THEMES\\" + AppState.IniReader.dgb("THEME", "Default - Default") + "\\MEDIA\\LOGOS\\" + "gameextext" + ".jpg";
                }
            }
            catch (Exception)
            {
            }
            hasEntry = true;
            target = "\"" + AppState.cat + "\\gameex.exe\"";
            // For slot 3 with the name Foo, the arguments read info:|APP|Foo|Foo|3|. The file base
            // name goes through ConfigParser.c rather than using the raw name.
            arguments = "-launchgame \"info:|APP|" + title + "|" + title + "|" + item.u + "|\"";

            shortcutPath = AppState.cat + "\\MCE\\" + ConfigParser.c(item.e) + ".exe.lnk";
            baseName = ConfigParser.c(item.e);

        }

        // Emulator branch: EmulatorRegistry.bl is set to item.u whenever u is nonzero. Files are
        // built only when dn(p, u)\p passes Logger.dho, the emulator's db flag is false, and d and
        // e are both non-empty.
        if (StringCompare.a(item.s, "[EMU]", false) == 0)
        {
            if (lastEmulator != item.u)
            {
                EmulatorRegistry.bl = item.u;
            }

            lastEmulator = item.u;

            if (Logger.dho(this.dn(item.p, item.u) + "\\" + item.p)
                & !EmulatorRegistry.bf[item.u].db
                & StringCompare.a(item.d, "", false) != 0
                & StringCompare.a(item.e, "", false) != 0)
            {
                title = item.d;
                if (StringCompare.a(title, "", false) != 0)
                {
                    hasEntry = true;
                    // target is set only inside this check, so an emulator with an empty aw leaves
                    // hasEntry true but target empty, and the guard below then writes nothing.
                    if (StringCompare.a(EmulatorRegistry.bf[item.u].aw, "", false) != 0)
                    {
                        // aw is joined to d with no separator added. If neither d.png nor d.jpg is
                        // found, FileUtil.al is tried with the aw of emulator bl, png first and
                        // then jpg.
                        string candidate = EmulatorRegistry.bf[item.u].aw + item.d + ".png";
                        if (Logger.dho(candidate))
                        {
                            imagePath = candidate;
                        }
                        else
                        {
                            candidate = EmulatorRegistry.bf[item.u].aw + item.d + ".jpg";

                            if (Logger.dho(candidate))
                            {
                                imagePath = candidate;
                            }

                            else
                            {
                                imagePath = FileUtil.al(EmulatorRegistry.bf[EmulatorRegistry.bl].aw, item.d, "png");
                                if (StringCompare.a(imagePath, "", false) == 0)
                                {
                                    imagePath = FileUtil.al(EmulatorRegistry.bf[EmulatorRegistry.bl].aw, item.d, "jpg");

                                }


                            }
                        }
                        target = "\"" + AppState.cat + "\\gameex.exe\"";
                        arguments = "-launchgame \"info:|EMU|" + item.d + "|" + title + "|" + item.p + "|" + item.u + "|\"";
                        shortcutPath = AppState.cat + "\\MCE\\" + item.d + ".exe.lnk";
                        baseName = item.d;
                    }
                }
            }

        }
        // Both conditions are needed, because hasEntry can be true with an empty target in the
        // emulator branch.
        if (hasEntry & StringCompare.a(target, "", false) != 0)
        {
            // This .exe.lnk runs gameex.exe with the arguments above, starts in AppState.cat and
            // opens maximized. The .mcl file written below refers to it by a relative path.
            ShortcutBuilder shortcut = new ShortcutBuilder(shortcutPath);
            shortcut.b(title);
            shortcut.a(arguments);
            shortcut.d(target);
            shortcut.c(AppState.cat);

            shortcut.a(ProcessWindowStyle.Maximized);
            shortcut.djq();

            if (StringCompare.a(imagePath, "", false) != 0)
            {
                Bitmap source = new Bitmap(imagePath);
                Bitmap thumb;
                int width;
                int height;
                int left;
                int top;
                Graphics graphics;

                // The longer side is scaled to 124 pixels and the other side keeps the aspect
                // ratio. A 640x480 image gives ratio 1.333 and a 124x93 thumbnail, and a 300x600
                // portrait gives ratio 2 and a 62x124 thumbnail. Drawing starts at 0,0 and fills
                // the whole new bitmap.
                if (source.Width >= source.Height)
                {
                    double ratio = (double)source.Width / (double)source.Height;
                    width = 124;
                    height = Convert.ToInt32((double)(124 / ratio));
                    left = 0;
                    top = 0;

                    thumb = new Bitmap(width, height);

                }
                else
                {
                    double ratio = (double)source.Height / (double)source.Width;
                    height = 124;
                    width = Convert.ToInt32((double)(124 / ratio));
                    left = 0;
                    top = 0;

                    thumb = new Bitmap(width, height);
                }
                graphics = Graphics.FromImage(thumb);
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.DrawImage(source, left, top, width, height);
                // The thumbnail is saved as baseName.png whatever the source format, which matches
                // the name the .mcl file refers to.
                thumb.Save((AppState.cat + "\\MCE\\THUMBS\\") + baseName + ".png", System.Drawing.Imaging.ImageFormat.Png);
                ResourceDisposer.a(ref thumb);
                ResourceDisposer.a(ref source);
                ResourceDisposer.a(ref graphics);
            }

            // The .mcl file is written as an application element whose RUN attribute points at the
            // .exe.lnk in the same MCE folder. SecurityElement.Escape keeps quotes and angle
            // brackets in the title from breaking the attribute values.
            writer = Logger.a(AppState.cat + "\\MCE\\" + baseName + ".mcl");
            writer.WriteLine("<application");

            writer.WriteLine("Name = \"" + System.Security.SecurityElement.Escape(title) + "\"");
            writer.WriteLine("RUN = \".\\" + baseName + ".exe.lnk\"");
            // This uses the same condition as the thumbnail save, so these lines never point at a
            // PNG that was not written.
            if (StringCompare.a(imagePath, "", false) != 0)
            {
                writer.WriteLine("startimage = \"" + ".\\THUMBS\\" + baseName + ".png" + "\"");
                writer.WriteLine("thumbnailimage = \"" + ".\\THUMBS\\" + baseName + ".png" + "\"");
            }
            writer.WriteLine("description = \"" + System.Security.SecurityElement.Escape(title) + "\"");
            writer.WriteLine("companyname=\"\"" + " />");
            writer.WriteLine("<capabilitiesrequired ");

            writer.WriteLine("directx = \"true\"");
            writer.WriteLine("Audio = \"true\"");
            writer.WriteLine("Video =  \"false\"");
            writer.WriteLine("intensiverendering = \"true\"");
            writer.WriteLine("console= \"false \" />");
            writer.Flush();
            writer.Close();


            // Both outcomes of ConfigParser.d() build the same path: baseName.mcl.lnk in the Media
            // Center Programs folder prepared at the start of this method.
            if (!ConfigParser.d())
            {
                shortcut = new ShortcutBuilder(StartMenuFolder() + "\\Programs\\Accessories\\MEDIA Center\\MEDIA Center Programs\\" + baseName + ".mcl" + ".lnk");
            }
            else
            {

                shortcut = new ShortcutBuilder(StartMenuFolder() + "\\Programs\\Accessories\\MEDIA Center\\MEDIA Center Programs\\" + baseName + ".mcl" + ".lnk");
            }


            // This second shortcut targets the .mcl file and starts in the MCE folder, which is
            // where the relative RUN and image paths inside the .mcl point.
            shortcut.d(AppState.cat + "\\MCE\\" + baseName + ".mcl");
            shortcut.c(AppState.cat + "\\MCE\\");
            shortcut.djq();

        }


    }





}

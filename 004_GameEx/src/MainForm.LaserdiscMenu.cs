/*
 * Builds the per-game menu for a laserdisc game entry or, in image-lookup mode, only finds one
 * artwork file path for it. The game's ROM name, display name and options are read from the
 * "daphne" config section, and description, category, rating, status, players and notes come from
 * the first matching EmulatorRegistry.x record. Menu rows are written into the shared GameList.i
 * array from index 1 upward: header or resume/exit/record rows, then one row per artwork folder
 * found (TITLE, CABINET, FLYER, MARQUEE, PANEL), a manual row, then favourite, rating, description
 * and play-history rows. Results travel through static fields rather than return values, so
 * callers read GameList.i, AppState.oo, ArtworkSlots.i or imagePath afterwards. When launch is
 * set, the d field of row AppState.oq is finally handed to Launcher.a.
 */
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 114
#pragma warning disable 162
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;
using System.IO.Compression;

public partial class MainForm : Form
{
  /// <summary>
  /// imageLookup switches to path finding: imagePath receives a .png or .jpg path from the artwork
  /// folders in probe order, and the whole row-building and launch tail is skipped. skipMenu leaves
  /// GameList.i untouched and fills only the local menuEntry. skipFirstImage makes the first image
  /// found be recorded but passed over, so the second one ends the method. checkSnapshots tries the
  /// EmulatorRegistry.aa folder first and returns on any hit there.
  /// </summary>
  private void BuildDaphneMenu(String gameName, bool launch, bool skipMenu, [Optional] [DefaultParameterValue(false)] bool imageLookup, [Optional] [DefaultParameterValue("")] ref String imagePath, bool skipFirstImage = false, bool checkSnapshots = false)
  {
    // GameList.a and the assignment run only when a menu is built; EmulatorRegistry.bl is later
    // the first argument to the favourite and play-history queries.
    if (!skipMenu)
    {
      GameList.a();
      EmulatorRegistry.bl = 1000;
    }
    // stopAtNextImage decides which found image ends the method. Example: with skipFirstImage true
    // and both title and cabinet art present, the title path is written to imagePath and the flag
    // turns true, then the cabinet path overwrites it and the method returns. With skipFirstImage
    // false, the title path is returned at once.
    bool stopAtNextImage = false;
    if (!skipFirstImage)
    {
      stopAtNextImage = true;
    }
    if (!imageLookup)
    {
      this.bv(1000);
    }
    // These are the values kept when no EmulatorRegistry.x record matches: empty text, rating 0
    // and the status string from Resources.DefaultStrings.fu.
    String category = "";
    String description = "";
    String notes = "";
    String status = Resources.DefaultStrings.fu;
    String players = "";
    int rating = 0;
    String extraInfo = "";
    // rowIndex is the last row written into GameList.i. Rows start at 1, and every later row is
    // added by incrementing first, so slot 0 is never written here.
    int rowIndex = 1;
    String coreName = CoreInfo.s;
    String romName = StringUtil.aj(ConfigReader.a("daphne", "RomName_" + StringUtil.@as(gameName, " ", ""), ""));
    String ratingText = "";
    GameList.GameEntry menuEntry;
    // The record search runs only when EmulatorRegistry.x is non-null and no image lookup is
    // requested, so image lookups keep the defaults above. The non-short-circuit & evaluates both
    // operands. The search walks indexes from 1 up to StringUtil.bl's result using the shared
    // counter AppState.ha, and stops at the first record whose first field matches romName.
    if (EmulatorRegistry.x != null & !imageLookup)
    {
      int lastIndex = StringUtil.bl(EmulatorRegistry.x);
      AppState.ha = 1;
      while (AppState.ha <= lastIndex)
      {
        if (StringCompare.a(romName, StringUtil.aj(EmulatorRegistry.x[AppState.ha].a), false) == 0)
        {
          description = EmulatorRegistry.x[AppState.ha].g;
          category = EmulatorRegistry.x[AppState.ha].e;
          extraInfo = EmulatorRegistry.x[AppState.ha].bwb;
          // Prefixing "0" lets an empty rating parse as 0, and "7" becomes "07", which parses as
          // 7. Text that is not digits makes int.Parse throw.
          rating = int.Parse("0" + EmulatorRegistry.x[AppState.ha].l);
          status = EmulatorRegistry.x[AppState.ha].h;
          players = EmulatorRegistry.x[AppState.ha].i;
          notes = EmulatorRegistry.x[AppState.ha].c;
          break;
        }
        AppState.ha = AppState.ha + 1;
      }
    }
    // ratingText stays empty for a rating of 0; a rating of 8 gives "8/10. ", which is later put
    // in front of the description.
    if (rating > 0)
    {
      ratingText = Conversions.ToString(rating) + "/10. ";
    }
    menuEntry = default(GameList.GameEntry);
    // With a menu, row 1 is filled and also kept in menuEntry and GameList.q. Without one, only
    // the local menuEntry gets the same values, so the artwork probes below can still build file
    // names from its field d.
    if (!skipMenu)
    {
      GameList.i[rowIndex].d = ConfigReader.a("daphne", "RomName_" + StringUtil.@as(gameName, " ", ""), "");
      GameList.i[rowIndex].e = ConfigReader.a("daphne", "GameName_" + StringUtil.@as(gameName, " ", ""), "");
      GameList.i[rowIndex].i = ConfigReader.a("daphne", "GameOptions_" + StringUtil.@as(gameName, " ", ""), "");
      GameList.i[rowIndex].p = StringUtil.@as(gameName, " ", "");
      GameList.i[rowIndex].s = "[DAPHNE]";
      GameList.i[rowIndex].r = category;
      GameList.i[rowIndex].f = extraInfo;
      GameList.i[rowIndex].g = players;
      GameList.i[rowIndex].h = status;
      GameList.i[rowIndex].n = rating;
      GameList.i[rowIndex].w = 90001;
      GameList.i[rowIndex].z = description;
      menuEntry = GameList.i[rowIndex];
      GameList.q = GameList.i[rowIndex];
    }
    else
    {
      menuEntry.d = ConfigReader.a("daphne", "RomName_" + StringUtil.@as(gameName, " ", ""), "");
      menuEntry.e = ConfigReader.a("daphne", "GameName_" + StringUtil.@as(gameName, " ", ""), "");
      menuEntry.i = ConfigReader.a("daphne", "GameOptions_" + StringUtil.@as(gameName, " ", ""), "");
      menuEntry.p = StringUtil.@as(gameName, " ", "");
      menuEntry.s = "[DAPHNE]";
      menuEntry.r = category;
      menuEntry.f = extraInfo;
      menuEntry.g = players;
      menuEntry.h = status;
      menuEntry.n = rating;
      menuEntry.w = 90001;
      menuEntry.z = description;
    }
    // Row 1's label in field e is replaced by a resource string. When AppState.dw is set, row 1
    // instead becomes a row tagged -|-RESUME-|-, followed by a -|-EXITGAME-|- row.
    if (!skipMenu)
    {
      GameList.i[rowIndex].e = Resources.DefaultStrings.hf;
      if (AppState.dw)
      {
        GameList.i[rowIndex].e = Resources.DefaultStrings.hh;
        GameList.i[rowIndex].t = "-|-RESUME-|-";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        rowIndex = rowIndex + 1;
        // Copying the previous row before overriding carries over its d, i, p, s and other fields,
        // so the exit row keeps the ROM name and options set for row 1.
        GameList.i[rowIndex] = GameList.i[rowIndex - 1];
        GameList.i[rowIndex].e = Resources.DefaultStrings.hi;
        GameList.i[rowIndex].t = "-|-EXITGAME-|-";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        // The record-video row appears only when EmulatorRegistry.z is non-empty, and its s field
        // becomes that value, a backslash and the ROM name. When this.xb returns false, the label
        // gains the ffmpeg note and d becomes ||TEXT||, the marker the other plain-text rows here
        // also use.
        if (StringCompare.a(EmulatorRegistry.z, "", false) != 0)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = GameList.i[rowIndex - 1];
          GameList.i[rowIndex].e = Resources.DefaultStrings.gm;
          GameList.i[rowIndex].t = "-|-RECORDVIDEO-|-";
          GameList.i[rowIndex].s = EmulatorRegistry.z + "\\" + ConfigReader.a("daphne", "RomName_" + StringUtil.@as(gameName, " ", ""), "");
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
          if (!this.xb())
          {
            GameList.i[rowIndex].e += " (ffmpeg.exe not found)";
            GameList.i[rowIndex].d = "||TEXT||";
          }
        }
      }
    }
    // With AppState.rg set, fields h through m of every ArtworkSlots entry from index 0 up are
    // cleared, so paths from a previous game do not remain when this game lacks some artwork.
    if (AppState.rg)
    {
      int lastSlot = StringUtil.bl(ArtworkSlots.i);
      AppState.ha = 0;
      while (AppState.ha <= lastSlot)
      {
        ArtworkSlots.i[AppState.ha].h = "";
        ArtworkSlots.i[AppState.ha].i = "";
        ArtworkSlots.i[AppState.ha].j = "";
        ArtworkSlots.i[AppState.ha].k = "";
        ArtworkSlots.i[AppState.ha].l = "";
        ArtworkSlots.i[AppState.ha].m = "";
        AppState.ha = AppState.ha + 1;
      }
    }
    // In every probe below, a .png is preferred over a .jpg with the same base name, which is
    // menuEntry.d. This snapshot check returns as soon as FileUtil.ap is true for either file,
    // even when imageLookup is false, so no artwork, favourite or launch steps run in that case.
    if (checkSnapshots & StringCompare.a(EmulatorRegistry.aa, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.aa + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.aa + "\\" + menuEntry.d + ".jpg"))
      {
        if (FileUtil.ap(EmulatorRegistry.aa + "\\" + menuEntry.d + ".png"))
        {
          imagePath = EmulatorRegistry.aa + "\\" + menuEntry.d + ".png";
        }
        else
        {
          imagePath = EmulatorRegistry.aa + "\\" + menuEntry.d + ".jpg";
        }
        return;
      }
    }
    // The EmulatorRegistry.ae folder is consulted only during image lookups and adds no menu row.
    // Its ArtworkSlots update writes paths built from EmulatorRegistry.af, not ae.
    if (StringCompare.a(EmulatorRegistry.ae, "", false) != 0 & imageLookup)
    {
      if (FileUtil.ap(EmulatorRegistry.ae + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.ae + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.ae + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.ae + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.ae + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (AppState.rg)
        {
          if (FileUtil.ap(EmulatorRegistry.af + "\\" + menuEntry.d + ".png"))
          {
            int lastSlot = StringUtil.bl(ArtworkSlots.i);
            AppState.ha = 0;
            while (AppState.ha <= lastSlot)
            {
              ArtworkSlots.i[AppState.ha].h = EmulatorRegistry.af + "\\" + menuEntry.d + ".png";
              AppState.ha = AppState.ha + 1;
            }
          }
          else
          {
            int lastSlot = StringUtil.bl(ArtworkSlots.i);
            AppState.ha = 0;
            while (AppState.ha <= lastSlot)
            {
              ArtworkSlots.i[AppState.ha].h = EmulatorRegistry.af + "\\" + menuEntry.d + ".jpg";
              AppState.ha = AppState.ha + 1;
            }
          }
        }
      }
    }
    // For the title folder EmulatorRegistry.af, a lookup may end here per stopAtNextImage.
    // Otherwise a TITLE row based on menuEntry is added, and only with AppState.rg does every
    // ArtworkSlots entry's h field receive the path.
    if (StringCompare.a(EmulatorRegistry.af, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.af + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.af + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.af + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.af + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.af + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (!skipMenu)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = menuEntry;
          GameList.i[rowIndex].e = Resources.DefaultStrings.hk;
          GameList.i[rowIndex].t = "TITLE";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
          GameList.i[rowIndex].w = 90001;
          GameList.i[rowIndex].z = description;
          GameList.i[rowIndex].n = rating;
        }
        if (AppState.rg)
        {
          if (FileUtil.ap(EmulatorRegistry.af + "\\" + menuEntry.d + ".png"))
          {
            int lastSlot = StringUtil.bl(ArtworkSlots.i);
            AppState.ha = 0;
            while (AppState.ha <= lastSlot)
            {
              ArtworkSlots.i[AppState.ha].h = EmulatorRegistry.af + "\\" + menuEntry.d + ".png";
              AppState.ha = AppState.ha + 1;
            }
          }
          else
          {
            int lastSlot = StringUtil.bl(ArtworkSlots.i);
            AppState.ha = 0;
            while (AppState.ha <= lastSlot)
            {
              ArtworkSlots.i[AppState.ha].h = EmulatorRegistry.af + "\\" + menuEntry.d + ".jpg";
              AppState.ha = AppState.ha + 1;
            }
          }
        }
      }
    }
    // The cabinet, flyer, marquee and panel folders follow the same pattern and fill ArtworkSlots
    // fields i, j, k and l respectively. Unlike the title step, those fields are written even when
    // AppState.rg is false, and their rows set p to "cabinet".
    if (StringCompare.a(EmulatorRegistry.ac, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.ac + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.ac + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.ac + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.ac + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.ac + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (!skipMenu)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = menuEntry;
          GameList.i[rowIndex].e = Resources.DefaultStrings.hm;
          GameList.i[rowIndex].t = "CABINET";
          GameList.i[rowIndex].p = "cabinet";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
        }
        if (FileUtil.ap(EmulatorRegistry.ac + "\\" + menuEntry.d + ".png"))
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].i = EmulatorRegistry.ac + "\\" + menuEntry.d + ".png";
            AppState.ha = AppState.ha + 1;
          }
        }
        else
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].i = EmulatorRegistry.ac + "\\" + menuEntry.d + ".jpg";
            AppState.ha = AppState.ha + 1;
          }
        }
      }
    }
    if (StringCompare.a(EmulatorRegistry.ab, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.ab + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.ab + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.ab + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.ab + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.ab + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (!skipMenu)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = menuEntry;
          GameList.i[rowIndex].e = Resources.DefaultStrings.hl;
          GameList.i[rowIndex].t = "FLYER";
          GameList.i[rowIndex].p = "cabinet";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
        }
        if (FileUtil.ap(EmulatorRegistry.ab + "\\" + menuEntry.d + ".png"))
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].j = EmulatorRegistry.ab + "\\" + menuEntry.d + ".png";
            AppState.ha = AppState.ha + 1;
          }
        }
        else
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].j = EmulatorRegistry.ab + "\\" + menuEntry.d + ".jpg";
            AppState.ha = AppState.ha + 1;
          }
        }
      }
    }
    if (StringCompare.a(EmulatorRegistry.ag, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.ag + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.ag + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.ag + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.ag + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.ag + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (!skipMenu)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = menuEntry;
          GameList.i[rowIndex].e = Resources.DefaultStrings.ho;
          GameList.i[rowIndex].t = "MARQUEE";
          GameList.i[rowIndex].p = "cabinet";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
        }
        if (FileUtil.ap(EmulatorRegistry.ag + "\\" + menuEntry.d + ".png"))
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].k = EmulatorRegistry.ag + "\\" + menuEntry.d + ".png";
            AppState.ha = AppState.ha + 1;
          }
        }
        else
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].k = EmulatorRegistry.ag + "\\" + menuEntry.d + ".jpg";
            AppState.ha = AppState.ha + 1;
          }
        }
      }
    }
    // The panel folder is probed last. An image lookup that gets past it without returning leaves
    // imagePath holding the last path written, or unchanged when nothing matched.
    if (StringCompare.a(EmulatorRegistry.ah, "", false) != 0)
    {
      if (FileUtil.ap(EmulatorRegistry.ah + "\\" + menuEntry.d + ".png") | FileUtil.ap(EmulatorRegistry.ah + "\\" + menuEntry.d + ".jpg"))
      {
        if (imageLookup)
        {
          if (FileUtil.ap(EmulatorRegistry.ah + "\\" + menuEntry.d + ".png"))
          {
            imagePath = EmulatorRegistry.ah + "\\" + menuEntry.d + ".png";
          }
          else
          {
            imagePath = EmulatorRegistry.ah + "\\" + menuEntry.d + ".jpg";
          }
          if (stopAtNextImage)
          {
            return;
          }
          stopAtNextImage = true;
        }
        if (!skipMenu)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex] = menuEntry;
          GameList.i[rowIndex].e = Resources.DefaultStrings.hn;
          GameList.i[rowIndex].t = "PANEL";
          GameList.i[rowIndex].p = "cabinet";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
        }
        if (FileUtil.ap(EmulatorRegistry.ah + "\\" + menuEntry.d + ".png"))
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].l = EmulatorRegistry.ah + "\\" + menuEntry.d + ".png";
            AppState.ha = AppState.ha + 1;
          }
        }
        else
        {
          int lastSlot = StringUtil.bl(ArtworkSlots.i);
          AppState.ha = 0;
          while (AppState.ha <= lastSlot)
          {
            ArtworkSlots.i[AppState.ha].l = EmulatorRegistry.ah + "\\" + menuEntry.d + ".jpg";
            AppState.ha = AppState.ha + 1;
          }
        }
      }
    }
    // Everything from here on runs only outside image lookups, so an image lookup never adds the
    // trailing rows or launches the game.
    if (!imageLookup)
    {
      // The manual row stores the full .pdf path in p. It needs a non-empty EmulatorRegistry.ad,
      // FileUtil.ap true for the file and a menu being built, and && checks these in that order.
      if (StringCompare.a(EmulatorRegistry.ad, "", false) != 0 && FileUtil.ap(EmulatorRegistry.ad + "\\" + menuEntry.d + ".pdf") && !skipMenu)
      {
        rowIndex = rowIndex + 1;
        GameList.i[rowIndex] = menuEntry;
        GameList.i[rowIndex].e = Resources.DefaultStrings.cm;
        GameList.i[rowIndex].t = "GAMEMANUAL";
        GameList.i[rowIndex].p = EmulatorRegistry.ad + "\\" + menuEntry.d + ".pdf";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
      }
      if (!skipMenu)
      {
        // AppState.oo is first set to the last artwork or manual row, and is reset to the final
        // row at the end of this block.
        AppState.oo = rowIndex;
        // The favourite row shows one of two resource strings depending on DatabaseQuery.a's
        // answer for EmulatorRegistry.bl and gameName, and both d and p carry "Fav". Rows from
        // here on are not copied from menuEntry, so any field not assigned keeps whatever the slot
        // held before.
        bool isFavourite = DatabaseQuery.a(EmulatorRegistry.bl, gameName);
        rowIndex = rowIndex + 1;
        if (isFavourite)
        {
          GameList.i[rowIndex].e = Resources.DefaultStrings.hr;
        }
        else
        {
          GameList.i[rowIndex].e = Resources.DefaultStrings.hq;
        }
        GameList.i[rowIndex].d = "Fav";
        GameList.i[rowIndex].p = "Fav";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        // The ||Rate|| row is added only when EmulatorRegistry.bvt is non-null, its IsAlive is
        // true and EmulatorRegistry.u equals 3. It carries gameName in d and coreName in s.
        if (EmulatorRegistry.bvt != null && EmulatorRegistry.bvt.IsAlive && EmulatorRegistry.u == 3)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex].e = Resources.DefaultStrings.f;
          GameList.i[rowIndex].d = gameName;
          GameList.i[rowIndex].p = "1000";
          GameList.i[rowIndex].t = "||Rate||";
          GameList.i[rowIndex].m = 0;
          GameList.i[rowIndex].u = 1000;
          GameList.i[rowIndex].s = coreName;
        }
        // Description rows appear only when ratingText plus description is non-empty. First comes
        // a blank separator row carrying notes in z, then one ||TEXT|| row for each object that
        // this.uu leaves in AppState.ko. When LaunchFlags.d is set, each of these rows also gets
        // the m value.
        if (StringCompare.a(ratingText + description, "", false) != 0)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex].e = " ";
          GameList.i[rowIndex].d = "||TEXT||";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].z = notes;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
          if (LaunchFlags.d)
          {
            GameList.i[rowIndex].m = 565656;
          }
          String[] descriptionLines = StringUtil.ax(StringUtil.@as(StringUtil.@as(ratingText + description, "[-LF-][-LF-]", "[-LF-][-LF-]"), "[-LF-][-LF-]", "[-LF-][-LF-]"), "[-LF-]");
          // When StringUtil.af gives a positive result for [-LF-], each element of
          // descriptionLines goes through this.uu separately with 10 as its second argument.
          // Otherwise the whole text goes through in a single call with 0.
          if (StringUtil.af(ratingText + description, "[-LF-]") > 0)
          {
            int lastLine = StringUtil.bl(descriptionLines);
            int lineIndex = 0;
            while (lineIndex <= lastLine)
            {
              this.uu(AppState.td, 10, descriptionLines[lineIndex] + " ", -1);
              // AppState.ko is read right after each this.uu call, so that call must come before
              // the loop. Every object becomes its own row with a trailing space.
              foreach (object wrappedLine in AppState.ko)
              {
                rowIndex = rowIndex + 1;
                GameList.i[rowIndex].e = Conversions.ToString(wrappedLine + " ");
                GameList.i[rowIndex].d = "||TEXT||";
                GameList.i[rowIndex].r = category;
                GameList.i[rowIndex].f = extraInfo;
                GameList.i[rowIndex].g = players;
                GameList.i[rowIndex].h = status;
                GameList.i[rowIndex].z = notes;
                if (LaunchFlags.d)
                {
                  GameList.i[rowIndex].m = 565656;
                }
              }
              lineIndex = lineIndex + 1;
            }
          }
          else
          {
            this.uu(AppState.td, 0, ratingText + description + " ", -1);
            foreach (object wrappedLine in AppState.ko)
            {
              rowIndex = rowIndex + 1;
              GameList.i[rowIndex].e = Conversions.ToString(wrappedLine + " ");
              GameList.i[rowIndex].d = "||TEXT||";
              GameList.i[rowIndex].r = category;
              GameList.i[rowIndex].f = extraInfo;
              GameList.i[rowIndex].g = players;
              GameList.i[rowIndex].h = status;
              GameList.i[rowIndex].z = notes;
              if (LaunchFlags.d)
              {
                GameList.i[rowIndex].m = 565656;
              }
            }
          }
        }
        // A blank ||TEXT|| row separates the description from the play history. rowIndex is
        // advanced again before the queries, so the play-count row lands in the next slot.
        rowIndex = rowIndex + 1;
        GameList.i[rowIndex].e = " ";
        GameList.i[rowIndex].d = "||TEXT||";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        rowIndex = rowIndex + 1;
        int timesPlayed = DatabaseQuery.dhu(EmulatorRegistry.bl, gameName);
        String timesPlayedText;
        // A play count of 0 or less shows N/A; any other count is formatted through ObjectText.dnk
        // and then StringUtil.ba.
        if (timesPlayed > 0)
        {
          timesPlayedText = StringUtil.ba(ObjectText.dnk(timesPlayed));
        }
        else
        {
          timesPlayedText = "N/A";
        }
        String lastPlayed = DatabaseQuery.dhw(EmulatorRegistry.bl, gameName);
        // lastPlayed falls back to N/A both when it is empty and when StringUtil.o returns false
        // for it.
        if (StringCompare.a(lastPlayed, "", false) != 0)
        {
          if (!StringUtil.o(lastPlayed))
          {
            lastPlayed = "N/A";
          }
        }
        else
        {
          lastPlayed = "N/A";
        }
        GameList.i[rowIndex].e = Resources.DefaultStrings.jf + ": " + timesPlayedText;
        GameList.i[rowIndex].d = "||TEXT||";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        rowIndex = rowIndex + 1;
        GameList.i[rowIndex].e = Resources.DefaultStrings.jg + ": " + lastPlayed;
        GameList.i[rowIndex].d = "||TEXT||";
        GameList.i[rowIndex].r = category;
        GameList.i[rowIndex].f = extraInfo;
        GameList.i[rowIndex].g = players;
        GameList.i[rowIndex].h = status;
        // With LaunchFlags.d set, two more blank rows carrying notes are appended after the
        // last-played row.
        if (LaunchFlags.d)
        {
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex].e = " ";
          GameList.i[rowIndex].d = "||TEXT||";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].z = notes;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
          rowIndex = rowIndex + 1;
          GameList.i[rowIndex].e = " ";
          GameList.i[rowIndex].d = "||TEXT||";
          GameList.i[rowIndex].r = category;
          GameList.i[rowIndex].f = extraInfo;
          GameList.i[rowIndex].z = notes;
          GameList.i[rowIndex].g = players;
          GameList.i[rowIndex].h = status;
        }
        // After this line, AppState.oo holds the index of the last row written for this menu.
        AppState.oo = rowIndex;
      }
      // Launch runs only when a menu was built. It passes "DAPHNE", EmulatorRegistry.al and the d
      // field of the GameList.i row at index AppState.oq to Launcher.a.
      if (!skipMenu & launch)
      {
        Launcher.LaunchInfo launchInfo;
        launchInfo = default(Launcher.LaunchInfo);
        launchInfo.b = "DAPHNE";
        launchInfo.c = "";
        launchInfo.d = EmulatorRegistry.al;
        launchInfo.e = GameList.i[AppState.oq].d;
        Launcher.a(launchInfo);
      }
    }
  }
}

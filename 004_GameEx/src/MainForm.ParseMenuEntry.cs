/*
 * Turns one comma-separated menu line into at most one entry in the shared GameList.i array, and
 * moves the caller's index forward by one for each entry it writes. The line is trimmed and split.
 * Its first field is parsed as an item type, the second is kept as the title, the third is parsed
 * as a number, and an optional fourth is read as a logo name. A switch on item types -1 to 47
 * fills the new slot from EmulatorRegistry slots, ConfigReader.a and AppState.RegistryReader.a
 * results, a DatabaseQuery table or fixed markers, and it sets several static flags along the way.
 * After the switch, a file under LOGOS may replace the entry's d, and an entry left with d
 * "||TEXT||" loses its "ISLIST" mark. Because index is passed by ref and GameList.i is shared,
 * lines have to be fed in menu order, with the same index carried from one call to the next.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;


public partial class MainForm
{
        /// <summary>
        /// Each call takes at most one new slot, at index + 1, and leaves index on that slot. A
        /// rejected line, a failed number parse, or a case that adds nothing returns with index
        /// unchanged. The early returns happen before the switch, so they change no flag and write
        /// no slot.
        /// </summary>
        private void ParseMenuEntry(ref int index, string line)
    {
        // startIndex keeps the index value from entry, so that the custom-logo step after the
        // switch can tell whether this call wrote a new slot.
        int startIndex;
        string[] parts;
        string[] fields;
        int itemType;
        // itemValue is not always the number from the line: types 35, 36, 37, 40 and 41 replace it
        // inside the switch before it is used as a slot number.
        int itemValue;
        string logoName;
        string title;
        // menuEntry is used only by type -1, which builds the whole entry locally and then stores
        // it in GameList.i with one assignment. Every other case writes the fields of
        // GameList.i[index] directly.
        GameList.GameEntry menuEntry = default(GameList.GameEntry);
        // The StringCompare.a test against "" is applied to the raw line here and again to the
        // trimmed line below, before any splitting.
        if (StringCompare.a(line, "", false) != 0)
        {
            line = line.Trim();
            if (StringCompare.a(line, "", false) != 0)
            {
                startIndex = index;
                // parts comes from StringUtil.ax with a comma as the separator. The guard that
                // follows accepts the line only when StringUtil.bl(parts) is from 1 to 3; any
                // other result drops the line with no entry.
                parts = StringUtil.ax(line, ",");
                if (!((StringUtil.bl(parts) < 1) | (StringUtil.bl(parts) > 3)))
                {
                    // fields always has four slots, 0 to 3, whatever parts holds. Slot 0 is parsed
                    // as the item type, slot 1 becomes the title, slot 2 is parsed as the value,
                    // and slot 3 is read as the logo name. Slots that the copy loop does not reach
                    // stay null until they are assigned.
                    fields = new string[4];
                    int lastPart = StringUtil.bl(parts);
                    // The loop bound is inclusive, running i from 0 to StringUtil.bl(parts), and
                    // each copied part is trimmed. The 1-to-3 guard above keeps i inside the four
                    // slots of fields.
                    for (int i = 0; i <= lastPart; i++)
                    {
                        fields[i] = parts[i].Trim();
                    }
                    // When StringUtil.bl(parts) is 1, fields[2] is set to "0". The int.Parse of
                    // fields[2] below then has text to read, and itemValue becomes 0.
                    if (StringUtil.bl(parts) == 1)
                    {
                        fields[2] = "0";
                    }
                    // fields[1] goes through four StringUtil.@as calls, pairing " ",
                    // StringUtil.cdv, StringUtil.cds and StringUtil.cdp each with "". If
                    // StringCompare.a gives 0 for that result against "", fields[1] becomes
                    // "Untitled". Only this processed copy is tested: title below takes fields[1]
                    // as trimmed, not the processed text.
                    if (StringCompare.a(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(fields[1], " ", ""), StringUtil.cdv, ""), StringUtil.cds, ""), StringUtil.cdp, ""), "", false) == 0)
                    {
                        fields[1] = "Untitled";
                    }
                    // logoName starts as "" and is filled only from fields[3]. Type -1 and the
                    // custom-logo step after the switch both gate their file probes on
                    // StringCompare.a(logoName, "", false) being non-zero.
                    logoName = "";
                    title = fields[1];
                    // Past this check, every case that writes an entry uses title for its e field,
                    // except type 33, which writes a single space.
                    if (StringCompare.a(title, "", false) != 0)
                    {
                        // int.Parse throws FormatException on text that is not an integer,
                        // ArgumentNullException on null, and OverflowException outside the int
                        // range. Any of these ends the call here with no entry added and index
                        // unchanged. For example, fields "x","Games","3" return at this point.
                        try
                        {
                            itemType = int.Parse(fields[0]);
                        }
                        catch (Exception)
                        {
                            return;
                        }
                        // The value field gets the same treatment. fields "1","Arcade","abc" are
                        // dropped after the type has parsed, and no state has been changed by
                        // then.
                        try
                        {
                            itemValue = int.Parse(fields[2]);
                        }
                        catch (Exception)
                        {
                            return;
                        }
                        // The logo name is read only when StringUtil.bl(fields) is 3.
                        // StringUtil.ba converts fields[3], and a result of "0" is set back to "",
                        // so "0" in the fourth column is treated the same as no logo column at
                        // all.
                        if (StringUtil.bl(fields) == 3)
                        {
                            logoName = StringUtil.ba(fields[3]);
                            if (StringCompare.a(logoName, "0", false) == 0)
                            {
                                logoName = "";
                            }
                        }
                        // Item types outside -1 to 47 skip the switch and both steps after it, so
                        // nothing is written. Types inside the range that have no case label, such
                        // as 38, also write nothing, but the two steps after the switch still run
                        // against GameList.i[index].
                        if (itemType >= -1 && itemType <= 47)
                        {
                            // Each case that adds an entry does it with a single pre-increment,
                            // GameList.i[++index], and then refers to that slot as
                            // GameList.i[index]. The pre-increment has to stay on the first write
                            // of the case, or the earlier writes would land on the previous entry.
                            switch (itemType)
                            {
                                // Type -1 writes an entry whose p is the "-|-MENU-|-" marker,
                                // whose d is a logo name, and whose u is 3200 plus the value. Its
                                // logo search accepts more file forms than the shared custom-logo
                                // step, and that step skips type -1, so the choice made here is
                                // kept.
                                case -1:
                                    {
                                            menuEntry.e = title;
                                            menuEntry.p = "-|-MENU-|-";
                                            // "folder" is the d used when logoName fails the
                                            // StringCompare.a test against "", or when no probed
                                            // path makes FileUtil.bc return true.
                                            string logo = "folder";
                                            if (StringCompare.a(logoName, "", false) != 0)
                                            {
                                                // The probes run in a fixed order under AppState.car
                                                // + "\\" + PathConstants.c + "LOGOS\\": the bare
                                                // name, then name.x, name.avi, name.mpg, name.mpeg,
                                                // name\name.x, name.png, name.jpg and name.jpeg. The
                                                // first probe for which FileUtil.bc returns true
                                                // decides logo, and the rest are not tried.
                                                string path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName;
                                                if (FileUtil.bc(ref path))
                                                {
                                                    // Only a hit on the bare name takes a substring of
                                                    // logoName: StringUtil.aq from position 1 up to one
                                                    // before the position StringUtil.ac gives for ".".
                                                    // Every later hit stores logoName as written,
                                                    // because those paths add their extension
                                                    // themselves.
                                                    logo = StringUtil.aq(logoName, 1, StringUtil.ac(logoName, ".") - 1);
                                                }
                                                else
                                                {
                                                    path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".x";
                                                    if (FileUtil.bc(ref path))
                                                    {
                                                        logo = logoName;
                                                    }
                                                    else
                                                    {
                                                        path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".avi";
                                                        if (FileUtil.bc(ref path))
                                                        {
                                                            logo = logoName;
                                                        }
                                                        else
                                                        {
                                                            path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".mpg";
                                                            if (FileUtil.bc(ref path))
                                                            {
                                                                logo = logoName;
                                                            }
                                                            else
                                                            {
                                                                path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".mpeg";
                                                                if (FileUtil.bc(ref path))
                                                                {
                                                                    logo = logoName;
                                                                }
                                                                else
                                                                {
                                                                    // This probe looks inside a folder named after the
                                                                    // logo for a .x file of the same name, such as
                                                                    // LOGOS\arcade\arcade.x under the prefix above for
                                                                    // logoName "arcade".
                                                                    path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + "\\" + logoName + ".x";
                                                                    if (FileUtil.bc(ref path))
                                                                    {
                                                                        logo = logoName;
                                                                    }
                                                                    else
                                                                    {
                                                                        // The .png, .jpg and .jpeg forms are tried only
                                                                        // after all the .x, .avi, .mpg, .mpeg and folder
                                                                        // forms have missed. A name present in both groups
                                                                        // therefore resolves to the earlier form.
                                                                        path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".png";
                                                                        if (FileUtil.bc(ref path))
                                                                        {
                                                                            logo = logoName;
                                                                        }
                                                                        else
                                                                        {
                                                                            path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".jpg";
                                                                            if (FileUtil.bc(ref path))
                                                                            {
                                                                                logo = logoName;
                                                                            }
                                                                            else
                                                                            {
                                                                                path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".jpeg";
                                                                                if (FileUtil.bc(ref path))
                                                                                {
                                                                                    logo = logoName;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // d is first set from the probe result and then
                                            // overridden below, so a value outside 1 to 100 always
                                            // ends as "||TEXT||", whatever logo was found.
                                            menuEntry.d = logo;
                                            if ((itemValue < 1) | (itemValue > 100))
                                            {
                                                menuEntry.d = "||TEXT||";
                                            }
                                            // u is computed whether or not the value was in range:
                                            // value 12 gives 3212, value 0 gives 3200, and value
                                            // 150 gives 3350.
                                            menuEntry.u = 3200 + itemValue;
                                            // menuEntry is written into the new slot as a whole,
                                            // and z is then set on the array slot itself, so the
                                            // "ISLIST" mark is applied to GameList.i[index] after
                                            // the copy.
                                            GameList.i[++index] = menuEntry;
                                            GameList.i[index].z = "ISLIST";
                                        break;
                                    }
                                // Type 0 writes a fixed entry with fixed d and p markers and s set
                                // to "90346". When AppState.jr is true, d becomes "||TEXT||", and
                                // the step at the end of the method then clears the "ISLIST" mark
                                // set just below.
                                case 0:
                                    {
                                            GameList.i[++index].e = title;
                                            GameList.i[index].d = "MAME";
                                            GameList.i[index].p = "-|-STARTMAME-|-";
                                            GameList.i[index].s = "90346";
                                            GameList.i[index].z = "ISLIST";
                                            if (AppState.jr)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                            }
                                        break;
                                    }
                                // Types 36, 37, 40 and 41 run the same steps as the type 1 block
                                // further down, but they replace itemValue with a fixed
                                // EmulatorRegistry.bf slot, 801 here, and ignore the value from
                                // the line. That fixed number also becomes u and the "_E_" suffix
                                // of the registry name.
                                case 36:
                                    {
                                            itemValue = 801;
                                            // d starts from the an field of the
                                            // EmulatorRegistry.bf slot. A fixed fallback replaces
                                            // it when StringCompare.a gives 0 against "".
                                            GameList.i[++index].d = EmulatorRegistry.bf[itemValue].an;
                                            if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                            {
                                                GameList.i[index].d = "gameextext";
                                            }
                                            GameList.i[index].e = title;
                                            GameList.i[index].p = "-|-Emu-|-";
                                            // p is "-|-Emu-|-" unless the slot's cg field gives a
                                            // non-zero StringCompare.a result against "", in which
                                            // case p is "-|-EmuErr-|-". w is set to 90004 only on
                                            // the "-|-Emu-|-" path; on the other path this case
                                            // does not write w.
                                            if (StringCompare.a(EmulatorRegistry.bf[itemValue].cg, "", false) != 0)
                                            {
                                                GameList.i[index].p = "-|-EmuErr-|-";
                                            }
                                            else
                                            {
                                                GameList.i[index].w = 90004;
                                            }
                                            GameList.i[index].u = 801;
                                            // When the slot's af flag is false, d is forced to
                                            // "||TEXT||" and w to 0, overriding both the d and the
                                            // 90004 set above. This check has to stay after those
                                            // writes to take effect.
                                            if (!EmulatorRegistry.bf[itemValue].af)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                                GameList.i[index].w = 0;
                                            }
                                            // i takes the AppState.RegistryReader.a result for the
                                            // Emulators path and a name made of AppState.be.a() +
                                            // "_E_" + the slot number, which is 801 here, with ""
                                            // as the last argument. When that result is non-zero
                                            // by StringCompare.a against "", a space and
                                            // Resources.DefaultStrings.cg are appended.
                                            GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + itemValue, "").ToString();
                                            if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                            {
                                                GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                            }
                                            // z is set to "ISLIST" last. If af was false, the
                                            // final step of the method removes it again, because d
                                            // is then "||TEXT||".
                                            GameList.i[index].z = "ISLIST";
                                        break;
                                    }
                                // Type 37 uses fixed slot 1002 for d, p, w, u and the "_E_1002"
                                // registry name.
                                case 37:
                                    {
                                            itemValue = 1002;
                                            GameList.i[++index].d = EmulatorRegistry.bf[itemValue].an;
                                            if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                            {
                                                GameList.i[index].d = "gameextext";
                                            }
                                            GameList.i[index].e = title;
                                            GameList.i[index].p = "-|-Emu-|-";
                                            if (StringCompare.a(EmulatorRegistry.bf[itemValue].cg, "", false) != 0)
                                            {
                                                GameList.i[index].p = "-|-EmuErr-|-";
                                            }
                                            else
                                            {
                                                GameList.i[index].w = 90004;
                                            }
                                            GameList.i[index].u = 1002;
                                            if (!EmulatorRegistry.bf[itemValue].af)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                                GameList.i[index].w = 0;
                                            }
                                            GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + itemValue, "").ToString();
                                            if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                            {
                                                GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                            }
                                            GameList.i[index].z = "ISLIST";
                                        break;
                                    }
                                // Type 40 uses fixed slot 1003 in the same way.
                                case 40:
                                    {
                                            itemValue = 1003;
                                            GameList.i[++index].d = EmulatorRegistry.bf[itemValue].an;
                                            if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                            {
                                                GameList.i[index].d = "gameextext";
                                            }
                                            GameList.i[index].e = title;
                                            GameList.i[index].p = "-|-Emu-|-";
                                            if (StringCompare.a(EmulatorRegistry.bf[itemValue].cg, "", false) != 0)
                                            {
                                                GameList.i[index].p = "-|-EmuErr-|-";
                                            }
                                            else
                                            {
                                                GameList.i[index].w = 90004;
                                            }
                                            GameList.i[index].u = 1003;
                                            if (!EmulatorRegistry.bf[itemValue].af)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                                GameList.i[index].w = 0;
                                            }
                                            GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + itemValue, "").ToString();
                                            if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                            {
                                                GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                            }
                                            GameList.i[index].z = "ISLIST";
                                        break;
                                    }
                                // Type 41 uses fixed slot 1004 in the same way.
                                case 41:
                                    {
                                            itemValue = 1004;
                                            GameList.i[++index].d = EmulatorRegistry.bf[itemValue].an;
                                            if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                            {
                                                GameList.i[index].d = "gameextext";
                                            }
                                            GameList.i[index].e = title;
                                            GameList.i[index].p = "-|-Emu-|-";
                                            if (StringCompare.a(EmulatorRegistry.bf[itemValue].cg, "", false) != 0)
                                            {
                                                GameList.i[index].p = "-|-EmuErr-|-";
                                            }
                                            else
                                            {
                                                GameList.i[index].w = 90004;
                                            }
                                            GameList.i[index].u = 1004;
                                            if (!EmulatorRegistry.bf[itemValue].af)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                                GameList.i[index].w = 0;
                                            }
                                            GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + itemValue, "").ToString();
                                            if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                            {
                                                GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                            }
                                            GameList.i[index].z = "ISLIST";
                                        break;
                                    }
                                // Types 1 and 35 share one block and accept only values from 1 to
                                // 299. A value outside that range adds no entry and leaves index
                                // unchanged.
                                case 1:
                                case 35:
                                    if (itemValue > 0 & itemValue < 300)
                                    {
                                        // Type 35 shifts the value by 499, so value 1 reads
                                        // EmulatorRegistry.bf slot 500 and value 299 reads slot
                                        // 798. itemType is rewritten to 1, and the code after the
                                        // switch only tests for -1 and 10, so this rewrite does
                                        // not change what runs there.
                                        if (itemType == 35)
                                        {
                                            itemType = 1;
                                            itemValue += 499;
                                        }
                                        // From here on the block matches the fixed-slot cases,
                                        // with itemValue as the slot. For fields "1","Arcade","5",
                                        // d comes from EmulatorRegistry.bf[5].an, u becomes 5, and
                                        // the registry name ends in "_E_5".
                                        GameList.i[++index].d = EmulatorRegistry.bf[itemValue].an;
                                        if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                        {
                                            GameList.i[index].d = "gameextext";
                                        }
                                        GameList.i[index].e = title;
                                        GameList.i[index].p = "-|-Emu-|-";
                                        if (StringCompare.a(EmulatorRegistry.bf[itemValue].cg, "", false) != 0)
                                        {
                                            GameList.i[index].p = "-|-EmuErr-|-";
                                        }
                                        else
                                        {
                                            GameList.i[index].w = 90004;
                                        }
                                        GameList.i[index].u = itemValue;
                                        if (!EmulatorRegistry.bf[itemValue].af)
                                        {
                                            GameList.i[index].d = "||TEXT||";
                                            GameList.i[index].w = 0;
                                        }
                                        GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + itemValue, "").ToString();
                                        if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                        {
                                            GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                        }
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                // Type 2 uses ConfigReader.a on the ExternalApplications section,
                                // with keys made of a prefix such as "Enabled_", "Name_" or
                                // "Path_" plus the value passed through ObjectText.dnk and then
                                // StringUtil.@as with " " and "". The entry is always written;
                                // whether it counts as enabled decides only its d.
                                case 2:
                                    {
                                            GameList.i[++index].e = title;
                                            bool appEnabled = false;
                                            // Enabled requires two things. First, BoolParser.dgx
                                            // must return true for the Enabled_ result, or the
                                            // value must be 99 and BoolParser.dgx must return true
                                            // for General EnabledConfigurationApp. Second, the
                                            // Name_, Path_ and CMD_ results must all be non-zero
                                            // by StringCompare.a against "". Because && binds
                                            // tighter than ||, the 99 test pairs only with the
                                            // General key.
                                            if ((BoolParser.dgx(ConfigReader.a("ExternalApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "False")) || itemValue == 99 && BoolParser.dgx(ConfigReader.a("General", "EnabledConfigurationApp", "True"))) && StringCompare.a(ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "CMD_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), ""), "", false) != 0)
                                            {
                                                appEnabled = true;
                                                GameList.i[index].d = ConfigReader.a("ExternalApplications", "Snap_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                                if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                                {
                                                    GameList.i[index].d = "gameextext";
                                                }
                                            }
                                            // i, f, s, g and u are filled even when the
                                            // application is not enabled. i uses the lower-case
                                            // "cmd_" prefix. f takes the Path_ result through
                                            // StringUtil.aj and then StringUtil.@as with
                                            // "[apppath]" and AppState.car. s takes ShowDesktop_
                                            // and g takes MapKeys_.
                                            GameList.i[index].i = ConfigReader.a("ExternalApplications", "cmd_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                            GameList.i[index].f = StringUtil.@as(StringUtil.aj(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "")), "[apppath]", AppState.car);
                                            GameList.i[index].s = ConfigReader.a("ExternalApplications", "ShowDesktop_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                            GameList.i[index].p = "-|-App-|-";
                                            GameList.i[index].g = ConfigReader.a("ExternalApplications", "MapKeys_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                            GameList.i[index].u = itemValue;
                                            // An entry that is not enabled keeps its title but
                                            // gets d "||TEXT||". Type 2 never sets z, so the
                                            // end-of-method "ISLIST" clearing has nothing of its
                                            // own to undo here.
                                            if (!appEnabled)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                            }
                                        break;
                                    }
                                // Type 3 uses ConfigReader.a on the HTMLApplications section with
                                // the same numbered keys. Besides the entry, it writes
                                // AppState.lq[itemValue], using itemValue directly as the index
                                // there, so the value must lie within AppState.lq's bounds.
                                case 3:
                                    {
                                            GameList.i[++index].e = title;
                                            bool htmlEnabled = false;
                                            // Enabled here needs BoolParser.dgx to return true for
                                            // Enabled_ and the Name_ result to be non-zero against
                                            // "". There is no Path_ or CMD_ check. An enabled
                                            // entry takes d from Logo_, with a fixed fallback when
                                            // that result gives 0 against "".
                                            if (BoolParser.dgx(ConfigReader.a("HTMLApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "False")) && StringCompare.a(ConfigReader.a("HTMLApplications", "Name_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), ""), "", false) != 0)
                                            {
                                                htmlEnabled = true;
                                            }
                                            if (htmlEnabled)
                                            {
                                                GameList.i[index].d = ConfigReader.a("HTMLApplications", "Logo_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                                if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                                {
                                                    GameList.i[index].d = "gameextext";
                                                }
                                            }
                                            else
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                            }
                                            // s takes the URL_ result and is later copied into
                                            // AppState.lq[itemValue].a, so it has to be set before
                                            // that copy.
                                            GameList.i[index].s = ConfigReader.a("HTMLApplications", "URL_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "");
                                            // The lq slot's b takes MouseEmu_ and its c takes
                                            // Hide_, both through BoolParser.dgx with "False" as
                                            // the last argument. When InputState2.am is true, c is
                                            // forced to false. The entry's y reads Hide_ again
                                            // below and is not affected by that override.
                                            AppState.lq[itemValue].b = BoolParser.dgx(ConfigReader.a("HTMLApplications", "MouseEmu_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "False"));
                                            AppState.lq[itemValue].c = BoolParser.dgx(ConfigReader.a("HTMLApplications", "Hide_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "False"));
                                            if (InputState2.am)
                                            {
                                                AppState.lq[itemValue].c = false;
                                            }
                                            GameList.i[index].y = BoolParser.dgx(ConfigReader.a("HTMLApplications", "Hide_" + StringUtil.@as(ObjectText.dnk(itemValue), " ", ""), "False"));
                                            AppState.lq[itemValue].a = GameList.i[index].s;
                                            GameList.i[index].p = "-|-HTML-|-";
                                            GameList.i[index].u = itemValue;
                                        break;
                                    }
                                // Type 4 sets AppState.ro to true while parsing, so the flag
                                // becomes true as soon as any type 4 line is read. This method
                                // never sets it back.
                                case 4:
                                    GameList.i[++index].e = title;
                                    AppState.ro = true;
                                    GameList.i[index].d = "themes";
                                    GameList.i[index].p = "-|-THEMEPICKER-|-";
                                    GameList.i[index].z = "ISLIST";
                                    break;
                                // Type 5 always adds its entry and chooses only d by AppState.mm:
                                // a fixed name when it is true, "||TEXT||" otherwise.
                                case 5:
                                    GameList.i[++index].e = title;
                                    if (AppState.mm)
                                    {
                                        GameList.i[index].d = "GameExText";
                                    }
                                    else
                                    {
                                        GameList.i[index].d = "||TEXT||";
                                    }
                                    GameList.i[index].p = "-|-SCREENIE-|-";
                                    break;
                                // Type 6 repeats the type 2 block with the key number fixed at 99
                                // and u fixed to 99, ignoring the value from the line. It has no
                                // General EnabledConfigurationApp alternative, so BoolParser.dgx
                                // must return true for the Enabled_ key of 99 itself.
                                case 6:
                                    {
                                            GameList.i[++index].e = title;
                                            bool configEnabled = false;
                                            if (BoolParser.dgx(ConfigReader.a("ExternalApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "False")) && StringCompare.a(ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "CMD_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), ""), "", false) != 0)
                                            {
                                                configEnabled = true;
                                                GameList.i[index].d = ConfigReader.a("ExternalApplications", "Snap_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "");
                                                if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                                {
                                                    GameList.i[index].d = "gameextext";
                                                }
                                            }
                                            GameList.i[index].i = ConfigReader.a("ExternalApplications", "cmd_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "");
                                            GameList.i[index].f = StringUtil.@as(StringUtil.aj(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "")), "[apppath]", AppState.car);
                                            GameList.i[index].s = ConfigReader.a("ExternalApplications", "ShowDesktop_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "");
                                            GameList.i[index].p = "-|-App-|-";
                                            GameList.i[index].g = ConfigReader.a("ExternalApplications", "MapKeys_" + StringUtil.@as(ObjectText.dnk(99), " ", ""), "");
                                            GameList.i[index].u = 99;
                                            if (!configEnabled)
                                            {
                                                GameList.i[index].d = "||TEXT||";
                                            }
                                        break;
                                    }
                                // Types 7 and 8 add a fixed entry and set a static flag,
                                // AppState.rq or McePlugin.a, as soon as the line is parsed.
                                case 7:
                                    GameList.i[++index].e = title;
                                    AppState.rq = true;
                                    GameList.i[index].d = "GameExText";
                                    GameList.i[index].p = "-|-STATISTICS-|-";
                                    break;
                                case 8:
                                    GameList.i[++index].e = title;
                                    McePlugin.a = true;
                                    GameList.i[index].d = "GameExText";
                                    GameList.i[index].p = "-|-MCEEXPORT-|-";
                                    break;
                                // Types 9, 11 and 12 start with d "||TEXT||" and get their d, p
                                // and list mark only when AppState.jr is false or AppState.hy is
                                // not 0. Otherwise the entry stays text, and this case writes no
                                // p.
                                case 9:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    if ((!AppState.jr || AppState.hy != 0))
                                    {
                                        GameList.i[index].d = "Most";
                                        GameList.i[index].p = "-|-Most-|-";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 10:
                                    {
                                            // Type 10, gated like type 9, sets d "Last" and both p
                                            // and r to "-|-Last-|-". It then lets the first row of
                                            // the DataTable from DatabaseQuery.d() override d and,
                                            // for some rows, p, s, u and ac.
                                            GameList.i[++index].e = title;
                                            GameList.i[index].d = "||TEXT||";
                                            if ((!AppState.jr || AppState.hy != 0))
                                            {
                                                GameList.i[index].d = "Last";
                                                GameList.i[index].p = "-|-Last-|-";
                                                GameList.i[index].r = "-|-Last-|-";
                                                // DatabaseQuery.d() is called only on the gated
                                                // path, once per type 10 line, and only row 0 is
                                                // read from its table.
                                                DataTable lastPlayed = DatabaseQuery.d();
                                                if (lastPlayed.Rows.Count > 0)
                                                {
                                                    // With no rows, the entry keeps d "Last". Column 0
                                                    // of row 0 chooses the branch: "0" searches
                                                    // GameList.k, "1000" reads one named section through
                                                    // ConfigReader.a, and any other value is parsed as a
                                                    // number, with column 1 as the name.
                                                    if (StringCompare.a(lastPlayed.Rows[0][0].ToString(), "0", false) == 0)
                                                    {
                                                        // The search over GameList.k starts at slot 1. It
                                                        // stops at the first slot whose d gives 0 against
                                                        // "", or at the first slot whose d, passed through
                                                        // StringUtil.aj, gives 0 from StringCompare.a
                                                        // against column 1. found tells the two stops apart,
                                                        // and j is left on the matched slot so that its o
                                                        // and l can be copied.
                                                        bool found = false;
                                                        int j;
                                                        int listCount = StringUtil.bl(GameList.k);
                                                        for (j = 1; j <= listCount; j++)
                                                        {
                                                            if (StringCompare.a(GameList.k[j].d, "", false) == 0)
                                                            {
                                                                break;
                                                            }
                                                            if (StringCompare.a(StringUtil.aj(GameList.k[j].d), lastPlayed.Rows[0][1].ToString(), false) == 0)
                                                            {
                                                                found = true;
                                                                break;
                                                            }
                                                        }
                                                        if (found)
                                                        {
                                                            GameList.i[index].d = lastPlayed.Rows[0][1].ToString();
                                                            GameList.i[index].o = GameList.k[j].o;
                                                            GameList.i[index].l = GameList.k[j].l;
                                                        }
                                                    }
                                                    else if (StringCompare.a(lastPlayed.Rows[0][0].ToString(), "1000", false) == 0)
                                                    {
                                                        // The "1000" branch changes the entry only when
                                                        // EmulatorRegistry.ai is true and
                                                        // EmulatorRegistry.am is false. Then s gets a
                                                        // bracketed marker, d and i come from the RomName_
                                                        // and GameOptions_ keys for column 1, p becomes
                                                        // column 1, and u and ac both become 1000.
                                                        if (EmulatorRegistry.ai && !EmulatorRegistry.am)
                                                        {
                                                            GameList.i[index].s = "[DAPHNE]";
                                                            GameList.i[index].d = ConfigReader.a("daphne", "RomName_" + lastPlayed.Rows[0][1].ToString(), "");
                                                            GameList.i[index].i = ConfigReader.a("daphne", "GameOptions_" + lastPlayed.Rows[0][1].ToString(), "");
                                                            GameList.i[index].p = lastPlayed.Rows[0][1].ToString();
                                                            GameList.i[index].u = 1000;
                                                            GameList.i[index].ac = 1000;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // When StringUtil.af gives a position above 0 for
                                                        // ".", d takes the StringUtil.aq slice of column 1
                                                        // ending one before the position StringUtil.ac gives
                                                        // for "."; otherwise d takes column 1 unchanged.
                                                        if (StringUtil.af(lastPlayed.Rows[0][1].ToString(), ".") > 0)
                                                        {
                                                            GameList.i[index].d = StringUtil.aq(lastPlayed.Rows[0][1].ToString(), 1, StringUtil.ac(lastPlayed.Rows[0][1].ToString(), ".") - 1);
                                                        }
                                                        else
                                                        {
                                                            GameList.i[index].d = lastPlayed.Rows[0][1].ToString();
                                                        }
                                                        GameList.i[index].s = "[EMU]";
                                                        // This int.Parse of column 0 is outside any try
                                                        // block. A non-numeric value in that column throws
                                                        // out of ParseMenuEntry after index has already been
                                                        // advanced through the ref. u and ac both get the
                                                        // same parsed number.
                                                        GameList.i[index].u = int.Parse(lastPlayed.Rows[0][0].ToString());
                                                        GameList.i[index].ac = int.Parse(lastPlayed.Rows[0][0].ToString());
                                                        GameList.i[index].p = lastPlayed.Rows[0][1].ToString();
                                                    }
                                                }
                                                // z is set on the gated path even when the table is
                                                // empty. Type 10 is excluded from the custom-logo
                                                // step, so a d taken from the table is not replaced.
                                                GameList.i[index].z = "ISLIST";
                                            }
                                        break;
                                    }
                                case 11:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    if ((!AppState.jr || AppState.hy != 0))
                                    {
                                        GameList.i[index].d = "Random";
                                        GameList.i[index].p = "-|-Random-|-";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 12:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    if ((!AppState.jr || AppState.hy != 0))
                                    {
                                        // AppState.le is set only on the gated path. This differs
                                        // from the flags of types 4, 7, 8 and 15, which are set
                                        // whenever their case runs.
                                        AppState.le = true;
                                        GameList.i[index].d = "MameFavor";
                                        GameList.i[index].p = "-|-MAMEF-|-";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 13:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // Because & binds tighter than ||, the gate means AppState.hy
                                    // above 1, or hy equal to 1 with AppState.jr false; hy of 0
                                    // never passes. Types 44, 45 and 46 use the same gate.
                                    if ((AppState.hy > 1 || AppState.hy == 1 & !AppState.jr))
                                    {
                                        // bdn is a MainForm field that is set to true here and
                                        // never set back by this method. i is first cleared, then
                                        // replaced by the RegistryReader.a result for the name
                                        // ending in "_G_ALL", which gets the same
                                        // DefaultStrings.cg suffix as the "_E_" names.
                                        bdn = true;
                                        GameList.i[index].i = "";
                                        GameList.i[index].u = 0;
                                        GameList.i[index].d = "ALLEMU";
                                        GameList.i[index].p = "-|-AllEmu-|-";
                                        GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_G_ALL", "").ToString();
                                        if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                        {
                                            GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                        }
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                // Types 14 to 21 add fixed entries. Type 15 sets AppState.kg to
                                // true, and types 16 to 21 each set one AppState flag to false
                                // (ll, jv, lf, pq, pp and lg) at the moment their line is parsed.
                                case 14:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "NEWS";
                                    GameList.i[index].p = "-|-NEWS-|-";
                                    break;
                                case 15:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "Search";
                                    GameList.i[index].p = "-|-STARTSEARCH-|-";
                                    AppState.kg = true;
                                    break;
                                case 16:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "Exit";
                                    GameList.i[index].p = "-|-Exit-|-";
                                    AppState.ll = false;
                                    break;
                                case 17:
                                    GameList.i[++index].e = title;
                                    // Type 17 uses p "-|-LogOffUser-|-" when AppState.jt gives a
                                    // non-zero StringCompare.a result against "", and
                                    // "-|-LogOff-|-" otherwise. d is "LogOff" either way.
                                    if (StringCompare.a(AppState.jt, "", false) != 0)
                                    {
                                        GameList.i[index].d = "LogOff";
                                        GameList.i[index].p = "-|-LogOffUser-|-";
                                    }
                                    else
                                    {
                                        GameList.i[index].d = "LogOff";
                                        GameList.i[index].p = "-|-LogOff-|-";
                                    }
                                    AppState.jv = false;
                                    break;
                                case 18:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "ShutDown";
                                    GameList.i[index].p = "-|-Shutdown-|-";
                                    AppState.lf = false;
                                    break;
                                case 19:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "Suspend";
                                    GameList.i[index].p = "-|-Hibernate-|-";
                                    AppState.pq = false;
                                    break;
                                case 20:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "Suspend";
                                    GameList.i[index].p = "-|-Suspend-|-";
                                    AppState.pp = false;
                                    break;
                                case 21:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "ShutDown";
                                    GameList.i[index].p = "-|-Restart-|-";
                                    AppState.lg = false;
                                    break;
                                case 22:
                                    // Types 22, 23, 25, 27, 29, 34, 39 and 42 are skipped entirely
                                    // when AppState.fv or AppState.fw is true: no slot is taken
                                    // and index is unchanged.
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "||TEXT||";
                                        GameList.i[index].p = "-|-VIDEO-|-";
                                        // The later write, "Video", is the value d keeps, so the
                                        // final step does not remove this entry's "ISLIST" mark.
                                        GameList.i[index].d = "Video";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 42:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "||TEXT||";
                                        GameList.i[index].p = "-|-MOVIES-|-";
                                        GameList.i[index].d = "Video";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 43:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // Type 43 gets p and d only when BoolParser.dgx returns true
                                    // for AppState.be.a("weather", "EnablePage", "True").
                                    // Otherwise it stays a text entry, with no p written by this
                                    // case.
                                    if (BoolParser.dgx(AppState.be.a("weather", "EnablePage", "True")))
                                    {
                                        GameList.i[index].p = "-|-WEATHER-|-";
                                        GameList.i[index].d = "weather";
                                    }
                                    break;
                                case 44:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    if ((AppState.hy > 1 || AppState.hy == 1 & !AppState.jr))
                                    {
                                        // Past the hy gate, types 44 and 45 also need
                                        // LaunchFlags.d and LaunchFlags.e both false, their data
                                        // file under AppState.car + "\\DATA\\" to pass
                                        // FileHelper.dhm, and EmulatorRegistry.u to equal 3. If
                                        // any of these fails, the entry stays text.
                                        if (!LaunchFlags.d && !LaunchFlags.e)
                                        {
                                            if (FileHelper.dhm(AppState.car + "\\DATA\\GameEx_Online_MostPlayed.data") && (EmulatorRegistry.u == 3))
                                            {
                                                // The ids 1201 here and 1202 in type 45 go into u
                                                // and into the "_E_" registry name, the same way the
                                                // emulator cases use their slot numbers; w is set to
                                                // 91001 or 91002.
                                                int emulatorId = 1201;
                                                GameList.i[index].d = "Most";
                                                GameList.i[index].p = "-|-Emu-|-";
                                                GameList.i[index].w = 91001;
                                                GameList.i[index].u = emulatorId;
                                                GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + emulatorId, "").ToString();
                                                if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                                {
                                                    GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                                }
                                                GameList.i[index].z = "ISLIST";
                                            }
                                        }
                                    }
                                    break;
                                case 45:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    if ((AppState.hy > 1 || AppState.hy == 1 & !AppState.jr))
                                    {
                                        if (!LaunchFlags.d && !LaunchFlags.e)
                                        {
                                            if (FileHelper.dhm(AppState.car + "\\DATA\\GameEx_Online_Favorites.data") && (EmulatorRegistry.u == 3))
                                            {
                                                int favoritesId = 1202;
                                                GameList.i[index].d = "MameFavor";
                                                GameList.i[index].p = "-|-Emu-|-";
                                                GameList.i[index].w = 91002;
                                                GameList.i[index].u = favoritesId;
                                                GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + favoritesId, "").ToString();
                                                if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                                {
                                                    GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                                }
                                                GameList.i[index].z = "ISLIST";
                                            }
                                        }
                                    }
                                    break;
                                case 47:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // If AddinRegistry.ago is null, or no slot matches, the entry
                                    // stays "||TEXT||" with no p. Type 47 never sets z.
                                    if (AddinRegistry.ago != null)
                                    {
                                        int addinCount = StringUtil.bl(AddinRegistry.ags);
                                        // The loop runs addinIndex from 0 to
                                        // StringUtil.bl(AddinRegistry.ags) inclusive and stops at
                                        // the first match. The value is one-based: itemValue 3
                                        // matches addinIndex 2 when AddinRegistry.ago[2] is not
                                        // null, takes d from AddinRegistry.agr[2], and stores "2"
                                        // in t.
                                        for (int addinIndex = 0; addinIndex <= addinCount; addinIndex++)
                                        {
                                            if ((AddinRegistry.ago[addinIndex] != null & itemValue == addinIndex + 1))
                                            {
                                                GameList.i[index].p = "-|-Addin-|-";
                                                GameList.i[index].d = AddinRegistry.agr[addinIndex];
                                                GameList.i[index].t = addinIndex.ToString();
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case 46:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // Type 46 uses the same hy and LaunchFlags gates as types 44
                                    // and 45, but has no data-file or EmulatorRegistry.u check. It
                                    // uses id 1203 and w 91002.
                                    if ((AppState.hy > 1 || AppState.hy == 1 & !AppState.jr))
                                    {
                                        if (!LaunchFlags.d && !LaunchFlags.e)
                                        {
                                            int ratedId = 1203;
                                            GameList.i[index].d = "HighestRated";
                                            GameList.i[index].p = "-|-Emu-|-";
                                            GameList.i[index].w = 91002;
                                            GameList.i[index].u = ratedId;
                                            GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + ratedId, "").ToString();
                                            if (StringCompare.a(GameList.i[index].i, "", false) != 0)
                                            {
                                                GameList.i[index].i += " " + Resources.DefaultStrings.cg;
                                            }
                                            GameList.i[index].z = "ISLIST";
                                        }
                                    }
                                    break;
                                case 23:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "||TEXT||";
                                        GameList.i[index].p = "-|-DVD-|-";
                                        GameList.i[index].d = "DVD";
                                    }
                                    break;
                                case 24:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // Type 24 compares ConfigReader.a("JukeBoxMode", "2") with
                                    // "1", "3" and "0", calling it up to three times. On a match
                                    // the entry gets d and p; otherwise it stays "||TEXT||".
                                    if (StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "1", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "3", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "0", false) == 0)
                                    {
                                        GameList.i[index].d = "Jukebox";
                                        GameList.i[index].p = "-|-Jukebox-|-";
                                    }
                                    break;
                                case 25:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "||TEXT||";
                                        GameList.i[index].p = "-|-DVDDISK-|-";
                                        GameList.i[index].d = "DVDDISK";
                                    }
                                    break;
                                case 26:
                                    // Types 26, 28 and 30 add their entries with no condition,
                                    // each marked "ISLIST" with a fixed d. Type 30 also sets
                                    // PictureFlags.a to true.
                                    GameList.i[++index].p = "-|-Radio-|-";
                                    GameList.i[index].d = "Radio";
                                    GameList.i[index].e = title;
                                    GameList.i[index].z = "ISLIST";
                                    break;
                                case 27:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].p = "-|-Mediaplayer-|-";
                                        GameList.i[index].d = "MEDIA";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 28:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].p = "-|-EBOOK-|-";
                                    GameList.i[index].d = "EBOOK";
                                    GameList.i[index].z = "ISLIST";
                                    break;
                                case 29:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "Karaoke";
                                        GameList.i[index].p = "-|-Karaoke-|-";
                                        AppState.tz = true;
                                    }
                                    break;
                                case 30:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].p = "-|-Pictures-|-";
                                    GameList.i[index].d = "Pictures";
                                    GameList.i[index].z = "ISLIST";
                                    PictureFlags.a = true;
                                    break;
                                case 31:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // Type 31 becomes a "-|-Daphne-|-" list entry only when
                                    // EmulatorRegistry.ai is true and both EmulatorRegistry.al and
                                    // EmulatorRegistry.ak give non-zero StringCompare.a results
                                    // against "".
                                    if (EmulatorRegistry.ai && StringCompare.a(EmulatorRegistry.al, "", false) != 0 && StringCompare.a(EmulatorRegistry.ak, "", false) != 0)
                                    {
                                        GameList.i[index].d = "Daphne";
                                        GameList.i[index].p = "-|-Daphne-|-";
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 32:
                                    GameList.i[++index].e = title;
                                    GameList.i[index].d = "||TEXT||";
                                    // The value must be from 1 to 30. & binds tighter than &&, so
                                    // the range test is evaluated first, and && skips indexing
                                    // EmulatorRegistry.bg when the value is out of range. u then
                                    // takes element 0 of that slot's i.
                                    if (itemValue > 0 & itemValue <= 30 && EmulatorRegistry.bg[itemValue].a)
                                    {
                                        GameList.i[index].d = EmulatorRegistry.bg[itemValue].g;
                                        if (StringCompare.a(GameList.i[index].d, "", false) == 0)
                                        {
                                            GameList.i[index].d = "gameextext";
                                        }
                                        GameList.i[index].p = "-|-Emu-|-";
                                        GameList.i[index].u = EmulatorRegistry.bg[itemValue].i[0];
                                        // This registry name ends in "_G_" plus the value and,
                                        // unlike the "_E_" names, gets no DefaultStrings.cg
                                        // suffix.
                                        GameList.i[index].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_G_" + itemValue, "").ToString();
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 34:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "YouTube";
                                        GameList.i[index].p = "-|-YOUTUBE-|-";
                                        MediaFlags.a = true;
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 39:
                                    if (!(AppState.fv | AppState.fw))
                                    {
                                        GameList.i[++index].e = title;
                                        GameList.i[index].d = "TV";
                                        GameList.i[index].p = "-|-TV-|-";
                                        bool hasChannels = false;
                                        // hasChannels becomes true only when TVChannels.xml under
                                        // DATA\TV passes FileHelper.dhm and the a() result of an
                                        // EmulatorDatabase built on that path is above 20. &&
                                        // means the EmulatorDatabase is not created when the file
                                        // check fails.
                                        if (FileHelper.dhm(AppState.car + "\\DATA\\TV\\TVChannels.xml") && new EmulatorDatabase(AppState.car + "\\DATA\\TV\\TVChannels.xml").a() > 20L)
                                        {
                                            hasChannels = true;
                                        }
                                        // The entry turns into text only when DeviceInfo.caa is
                                        // false and hasChannels is also false; either one being
                                        // true keeps d "TV".
                                        if (!DeviceInfo.caa & !hasChannels)
                                        {
                                            GameList.i[index].d = "||TEXT||";
                                        }
                                        GameList.i[index].z = "ISLIST";
                                    }
                                    break;
                                case 33:
                                    // Type 33 adds a blank entry whose e is a single space and
                                    // whose d is "||TEXT||", with no p or z written.
                                    GameList.i[++index].e = " ";
                                    GameList.i[index].d = "||TEXT||";
                                    break;
                            }
                            // The custom-logo step runs only when the slot at index is not
                            // "||TEXT||", the type is neither -1 nor 10, logoName is non-zero
                            // against "", and startIndex differs from index. The last test ties
                            // the step to this call: when a case wrote nothing, index still names
                            // an earlier slot, and this condition leaves that slot alone.
                            if (StringCompare.a(GameList.i[index].d, "||TEXT||", false) != 0 & !((itemType == -1) | (itemType == 10)) && StringCompare.a(logoName, "", false) != 0 && startIndex != index)
                            {
                                string customLogo = "";
                                // This search is narrower than the type -1 search: the bare name,
                                // then .png, .jpg and .jpeg under the same LOGOS folder, with the
                                // first hit winning. A hit on the bare name again takes the
                                // StringUtil.aq slice ending before the "." position.
                                string path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName;
                                if (FileUtil.bc(ref path))
                                {
                                    customLogo = StringUtil.aq(logoName, 1, StringUtil.ac(logoName, ".") - 1);
                                }
                                else
                                {
                                    path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".png";
                                    if (FileUtil.bc(ref path))
                                    {
                                        customLogo = logoName;
                                    }
                                    else
                                    {
                                        path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".jpg";
                                        if (FileUtil.bc(ref path))
                                        {
                                            customLogo = logoName;
                                        }
                                        else
                                        {
                                            path = AppState.car + "\\" + PathConstants.c + "LOGOS\\" + logoName + ".jpeg";
                                            if (FileUtil.bc(ref path))
                                            {
                                                customLogo = logoName;
                                            }
                                        }
                                    }
                                }
                                // When no probe hits, customLogo stays "" and d keeps the value
                                // the case set, so a missing logo file leaves the entry as it was.
                                if (StringCompare.a(customLogo, "", false) != 0)
                                {
                                    GameList.i[index].d = customLogo;
                                }
                            }
                            // This step runs for every in-range type on the slot at index. An
                            // entry marked "ISLIST" whose d is "||TEXT||" has z cleared to "", so
                            // the text entries written here end without the list mark. For
                            // example, type 0 with AppState.jr true goes from "ISLIST" back to "".
                            if ((StringCompare.a(GameList.i[index].z, "ISLIST", false) == 0) & (StringCompare.a(GameList.i[index].d, "||TEXT||", false) == 0))
                            {
                                GameList.i[index].z = "";
                            }
                        }
                    }
                }
            }
        }
    }
}

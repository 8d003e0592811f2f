/*
 * Builds a menu list by writing entries into the shared GameList.i array from slot 1 upward and
 * storing the final count in AppState.oo. The page argument (0 through 5) picks which section is
 * built, while AppState.ia makes the page 1 to 5 sections run together into one combined list.
 * Which entries appear depends on flags in AppState, LaunchFlags, CoreInfo, EmulatorRegistry and
 * AddinRegistry, and on config and registry values read during the build. Two paths end early: one
 * passes AppState.te to qn when qm() is true, and one runs when LaunchFlags.j is set without
 * LaunchFlags.e, builds a short list and returns.
 */
using System;
using System.Data;
using System.Windows.Forms;

public partial class MainForm : Form
{
	/// <summary>
	/// Every entry is added by incrementing count first and then writing GameList.i[count], so slot
	/// 0 is never written and count always equals the last filled slot. Every return path except
	/// the qn hand-off stores count in AppState.oo. GameList.i needs one spare slot past the last
	/// entry whenever a front insertion runs in the page 2 section, because the shift copies into
	/// i[count + 1].
	/// </summary>
	private void BuildMenu(int page = 0)
	{
		// AppState.jr is read once into limitedMode, and the tests below use this snapshot rather
		// than the field.
		bool limitedMode = AppState.jr;
		// These four assignments come before every early return, so even the qn path leaves
		// AppState.hx set to the requested page and re, rc and rd emptied.
		AppState.hx = page;
		AppState.re = "";
		AppState.rc = "";
		AppState.rd = "";
		// When qm() is true and AppState.te is neither 85 nor 81, no list is built. qn receives
		// te, AppState.py becomes 2 unless AppState.dz is set, and AppState.oo keeps whatever
		// value it already held.
		if (qm() && AppState.te != 85 && AppState.te != 81)
		{
			qn(AppState.te);
			if (!AppState.dz)
			{
				AppState.py = 2;
			}
			return;
		}
		// GameList.a() runs before the first entry is written; from here on GameList.i is indexed
		// only through count.
		GameList.a();
		int count = 0;
		int lastAddin;
		int index;
		// Add-ins whose agq is 0 go on page 0; agq values 1, 2 and 3 are listed by the page 2, 3
		// and 4 sections further down. Null slots in AddinRegistry.ago are skipped, and t holds
		// the slot number as text.
		if (!AppState.ia & page == 0 & !LaunchFlags.j)
		{
			lastAddin = StringUtil.bl(AddinRegistry.ago);
			for (int addin = 0; addin <= lastAddin; addin++)
			{
				if (AddinRegistry.ago[addin] != null && AddinRegistry.agq[addin] == 0)
				{
					count++;
					GameList.i[count].e = AddinRegistry.a(addin);
					GameList.i[count].p = "-|-Addin-|-";
					GameList.i[count].d = AddinRegistry.agr[addin];
					GameList.i[count].t = addin.ToString();
				}
			}
		}
		// With AppState.ia set, every non-null add-in slot is listed here whatever its agq value.
		// The per-page add-in loops later all require !AppState.ia, so no add-in is listed twice.
		// Both loops here are skipped when LaunchFlags.j is set.
		if (AppState.ia & !LaunchFlags.j)
		{
			lastAddin = StringUtil.bl(AddinRegistry.ago);
			for (int addin = 0; addin <= lastAddin; addin++)
			{
				if (AddinRegistry.ago[addin] != null)
				{
					count++;
					GameList.i[count].e = AddinRegistry.a(addin);
					GameList.i[count].p = "-|-Addin-|-";
					GameList.i[count].d = AddinRegistry.agr[addin];
					GameList.i[count].t = addin.ToString();
				}
			}
		}
		// This start entry sits on page 0 only while AppState.ga is false. When ga is true, the
		// same entry is added on page 2 instead, and the same !limitedMode && ga test turns
		// showEmulators on so page 0 still gets its emulator entry.
		if (!AppState.ia && page == 0 && !limitedMode && !AppState.ga)
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.iw;
			GameList.i[count].d = "MAME";
			GameList.i[count].p = "-|-STARTMAME-|-";
			GameList.i[count].s = "90345";
			GameList.i[count].z = "ISLIST";
		}
		int depth = 0;
		// The page 1 section runs for page 1 or whenever AppState.ia is set.
		if (AppState.ia || page == 1)
		{
			// On page 1, with LaunchFlags.c and either LaunchFlags.d or LaunchFlags.e set, hk() is
			// called in place of the page 1 list; the update check after this if/else still runs.
			// Under AppState.ia with any page other than 1, the else branch always runs.
			if (page == 1 & LaunchFlags.c & (LaunchFlags.d | LaunchFlags.e))
			{
				hk();
			}
			else
			{
				// This search entry is added only when LaunchFlags.j is set, and it uses label cs.
				// Without j, the page 0 section further down adds its own search entry with label
				// bu.
				if (AppState.kg & LaunchFlags.j)
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.cs;
					GameList.i[count].d = "Search";
					GameList.i[count].p = "-|-STARTSEARCH-|-";
				}
				// All entries in this block are skipped in limitedMode, and many of the tests also
				// require InputState2.ar to be false.
				if (!limitedMode)
				{
					// ConfigReader.a gets "True" as the fallback for ShowAllMAME. ShowMostPlayed
					// and ShowRandomGame further down fall back to "False".
					if (BoolParser.dgx(ConfigReader.a("ShowAllMAME", "True")))
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ds;
						GameList.i[count].d = "MAMEAll";
						GameList.i[count].p = "-|-MAMEALL-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (CoreInfo.f)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ir;
						GameList.i[count].d = "Original";
						GameList.i[count].p = "-|-ORIGINAL-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (CoreInfo.g && !CoreInfo.v)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.it;
						GameList.i[count].d = "Adult";
						GameList.i[count].p = "-|-ADULT-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					// The multi-player list requires GameList.k to reach index 15 and at least one
					// non-empty t among k[1] to k[15]. With | (not ||) every comparison is
					// evaluated, so the length is checked first. The same rule applies to the 2-
					// and 4-player test that follows.
					if (BoolParser.dgx(ConfigReader.a("ShowMulti", "True")) && !InputState2.ar && StringUtil.bl(GameList.k) >= 15 && (StringCompare.a(GameList.k[1].t, "", false) != 0 | (StringCompare.a(GameList.k[2].t, "", false) != 0) | (StringCompare.a(GameList.k[3].t, "", false) != 0) | (StringCompare.a(GameList.k[4].t, "", false) != 0) | (StringCompare.a(GameList.k[5].t, "", false) != 0) | (StringCompare.a(GameList.k[6].t, "", false) != 0) | (StringCompare.a(GameList.k[7].t, "", false) != 0) | (StringCompare.a(GameList.k[8].t, "", false) != 0) | (StringCompare.a(GameList.k[9].t, "", false) != 0) | (StringCompare.a(GameList.k[10].t, "", false) != 0) | (StringCompare.a(GameList.k[11].t, "", false) != 0) | (StringCompare.a(GameList.k[12].t, "", false) != 0) | (StringCompare.a(GameList.k[13].t, "", false) != 0) | (StringCompare.a(GameList.k[14].t, "", false) != 0) | (StringCompare.a(GameList.k[15].t, "", false) != 0)))
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ev;
						GameList.i[count].d = "MameMulti";
						GameList.i[count].p = "-|-MAMEMulti-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					// The 2-player and 4-player entries reuse the GameList.k test of the
					// multi-player entry but not its ShowMulti setting. Only the 4-player entry
					// also needs InputState2.ar to be false.
					if (StringUtil.bl(GameList.k) >= 15 && (StringCompare.a(GameList.k[1].t, "", false) != 0 | (StringCompare.a(GameList.k[2].t, "", false) != 0) | (StringCompare.a(GameList.k[3].t, "", false) != 0) | (StringCompare.a(GameList.k[4].t, "", false) != 0) | (StringCompare.a(GameList.k[5].t, "", false) != 0) | (StringCompare.a(GameList.k[6].t, "", false) != 0) | (StringCompare.a(GameList.k[7].t, "", false) != 0) | (StringCompare.a(GameList.k[8].t, "", false) != 0) | (StringCompare.a(GameList.k[9].t, "", false) != 0) | (StringCompare.a(GameList.k[10].t, "", false) != 0) | (StringCompare.a(GameList.k[11].t, "", false) != 0) | (StringCompare.a(GameList.k[12].t, "", false) != 0) | (StringCompare.a(GameList.k[13].t, "", false) != 0) | (StringCompare.a(GameList.k[14].t, "", false) != 0) | (StringCompare.a(GameList.k[15].t, "", false) != 0)))
					{
						if (AppState.pi)
						{
							count++;
							GameList.i[count].e = Resources.DefaultStrings.ec;
							GameList.i[count].d = "2player";
							GameList.i[count].p = "-|-2player-|-";
							GameList.i[count].s = "90345";
							GameList.i[count].z = "ISLIST";
						}
						if (AppState.pj && !InputState2.ar)
						{
							count++;
							GameList.i[count].e = Resources.DefaultStrings.ee;
							GameList.i[count].d = "MameMulti";
							GameList.i[count].p = "-|-4player-|-";
							GameList.i[count].s = "90345";
							GameList.i[count].z = "ISLIST";
						}
					}
					// The last-game entry needs AppState.@in, a non-empty AppState.io, and either
					// the bdl field or AppState.hu. GameList.k is scanned from slot 1, and the
					// scan stops at the first entry whose d is empty, so only the leading run of
					// filled slots is searched. A match compares StringUtil.aj of k[entry].d with
					// io.
					if (AppState.@in && StringCompare.a(AppState.io, "", false) != 0 && (bdl || AppState.hu))
					{
						bool found = false;
						int lastEntry = StringUtil.bl(GameList.k);
						int entry;
						for (entry = 1; entry <= lastEntry; entry++)
						{
							if (StringCompare.a(GameList.k[entry].d, "", false) == 0)
							{
								break;
							}
							if (StringCompare.a(StringUtil.aj(GameList.k[entry].d), AppState.io, false) == 0)
							{
								found = true;
								break;
							}
						}
						// entry is declared outside the loop so the matching slot is still known
						// here. If the loop ran to its end without a match, found stays false and
						// the past-the-end entry value is never read.
						if (found)
						{
							count++;
							GameList.i[count].e = Resources.DefaultStrings.io;
							GameList.i[count].d = AppState.io;
							GameList.i[count].o = GameList.k[entry].o;
							GameList.i[count].l = GameList.k[entry].l;
							GameList.i[count].p = "-|-LASTGAME-|-";
						}
					}
					if (AppState.qk && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.dx;
						GameList.i[count].d = "Vector";
						GameList.i[count].p = "-|-Vector-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.cx)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ff;
						GameList.i[count].d = "NOTPLAYED";
						GameList.i[count].p = "-|-NOTPLAYED-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (BoolParser.dgx(ConfigReader.a("ShowCHD", "True")) && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.fd;
						GameList.i[count].d = "CHD";
						GameList.i[count].p = "-|-CHD-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.nl && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.fb;
						GameList.i[count].d = "HORIZONTAL";
						GameList.i[count].p = "-|-HORIZONTAL-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.nm && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.fh;
						GameList.i[count].d = "VERTICAL";
						GameList.i[count].p = "-|-VERTICAL-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.dh && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ex;
						GameList.i[count].d = "LIVE";
						GameList.i[count].p = "-|-MAWS-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.cy && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ez;
						GameList.i[count].d = "Live";
						GameList.i[count].p = "-|-GAMEEXPLAYED-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.ql && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.et;
						GameList.i[count].d = "NeoGeo";
						GameList.i[count].p = "-|-NeoGeo-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.pe && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.dz;
						GameList.i[count].d = "CPS";
						GameList.i[count].p = "-|-CPS-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.pf && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ef;
						GameList.i[count].d = "ATARI";
						GameList.i[count].p = "-|-ATARI-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.pg && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.eh;
						GameList.i[count].d = "LIGHTGUN";
						GameList.i[count].p = "-|-GUN-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.ph && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ej;
						GameList.i[count].d = "TRACKBALL";
						GameList.i[count].p = "-|-TRACKBALL-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.pk && !InputState2.ar)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.el;
						GameList.i[count].d = "SPINNER";
						GameList.i[count].p = "-|-SPINNER-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
				}
				if ((depth <= 2 | (page == 1)) && !limitedMode)
				{
					if (AppState.pl)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.er;
						GameList.i[count].d = "GOLDEN";
						GameList.i[count].p = "-|-GOLDEN-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					// CoreInfo.bzk is tested for null before StringUtil.bl is applied to it. An
					// element is listed only when its a and bzm fields are both non-empty after
					// StringUtil.@as with " " and "". d joins the raw values as bzm + "=" + a, so
					// bzm "[X]" with a "y" gives d "[X]=y".
					if (CoreInfo.bzk != null && StringUtil.bl(CoreInfo.bzk) > -1)
					{
						int lastList = StringUtil.bl(CoreInfo.bzk);
						for (int list = 0; list <= lastList; list++)
						{
							if (StringCompare.a(StringUtil.@as(CoreInfo.bzk[list].a, " ", ""), "", false) != 0 && StringCompare.a(StringUtil.@as(CoreInfo.bzk[list].bzm, " ", ""), "", false) != 0)
							{
								count++;
								GameList.i[count].e = StringUtil.@as(StringUtil.@as(CoreInfo.bzk[list].bzm, "[", ""), "]", "");
								GameList.i[count].d = CoreInfo.bzk[list].bzm + "=" + CoreInfo.bzk[list].a;
								GameList.i[count].p = "-|-CUSTOMMAMELIST-|-";
								GameList.i[count].s = "90345";
								GameList.i[count].z = "ISLIST";
							}
						}
					}
				}
				if (!limitedMode && depth <= 2 | (page == 1))
				{
					// Each of these three entries needs InputState2.ar false, neither AppState.fv
					// nor AppState.fw set, and non-empty EmulatorRegistry strings (ap and ao here,
					// av and az below). The first also needs !EmulatorRegistry.an. The other two
					// need their own pair of EmulatorRegistry flags and exclude AppState.nn values
					// 2 and 3.
					if (EmulatorRegistry.ar && !InputState2.ar && !(AppState.fv | AppState.fw) && StringCompare.a(EmulatorRegistry.ap, "", false) != 0 && StringCompare.a(EmulatorRegistry.ao, "", false) != 0 && !EmulatorRegistry.an)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.fk;
						GameList.i[count].d = "Zinc";
						GameList.i[count].p = "-|-Zinc-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.nn != 2 && !InputState2.ar && AppState.nn != 3 && EmulatorRegistry.au && EmulatorRegistry.at && !(AppState.fv | AppState.fw) && StringCompare.a(EmulatorRegistry.av, "", false) != 0)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.en;
						GameList.i[count].d = "SEGAMODEL2";
						GameList.i[count].p = "-|-MODEL2-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
					if (AppState.nn != 2 && !InputState2.ar && AppState.nn != 3 && EmulatorRegistry.ay && EmulatorRegistry.ax && !(AppState.fv | AppState.fw) && StringCompare.a(EmulatorRegistry.az, "", false) != 0)
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.ep;
						GameList.i[count].d = "SEGAMODEL3";
						GameList.i[count].p = "-|-MODEL3-|-";
						GameList.i[count].s = "90345";
						GameList.i[count].z = "ISLIST";
					}
				}
			}
			// The page 1 update entry needs AppState.ld or AppState.hu, and FileUtil.bc must
			// return true for CoreInfo.o joined to CoreInfo.p with a backslash. updatePath is
			// passed by ref and is not read again. The page 5 section has its own update check.
			if ((depth <= 2 | (page == 1)) && (AppState.ld || AppState.hu) && !limitedMode)
			{
				string updatePath = CoreInfo.o + "\\" + CoreInfo.p;
				if (FileUtil.bc(ref updatePath))
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.fv;
					GameList.i[count].d = "Update";
					GameList.i[count].p = "-|-Update-|-";
				}
			}
		}
		// With LaunchFlags.j set and LaunchFlags.e clear, this block adds the entries with d
		// "MameFavor", "Most", "Last" and "Random", then exit and shutdown, and returns. None of
		// the page 0 to page 5 sections below run in that case. Entries already added above, such
		// as the search entry or the page 1 items, stay in front of these.
		if (LaunchFlags.j & !LaunchFlags.e && !(page == 1 & (depth > 2)))
		{
			if (AppState.le && !limitedMode)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.dv;
				GameList.i[count].d = "MameFavor";
				GameList.i[count].p = "-|-MAMEF-|-";
				GameList.i[count].s = "90345";
				GameList.i[count].z = "ISLIST";
			}
			// In limitedMode this entry still appears when AppState.hy is non-zero; the same
			// (!limitedMode || hy != 0) gate guards the last-played and random entries.
			if (BoolParser.dgx(ConfigReader.a("ShowMostPlayed", "False")) && (!limitedMode || AppState.hy != 0))
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.kw;
				GameList.i[count].d = "Most";
				GameList.i[count].p = "-|-Most-|-";
				GameList.i[count].s = "90345";
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("ShowLastPlayed", "True")) && (!limitedMode || AppState.hy != 0))
			{
				// DatabaseQuery.d() supplies the last-played data, and only row 0 is read; an
				// empty table adds nothing. Column 0 selects how the entry is filled: "0" looks
				// the game up in GameList.k, "1000" reads config keys built from column 1, and any
				// other value is parsed as an integer and stored in u and ac.
				DataTable dataTable = DatabaseQuery.d();
				if (dataTable.Rows.Count > 0)
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.ky;
					GameList.i[count].d = "Last";
					GameList.i[count].p = "-|-Last-|-";
					// r keeps the "-|-Last-|-" tag even when the branches below overwrite p with
					// column 1.
					GameList.i[count].r = "-|-Last-|-";
					GameList.i[count].z = "ISLIST";
					if (StringCompare.a(dataTable.Rows[0][0].ToString(), "0", false) == 0)
					{
						bool found = false;
						int lastEntry = StringUtil.bl(GameList.k);
						int entry;
						// This is the same leading-run scan as the last-game lookup, but it
						// matches against column 1. With no match, d stays "Last" and o and l are
						// left untouched.
						for (entry = 1; entry <= lastEntry; entry++)
						{
							if (StringCompare.a(GameList.k[entry].d, "", false) == 0)
							{
								break;
							}
							if (StringCompare.a(StringUtil.aj(GameList.k[entry].d), dataTable.Rows[0][1].ToString(), false) == 0)
							{
								found = true;
								break;
							}
						}
						if (found)
						{
							GameList.i[count].d = dataTable.Rows[0][1].ToString();
							GameList.i[count].o = GameList.k[entry].o;
							GameList.i[count].l = GameList.k[entry].l;
						}
					}
					else if (StringCompare.a(dataTable.Rows[0][0].ToString(), "1000", false) == 0)
					{
						// This branch fills the entry only when EmulatorRegistry.ai is true and am
						// is false; otherwise the entry keeps d = "Last" and p = "-|-Last-|-". The
						// key names append column 1 to their prefix, so a column 1 value of "abc"
						// reads RomName_abc and GameOptions_abc.
						if (EmulatorRegistry.ai && !EmulatorRegistry.am)
						{
							GameList.i[count].s = "[DAPHNE]";
							GameList.i[count].d = ConfigReader.a("daphne", "RomName_" + dataTable.Rows[0][1].ToString(), "");
							GameList.i[count].i = ConfigReader.a("daphne", "GameOptions_" + dataTable.Rows[0][1].ToString(), "");
							GameList.i[count].p = dataTable.Rows[0][1].ToString();
							GameList.i[count].u = 1000;
							GameList.i[count].ac = 1000;
						}
					}
					else
					{
						// When StringUtil.af returns more than 0 for column 1 and ".", d becomes
						// StringUtil.aq of column 1 from 1 to StringUtil.ac minus one. Otherwise d
						// is the whole column. In both cases p keeps the full column 1 text.
						if (StringUtil.af(dataTable.Rows[0][1].ToString(), ".") > 0)
						{
							GameList.i[count].d = StringUtil.aq(dataTable.Rows[0][1].ToString(), 1, StringUtil.ac(dataTable.Rows[0][1].ToString(), ".") - 1);
						}
						else
						{
							GameList.i[count].d = dataTable.Rows[0][1].ToString();
						}
						GameList.i[count].s = "[EMU]";
						// int.Parse throws FormatException when column 0 is not an integer, so any
						// value other than "0" or "1000" must be numeric to reach this point
						// safely.
						GameList.i[count].u = int.Parse(dataTable.Rows[0][0].ToString());
						GameList.i[count].ac = int.Parse(dataTable.Rows[0][0].ToString());
						GameList.i[count].p = dataTable.Rows[0][1].ToString();
					}
				}
			}
			if (!(page == 1 & (depth > 2)) && BoolParser.dgx(ConfigReader.a("ShowRandomGame", "False")) && (!limitedMode || AppState.hy != 0))
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.iv;
				GameList.i[count].d = "Random";
				GameList.i[count].p = "-|-Random-|-";
			}
			// Exit and shutdown are appended only when at least one entry came before them. With
			// count 0, the method returns with AppState.oo set to 0 and AppState.py untouched. The
			// shutdown entry also needs BoolParser.h() to return false.
			if (count > 0 && !(page == 1 & (depth > 2)))
			{
				if (!AppState.ll || AppState.hu)
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.fw;
					GameList.i[count].d = "Exit";
					GameList.i[count].p = "-|-Exit-|-";
				}
				if (!AppState.lf || AppState.hu)
				{
					if (!BoolParser.h())
					{
						count++;
						GameList.i[count].e = Resources.DefaultStrings.gb;
						GameList.i[count].d = "ShutDown";
						GameList.i[count].p = "-|-Shutdown-|-";
					}
				}
				AppState.oo = count;
				if (!AppState.dz)
				{
					AppState.py = 2;
				}
			}
			// oo is assigned again here so the count-0 case also records its total before
			// returning.
			AppState.oo = count;
			return;
		}
		if (page == 1 & (depth > 2))
		{
			AppState.oo = count;
			return;
		}
		// Page 0 repeats the most-played, last-played and random entries of the LaunchFlags.j
		// path, with page == 0 added to each test. The last-played code follows the same column 0
		// rules as that copy.
		if (page == 0 && BoolParser.dgx(ConfigReader.a("ShowMostPlayed", "False")) && (!limitedMode || AppState.hy != 0))
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.kw;
			GameList.i[count].d = "Most";
			GameList.i[count].p = "-|-Most-|-";
			GameList.i[count].s = "90345";
			GameList.i[count].z = "ISLIST";
		}
		if (page == 0 && BoolParser.dgx(ConfigReader.a("ShowLastPlayed", "True")) && (!limitedMode || AppState.hy != 0))
		{
			DataTable dataTable2 = DatabaseQuery.d();
			if (dataTable2.Rows.Count > 0)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.ky;
				GameList.i[count].d = "Last";
				GameList.i[count].p = "-|-Last-|-";
				GameList.i[count].r = "-|-Last-|-";
				GameList.i[count].z = "ISLIST";
				if (StringCompare.a(dataTable2.Rows[0][0].ToString(), "0", false) == 0)
				{
					bool found = false;
					int lastEntry = StringUtil.bl(GameList.k);
					int entry;
					for (entry = 1; entry <= lastEntry; entry++)
					{
						if (StringCompare.a(GameList.k[entry].d, "", false) == 0)
						{
							break;
						}
						if (StringCompare.a(StringUtil.aj(GameList.k[entry].d), dataTable2.Rows[0][1].ToString(), false) == 0)
						{
							found = true;
							break;
						}
					}
					if (found)
					{
						GameList.i[count].d = dataTable2.Rows[0][1].ToString();
						GameList.i[count].o = GameList.k[entry].o;
						GameList.i[count].l = GameList.k[entry].l;
					}
				}
				else if (StringCompare.a(dataTable2.Rows[0][0].ToString(), "1000", false) == 0)
				{
					if (EmulatorRegistry.ai && !EmulatorRegistry.am)
					{
						GameList.i[count].s = "[DAPHNE]";
						GameList.i[count].d = ConfigReader.a("daphne", "RomName_" + dataTable2.Rows[0][1].ToString(), "");
						GameList.i[count].i = ConfigReader.a("daphne", "GameOptions_" + dataTable2.Rows[0][1].ToString(), "");
						GameList.i[count].p = dataTable2.Rows[0][1].ToString();
						GameList.i[count].u = 1000;
					}
				}
				else
				{
					if (StringUtil.af(dataTable2.Rows[0][1].ToString(), ".") > 0)
					{
						GameList.i[count].d = StringUtil.aq(dataTable2.Rows[0][1].ToString(), 1, StringUtil.ac(dataTable2.Rows[0][1].ToString(), ".") - 1);
					}
					else
					{
						GameList.i[count].d = dataTable2.Rows[0][1].ToString();
					}
					GameList.i[count].s = "[EMU]";
					GameList.i[count].u = int.Parse(dataTable2.Rows[0][0].ToString());
					GameList.i[count].ac = int.Parse(dataTable2.Rows[0][0].ToString());
					GameList.i[count].p = dataTable2.Rows[0][1].ToString();
				}
			}
		}
		if (page == 0 && BoolParser.dgx(ConfigReader.a("ShowRandomGame", "False")) && (!limitedMode || AppState.hy != 0))
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.iv;
			GameList.i[count].d = "Random";
			GameList.i[count].p = "-|-Random-|-";
		}
		// showEmulators gathers several independent conditions, and any one of them adds the
		// "-|-STARTEMU-|-" entry on page 0. It is read only by the check just after the page 0
		// emulator loop.
		bool showEmulators = false;
		// EmulatorRegistry.bf is indexed directly at 1001 and 1005 here and walked from 1 to 1006
		// below, so it needs at least 1007 elements.
		if (EmulatorRegistry.bf[1001].af)
		{
			showEmulators = true;
		}
		if (EmulatorRegistry.bf[1005].af)
		{
			showEmulators = true;
		}
		// df(1000) is the last && operand here, so it runs only when the other four tests pass.
		// The page 2 check joins it with & instead.
		if (EmulatorRegistry.ai && !EmulatorRegistry.am && StringCompare.a(EmulatorRegistry.al, "", false) != 0 && StringCompare.a(EmulatorRegistry.ak, "", false) != 0 && df(1000))
		{
			showEmulators = true;
		}
		// Because this uses &, dh() is called even when AppState.hy is 0 or below.
		if (AppState.hy > 0 & dh())
		{
			showEmulators = true;
		}
		if (!limitedMode && AppState.ga)
		{
			showEmulators = true;
		}
		if (AppState.hz)
		{
			showEmulators = true;
		}
		if (EmulatorRegistry.bh)
		{
			showEmulators = true;
		}
		// EmulatorRegistry.bg slots 1 to 30 are split between pages. A slot with a set goes to
		// page 0 when its j is false and to page 2 when j is true. Under AppState.ia this loop
		// takes every slot with a set and the page 2 loop takes none, so no slot appears twice.
		if ((page == 0 | AppState.ia) && EmulatorRegistry.v)
		{
			index = 1;
			do
			{
				if (EmulatorRegistry.bg[index].a && (!EmulatorRegistry.bg[index].j || AppState.ia))
				{
					count++;
					GameList.i[count].d = EmulatorRegistry.bg[index].g;
					if (StringCompare.a(GameList.i[count].d, "", false) == 0)
					{
						// An empty g falls back to d = "gameextext"; the emulator,
						// external-application and HTML entries below use the same fallback.
						GameList.i[count].d = "gameextext";
					}
					GameList.i[count].e = EmulatorRegistry.bg[index].e;
					GameList.i[count].p = "-|-Emu-|-";
					// u and ac both take i[0] of the slot. i is read from the Emulators registry
					// key under the name AppState.be.a() + "_G_" + index, so a be.a() result of
					// "P" at index 3 reads "P_G_3". A non-empty value gets a space and
					// Resources.DefaultStrings.cg appended.
					GameList.i[count].u = EmulatorRegistry.bg[index].i[0];
					GameList.i[count].ac = EmulatorRegistry.bg[index].i[0];
					GameList.i[count].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_G_" + index, "").ToString();
					if (StringCompare.a(GameList.i[count].i, "", false) != 0)
					{
						GameList.i[count].i = GameList.i[count].i + " " + Resources.DefaultStrings.cg;
					}
					GameList.i[count].z = "ISLIST";
				}
				index++;
			}
			while (index <= 30);
		}
		if (!AppState.ia && page == 0 && showEmulators)
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.ix;
			GameList.i[count].d = "EMUS";
			GameList.i[count].p = "-|-STARTEMU-|-";
			GameList.i[count].z = "ISLIST";
		}
		// The page 2 section adds, in order, add-ins with agq 1, the relocated start entry, the bg
		// and bf emulator entries, and then up to four entries inserted at the front.
		if (AppState.ia || page == 2)
		{
			if (!AppState.ia)
			{
				lastAddin = StringUtil.bl(AddinRegistry.ago);
				for (int addin = 0; addin <= lastAddin; addin++)
				{
					if (AddinRegistry.ago[addin] != null && AddinRegistry.agq[addin] == 1)
					{
						count++;
						GameList.i[count].e = AddinRegistry.a(addin);
						GameList.i[count].p = "-|-Addin-|-";
						GameList.i[count].d = AddinRegistry.agr[addin];
						GameList.i[count].t = addin.ToString();
					}
				}
			}
			// This is the counterpart of the page 0 check: the start entry is listed here only
			// when AppState.ga is set and limitedMode is off.
			if (page == 2 && !limitedMode && AppState.ga)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.iw;
				GameList.i[count].d = "MAME";
				GameList.i[count].p = "-|-STARTMAME-|-";
				GameList.i[count].s = "90345";
				GameList.i[count].z = "ISLIST";
			}
			// df(1000) is joined with &, so it is evaluated even when the other tests fail.
			if (df(1000) & EmulatorRegistry.ai && !EmulatorRegistry.am && StringCompare.a(EmulatorRegistry.al, "", false) != 0 && StringCompare.a(EmulatorRegistry.ak, "", false) != 0)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.ft;
				GameList.i[count].d = "Daphne";
				GameList.i[count].p = "-|-Daphne-|-";
				GameList.i[count].z = "ISLIST";
			}
			index = 1;
			do
			{
				if (EmulatorRegistry.bg[index].a && EmulatorRegistry.bg[index].j && !AppState.ia)
				{
					count++;
					GameList.i[count].d = EmulatorRegistry.bg[index].g;
					if (StringCompare.a(GameList.i[count].d, "", false) == 0)
					{
						GameList.i[count].d = "gameextext";
					}
					GameList.i[count].e = EmulatorRegistry.bg[index].e;
					GameList.i[count].p = "-|-Emu-|-";
					GameList.i[count].u = EmulatorRegistry.bg[index].i[0];
					GameList.i[count].ac = EmulatorRegistry.bg[index].i[0];
					GameList.i[count].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_G_" + index, "").ToString();
					if (StringCompare.a(GameList.i[count].i, "", false) != 0)
					{
						GameList.i[count].i = GameList.i[count].i + " " + Resources.DefaultStrings.cg;
					}
					GameList.i[count].z = "ISLIST";
				}
				index++;
			}
			while (index <= 30);
			// A bf slot from 1 to 1006 is listed when both (af or a non-empty cg) and (df(index)
			// or a non-empty cg) hold, so a non-empty cg alone is enough and gives p =
			// "-|-EmuErr-|-". Otherwise af and df(index) must both be true, and w is set to 90004
			// when k is false. df is called for every slot, because it is the left operand of ||
			// inside a group joined by &.
			index = 1;
			do
			{
				if ((EmulatorRegistry.bf[index].af || StringCompare.a(EmulatorRegistry.bf[index].cg, "", false) != 0) & (df(index) || StringCompare.a(EmulatorRegistry.bf[index].cg, "", false) != 0))
				{
					count++;
					GameList.i[count].d = EmulatorRegistry.bf[index].an;
					if (StringCompare.a(GameList.i[count].d, "", false) == 0)
					{
						GameList.i[count].d = "gameextext";
					}
					GameList.i[count].e = EmulatorRegistry.bf[index].ai;
					GameList.i[count].p = "-|-Emu-|-";
					GameList.i[count].r = "";
					if (StringCompare.a(EmulatorRegistry.bf[index].cg, "", false) != 0)
					{
						GameList.i[count].p = "-|-EmuErr-|-";
					}
					else if (!EmulatorRegistry.bf[index].k)
					{
						GameList.i[count].w = 90004;
					}
					// u and ac hold the bf slot number, and the registry name uses "_E_" where the
					// bg entries use "_G_".
					GameList.i[count].u = index;
					GameList.i[count].ac = index;
					GameList.i[count].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + index, "").ToString();
					if (StringCompare.a(GameList.i[count].i, "", false) != 0)
					{
						GameList.i[count].i = GameList.i[count].i + " " + Resources.DefaultStrings.cg;
					}
					GameList.i[count].z = "ISLIST";
				}
				index++;
			}
			while (index <= 1006);
			// SortEmulators is read through AppState.be.dfz with the fallback "True", and hs() is
			// never called under AppState.ia. The front-inserted entries below are added after
			// this call, so hs() does not act on them.
			if (!AppState.ia && BoolParser.dgx(AppState.be.dfz("SortEmulators", "True")))
			{
				hs();
			}
			// The hy test passes for AppState.hy of 2 or more, passes for hy 1 only outside
			// limitedMode, and never passes for 0 or below. The same test guards the next three
			// inserts.
			if ((AppState.hy > 1 || (AppState.hy == 1 & !limitedMode)) && !LaunchFlags.d && !LaunchFlags.e && BoolParser.dgx(ConfigReader.a("EnableHighestRated", "True")))
			{
				// The loop walks down from count so each entry is copied to the next slot before
				// that slot is overwritten; slot 1 is then reset and count grows by one. With
				// count 3, the copies are i[4] = i[3], i[3] = i[2], then i[2] = i[1]. Each later
				// insert pushes earlier ones down, so when all four run the list starts with the u
				// 0 entry, then u 1201, 1202 and 1203.
				for (int slot = count; slot >= 1; slot += -1)
				{
					GameList.i[slot + 1] = GameList.i[slot];
				}
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1] = default(GameList.GameEntry);
				count++;
				// index is reused here as the slot number that names the registry value and fills
				// u. The next two inserts use 1202 and 1201.
				index = 1203;
				GameList.i[1].d = "HighestRated";
				GameList.i[1].e = Resources.DefaultStrings.b;
				GameList.i[1].p = "-|-Emu-|-";
				GameList.i[1].r = "";
				GameList.i[1].w = 91002;
				GameList.i[1].u = index;
				GameList.i[1].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + index, "").ToString();
				if (StringCompare.a(GameList.i[1].i, "", false) != 0)
				{
					GameList.i[1].i = GameList.i[1].i + " " + Resources.DefaultStrings.cg;
				}
				GameList.i[1].z = "ISLIST";
			}
			// This insert and the next need AppState.di, the hy test, neither LaunchFlags.d nor e,
			// FileHelper.dhm returning true for their own data file under AppState.car +
			// "\\DATA\\", and EmulatorRegistry.u equal to 3.
			if ((AppState.di && (AppState.hy > 1 || (AppState.hy == 1 & !limitedMode))) & !LaunchFlags.e && !LaunchFlags.d && FileHelper.dhm(AppState.car + "\\DATA\\GameEx_Online_Favorites.data") && EmulatorRegistry.u == 3)
			{
				for (int slot = count; slot >= 1; slot += -1)
				{
					GameList.i[slot + 1] = GameList.i[slot];
				}
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1] = default(GameList.GameEntry);
				count++;
				index = 1202;
				GameList.i[1].d = "MameFavor";
				GameList.i[1].e = Resources.DefaultStrings.d;
				GameList.i[1].p = "-|-Emu-|-";
				GameList.i[1].w = 91002;
				GameList.i[1].u = index;
				GameList.i[1].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + index, "").ToString();
				if (StringCompare.a(GameList.i[1].i, "", false) != 0)
				{
					GameList.i[1].i = GameList.i[1].i + " " + Resources.DefaultStrings.cg;
				}
				GameList.i[1].z = "ISLIST";
			}
			if ((AppState.di && (AppState.hy > 1 || (AppState.hy == 1 & !limitedMode))) & !LaunchFlags.e && !LaunchFlags.d && FileHelper.dhm(AppState.car + "\\DATA\\GameEx_Online_MostPlayed.data") && EmulatorRegistry.u == 3)
			{
				for (int slot = count; slot >= 1; slot += -1)
				{
					GameList.i[slot + 1] = GameList.i[slot];
				}
				count++;
				index = 1201;
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1].d = "Most";
				GameList.i[1].e = Resources.DefaultStrings.c;
				GameList.i[1].p = "-|-Emu-|-";
				GameList.i[1].w = 91001;
				GameList.i[1].u = index;
				GameList.i[1].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_E_" + index, "").ToString();
				if (StringCompare.a(GameList.i[1].i, "", false) != 0)
				{
					GameList.i[1].i = GameList.i[1].i + " " + Resources.DefaultStrings.cg;
				}
				GameList.i[1].z = "ISLIST";
			}
			// This insert is gated by the bdn field and tests only LaunchFlags.d, not e. Its
			// registry name ends in "_G_ALL", and u and w are both 0.
			if ((AppState.hy > 1 || (AppState.hy == 1 & !limitedMode)) && !LaunchFlags.d && bdn)
			{
				for (int slot = count; slot >= 1; slot += -1)
				{
					GameList.i[slot + 1] = GameList.i[slot];
				}
				count++;
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1] = default(GameList.GameEntry);
				GameList.i[1].i = "";
				GameList.i[1].u = 0;
				GameList.i[1].e = Resources.DefaultStrings.bk;
				GameList.i[1].d = "ALLEMU";
				GameList.i[1].p = "-|-AllEmu-|-";
				GameList.i[1].w = 0;
				GameList.i[1].i = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameEx\\Emulators", AppState.be.a() + "_G_ALL", "").ToString();
				if (StringCompare.a(GameList.i[1].i, "", false) != 0)
				{
					GameList.i[1].i = GameList.i[1].i + " " + Resources.DefaultStrings.cg;
				}
				GameList.i[1].z = "ISLIST";
			}
		}
		// Under AppState.ia or on page 0, this entry needs AppState.le and either AppState.hy
		// above 0 or limitedMode off. AppState.hu adds a second entry with p "-|-DELETEFAV-|-" and
		// the same d.
		if (AppState.ia || page == 0)
		{
			if ((AppState.hy > 0 || !limitedMode) && AppState.le)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.dv;
				GameList.i[count].d = "MameFavor";
				GameList.i[count].p = "-|-MAMEF-|-";
				GameList.i[count].s = "90345";
				GameList.i[count].z = "ISLIST";
				if (AppState.hu)
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.jh;
					GameList.i[count].d = "MameFavor";
					GameList.i[count].p = "-|-DELETEFAV-|-";
				}
			}
		}
		if ((AppState.ia || page == 0) && AppState.kg)
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.bu;
			GameList.i[count].d = "Search";
			GameList.i[count].p = "-|-STARTSEARCH-|-";
		}
		// showMedia decides only whether page 0 gets the "-|-STARTMEDIA-|-" entry; page 3 lists
		// its items independently. JukeBoxMode counts for "0", "1", "3" or "4", so the fallback
		// "2" does not. The karaoke, video, movies and DVD-disk tests count only when neither
		// AppState.fv nor AppState.fw is set.
		bool showMedia = false;
		if (!AppState.ia && page == 0)
		{
			if (StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "1", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "4", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "0", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "3", false) == 0 || MediaFlags.a || (BoolParser.dgx(ConfigReader.a("MediaPlayer", "Enabled", "false")) && !AppState.tx) || (BoolParser.dgx(ConfigReader.a("ebook", "enabled", "False")) && !AppState.tx) || ((AppState.tz || BoolParser.dgx(ConfigReader.a("ShowVideos", "False")) || BoolParser.dgx(AppState.be.a("Movies", "Enabled", "true")) || BoolParser.dgx(ConfigReader.a("dvd", "EnableDVDDisk", "False"))) && !(AppState.fv | AppState.fw)))
			{
				showMedia = true;
			}
			if (PictureFlags.a)
			{
				showMedia = true;
			}
			if (BoolParser.dgx(ConfigReader.a("Radio", "RadioEnabled", "false")))
			{
				showMedia = true;
			}
			if (showMedia)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.ja;
				GameList.i[count].d = "Media";
				GameList.i[count].p = "-|-STARTMEDIA-|-";
				GameList.i[count].z = "ISLIST";
			}
		}
		// The page 3 section lists add-ins with agq 2, then one entry for each enabled media
		// feature. The tests mostly mirror those that set showMedia, but the EnableDVD key under
		// "DVD" is tested only here.
		if (AppState.ia || page == 3)
		{
			if (!AppState.ia)
			{
				lastAddin = StringUtil.bl(AddinRegistry.ago);
				for (int addin = 0; addin <= lastAddin; addin++)
				{
					if (AddinRegistry.ago[addin] != null && AddinRegistry.agq[addin] == 2)
					{
						count++;
						GameList.i[count].e = AddinRegistry.a(addin);
						GameList.i[count].p = "-|-Addin-|-";
						GameList.i[count].d = AddinRegistry.agr[addin];
						GameList.i[count].t = addin.ToString();
					}
				}
			}
			if (StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "1", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "3", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "4", false) == 0 || StringCompare.a(ConfigReader.a("JukeBoxMode", "2"), "0", false) == 0)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.fp;
				GameList.i[count].d = "Jukebox";
				GameList.i[count].p = "-|-Jukebox-|-";
			}
			if (AppState.tz && !(AppState.fv | AppState.fw) && !BoolParser.h())
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.fr;
				GameList.i[count].d = "Karaoke";
				GameList.i[count].p = "-|-Karaoke-|-";
			}
			if (BoolParser.dgx(ConfigReader.a("ShowVideos", "False")) && !(AppState.fv | AppState.fw))
			{
				count++;
				GameList.i[count].p = "-|-VIDEO-|-";
				GameList.i[count].d = "Video";
				GameList.i[count].e = Resources.DefaultStrings.fl;
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("Movies", "Enabled", "True")) && !(AppState.fv | AppState.fw))
			{
				count++;
				GameList.i[count].p = "-|-MOVIES-|-";
				GameList.i[count].d = "Movies";
				GameList.i[count].e = Resources.DefaultStrings.kn;
				GameList.i[count].z = "ISLIST";
			}
			// The IPTV entry needs any of enabled_1 to enabled_20 under "IPTV" to pass
			// BoolParser.dgx; the loop stops at the first such key.
			bool iptvEnabled = false;
			int channel = 1;
			do
			{
				if (BoolParser.dgx(AppState.be.a("IPTV", "enabled_" + channel, "false")))
				{
					iptvEnabled = true;
					break;
				}
				channel++;
			}
			while (channel <= 20);
			if (iptvEnabled && !(AppState.fv | AppState.fw) && !BoolParser.h())
			{
				count++;
				GameList.i[count].p = "-|-TV-|-";
				GameList.i[count].d = "TV";
				GameList.i[count].e = Resources.DefaultStrings.ko;
				GameList.i[count].z = "ISLIST";
			}
			if (MediaFlags.a && !(AppState.fv | AppState.fw))
			{
				count++;
				GameList.i[count].p = "-|-YOUTUBE-|-";
				GameList.i[count].d = "YouTube";
				GameList.i[count].e = Resources.DefaultStrings.kl;
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("dvd", "EnableDVDDisk", "False")) && !(AppState.fv | AppState.fw) && !BoolParser.h())
			{
				count++;
				GameList.i[count].p = "-|-DVDDISK-|-";
				GameList.i[count].d = "DVDDISK";
				GameList.i[count].e = Resources.DefaultStrings.cv;
			}
			if (PictureFlags.a)
			{
				count++;
				GameList.i[count].p = "-|-Pictures-|-";
				GameList.i[count].d = "Pictures";
				GameList.i[count].e = Resources.DefaultStrings.ig;
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("MediaPlayer", "Enabled", "false")) && !(AppState.fv | AppState.fw))
			{
				count++;
				GameList.i[count].p = "-|-Mediaplayer-|-";
				GameList.i[count].d = "MEDIA";
				GameList.i[count].e = Resources.DefaultStrings.cc;
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("Radio", "RadioEnabled", "false")))
			{
				count++;
				GameList.i[count].p = "-|-Radio-|-";
				GameList.i[count].d = "Radio";
				GameList.i[count].e = Resources.DefaultStrings.ih;
				GameList.i[count].z = "ISLIST";
			}
			if (BoolParser.dgx(ConfigReader.a("DVD", "EnableDVD", "false")) && !(AppState.fv | AppState.fw) && !BoolParser.h())
			{
				count++;
				GameList.i[count].p = "-|-DVD-|-";
				GameList.i[count].d = "DVD";
				GameList.i[count].e = Resources.DefaultStrings.ii;
			}
			if (BoolParser.dgx(ConfigReader.a("ebook", "Enabled", "false")) && !AppState.tx)
			{
				count++;
				GameList.i[count].p = "-|-EBOOK-|-";
				GameList.i[count].d = "EBOOK";
				GameList.i[count].e = Resources.DefaultStrings.ce;
				GameList.i[count].z = "ISLIST";
			}
		}
		// showApps gates only the page 0 "-|-STARTAPPS-|-" entry. Fixed flags are tested first.
		// The 50 external-application slots are scanned only while showApps is still false, and
		// then, with AppState.jq, the 20 HTML-application slots. Each scan stops at the first slot
		// that qualifies.
		bool showApps = false;
		if (!AppState.ia && page == 0)
		{
			if (AppState.mm)
			{
				showApps = true;
			}
			if (AppState.ro)
			{
				showApps = true;
			}
			if (StringCompare.a(AppState.be.a("Weather", "Code", "London"), "", false) != 0 & CommandHub.k != null && BoolParser.dgx(AppState.be.a("Weather", "EnablePage", "true")))
			{
				showApps = true;
			}
			if (AppState.rq && !AppState.tx)
			{
				showApps = true;
			}
			if (AppState.cm)
			{
				showApps = true;
			}
			if (BoolParser.dgx(ConfigReader.a("General", "EnabledConfigurationApp", "False")))
			{
				showApps = true;
			}
			if (!showApps)
			{
				index = 1;
				do
				{
					if (BoolParser.dgx(ConfigReader.a("ExternalApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False")) && StringCompare.a(ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "CMD_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0)
					{
						showApps = true;
						break;
					}
					index++;
				}
				while (index <= 50);
			}
			if (!showApps && AppState.jq)
			{
				index = 1;
				do
				{
					if (BoolParser.dgx(ConfigReader.a("HTMLApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False")) && StringCompare.a(ConfigReader.a("HTMLApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0)
					{
						showApps = true;
						break;
					}
					index++;
				}
				while (index <= 20);
			}
		}
		// This add-in test runs on every page and under AppState.ia, but showApps is read only for
		// page 0 without AppState.ia. Any slot with agq 3 sets it.
		if (!showApps)
		{
			lastAddin = StringUtil.bl(AddinRegistry.ago);
			for (int addin = 0; addin <= lastAddin; addin++)
			{
				if (AddinRegistry.agq[addin] == 3)
				{
					showApps = true;
				}
			}
		}
		if (!AppState.ia && page == 0 && showApps)
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.iz;
			GameList.i[count].d = "APPS";
			GameList.i[count].p = "-|-STARTAPPS-|-";
			GameList.i[count].z = "ISLIST";
		}
		// The page 4 section lists add-ins with agq 3, external applications, tool entries each
		// gated by its own flag, and then HTML applications.
		if (AppState.ia || page == 4)
		{
			if (!AppState.ia)
			{
				lastAddin = StringUtil.bl(AddinRegistry.ago);
				for (int addin = 0; addin <= lastAddin; addin++)
				{
					if (AddinRegistry.ago[addin] != null && AddinRegistry.agq[addin] == 3)
					{
						count++;
						GameList.i[count].e = AddinRegistry.a(addin);
						GameList.i[count].p = "-|-Addin-|-";
						GameList.i[count].d = AddinRegistry.agr[addin];
						GameList.i[count].t = addin.ToString();
					}
				}
			}
			// External-application slots run from 1 up to 250. Slot 99 has its own test, needs no
			// Enabled_ key and always gets d = "Configuration". Any other slot is listed when it
			// is enabled and has non-empty Name_, Path_ and CMD_. A disabled slot ends the scan
			// only once index is above 101. For example, with 102 and 103 enabled, 104 disabled
			// and 105 enabled, the scan ends at 104 and slot 105 is not listed.
			index = 1;
			do
			{
				if (index == 99 && BoolParser.dgx(ConfigReader.a("General", "EnabledConfigurationApp", "True")) && StringCompare.a(ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "CMD_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0)
				{
					count++;
					GameList.i[count].d = ConfigReader.a("ExternalApplications", "Snap_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
					if (StringCompare.a(GameList.i[count].d, "", false) == 0)
					{
						GameList.i[count].d = "gameextext";
					}
					if (index == 99)
					{
						GameList.i[count].d = "Configuration";
					}
					GameList.i[count].e = ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
					GameList.i[count].i = ConfigReader.a("ExternalApplications", "cmd_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
					// f takes the Path_ value after StringUtil.aj, passed to StringUtil.@as with
					// "[apppath]" and AppState.car. Each key suffix comes from
					// ObjectText.dnk(index) passed through StringUtil.@as with " " and "".
					GameList.i[count].f = StringUtil.@as(StringUtil.aj(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "")), "[apppath]", AppState.car);
					GameList.i[count].s = ConfigReader.a("ExternalApplications", "ShowDesktop_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
					GameList.i[count].p = "-|-App-|-";
					GameList.i[count].g = ConfigReader.a("ExternalApplications", "MapKeys_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
					// u records the external-application slot number for this entry.
					GameList.i[count].u = index;
				}
				if (BoolParser.dgx(ConfigReader.a("ExternalApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False")) & (index != 99))
				{
					if (StringCompare.a(ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0 && StringCompare.a(ConfigReader.a("ExternalApplications", "CMD_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0)
					{
						count++;
						GameList.i[count].d = ConfigReader.a("ExternalApplications", "Snap_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
						if (StringCompare.a(GameList.i[count].d, "", false) == 0)
						{
							GameList.i[count].d = "gameextext";
						}
						if (index == 99)
						{
							GameList.i[count].d = "Configuration";
						}
						GameList.i[count].e = ConfigReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
						GameList.i[count].i = ConfigReader.a("ExternalApplications", "cmd_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
						GameList.i[count].f = StringUtil.@as(StringUtil.aj(ConfigReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "")), "[apppath]", AppState.car);
						GameList.i[count].s = ConfigReader.a("ExternalApplications", "ShowDesktop_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
						GameList.i[count].p = "-|-App-|-";
						GameList.i[count].g = ConfigReader.a("ExternalApplications", "MapKeys_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
						GameList.i[count].u = index;
					}
				}
				else if (index > 101)
				{
					break;
				}
				index++;
			}
			while (index <= 250);
			if (AppState.ro)
			{
				count++;
				GameList.i[count].d = "themes";
				GameList.i[count].e = Resources.DefaultStrings.dj;
				GameList.i[count].p = "-|-THEMEPICKER-|-";
				GameList.i[count].z = "ISLIST";
			}
			if (AppState.rq && !AppState.tx)
			{
				count++;
				GameList.i[count].d = "stats";
				GameList.i[count].e = Resources.DefaultStrings.cq;
				GameList.i[count].p = "-|-STATISTICS-|-";
			}
			if (StringCompare.a(AppState.be.a("Weather", "Code", "London"), "", false) != 0 & CommandHub.k != null && BoolParser.dgx(AppState.be.a("Weather", "EnablePage", "true")))
			{
				count++;
				GameList.i[count].d = "weather";
				GameList.i[count].e = Resources.DefaultStrings.co;
				GameList.i[count].p = "-|-WEATHER-|-";
			}
			if (AppState.mm)
			{
				count++;
				GameList.i[count].d = "ScreenSaver";
				GameList.i[count].e = Resources.DefaultStrings.dk;
				GameList.i[count].p = "-|-SCREENIE-|-";
			}
			if (McePlugin.a & !AppState.tx && !BoolParser.h())
			{
				count++;
				GameList.i[count].d = "wmc";
				GameList.i[count].e = Resources.DefaultStrings.cu;
				GameList.i[count].p = "-|-MCEEXPORT-|-";
			}
			// HTML-application slots run from 1 to 90, and a disabled slot ends the scan once
			// index is above 51. The URL_ value goes into both the entry's s and
			// AppState.lq[index].a, so lq needs at least 91 elements. lq[index].c takes Hide_ but
			// is forced false when InputState2.am is set, while the entry's y keeps the raw Hide_
			// value.
			if (AppState.jq)
			{
				index = 1;
				do
				{
					if (BoolParser.dgx(ConfigReader.a("HTMLApplications", "Enabled_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False")))
					{
						if (StringCompare.a(ConfigReader.a("HTMLApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", ""), "", false) != 0)
						{
							count++;
							GameList.i[count].d = ConfigReader.a("HTMLApplications", "Logo_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
							if (StringCompare.a(GameList.i[count].d, "", false) == 0)
							{
								GameList.i[count].d = "gameextext";
							}
							GameList.i[count].e = ConfigReader.a("HTMLApplications", "Name_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
							GameList.i[count].s = ConfigReader.a("HTMLApplications", "URL_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "");
							AppState.lq[index].b = BoolParser.dgx(ConfigReader.a("HTMLApplications", "MouseEmu_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False"));
							AppState.lq[index].a = GameList.i[count].s;
							AppState.lq[index].c = BoolParser.dgx(ConfigReader.a("HTMLApplications", "Hide_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False"));
							if (InputState2.am)
							{
								AppState.lq[index].c = false;
							}
							GameList.i[count].y = BoolParser.dgx(ConfigReader.a("HTMLApplications", "Hide_" + StringUtil.@as(ObjectText.dnk(index), " ", "") + "", "False"));
							GameList.i[count].p = "-|-HTML-|-";
							GameList.i[count].u = index;
						}
					}
					else if (index > 51)
					{
						break;
					}
					index++;
				}
				while (index <= 90);
			}
		}
		// The page 0 control entry appears when any of AppState.ll, pp, pq, lg, lf or jv is false,
		// or when AppState.hu is set. These are the flags that gate the page 5 items other than
		// update.
		if (!AppState.ia && page == 0 && (!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu))
		{
			count++;
			GameList.i[count].e = Resources.DefaultStrings.iy;
			GameList.i[count].d = "CONTROL";
			GameList.i[count].p = "-|-STARTCONTROL-|-";
			GameList.i[count].z = "ISLIST";
		}
		// Under AppState.ia, the same test adds an entry with e = " " and d = "||TEXT||" just
		// before the page 5 items.
		if (AppState.ia && (!AppState.ll || !AppState.lg || !AppState.pp || !AppState.pq || !AppState.lf || !AppState.jv || AppState.hu))
		{
			count++;
			GameList.i[count].e = " ";
			GameList.i[count].d = "||TEXT||";
		}
		// Each page 5 item appears when its own AppState flag is false or AppState.hu is set.
		// Every item except update and exit also needs BoolParser.h() to return false.
		if (AppState.ia || page == 5)
		{
			// This update entry covers LaunchFlags.d or e and needs AppState.ld; AppState.hu alone
			// does not add it here.
			if (!limitedMode && (LaunchFlags.d || LaunchFlags.e) && AppState.ld)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.fv;
				GameList.i[count].d = "Update";
				GameList.i[count].p = "-|-Update-|-";
			}
			if (!AppState.ll || AppState.hu)
			{
				count++;
				GameList.i[count].e = Resources.DefaultStrings.fw;
				GameList.i[count].d = "Exit";
				GameList.i[count].p = "-|-Exit-|-";
			}
			if (!AppState.jv || AppState.hu)
			{
				if (!BoolParser.h())
				{
					count++;
					// With a non-empty AppState.jt, the label is DefaultStrings.fy, a space and
					// jt, and p is "-|-LogOffUser-|-". Otherwise fx and "-|-LogOff-|-" are used.
					if (StringCompare.a(AppState.jt, "", false) != 0)
					{
						GameList.i[count].e = Resources.DefaultStrings.fy + " " + AppState.jt;
						GameList.i[count].d = "LogOff";
						GameList.i[count].p = "-|-LogOffUser-|-";
					}
					else
					{
						GameList.i[count].e = Resources.DefaultStrings.fx;
						GameList.i[count].d = "LogOff";
						GameList.i[count].p = "-|-LogOff-|-";
					}
				}
			}
			if (!AppState.pp || AppState.hu)
			{
				if (!BoolParser.h())
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.fz;
					GameList.i[count].d = "Suspend";
					GameList.i[count].p = "-|-Suspend-|-";
				}
			}
			if (!AppState.pq || AppState.hu)
			{
				if (!BoolParser.h())
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.ga;
					GameList.i[count].d = "Suspend";
					GameList.i[count].p = "-|-Hibernate-|-";
				}
			}
			if (!AppState.lf || AppState.hu)
			{
				if (!BoolParser.h())
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.gb;
					GameList.i[count].d = "ShutDown";
					GameList.i[count].p = "-|-Shutdown-|-";
				}
			}
			if (!AppState.lg || AppState.hu)
			{
				if (!BoolParser.h())
				{
					count++;
					GameList.i[count].e = Resources.DefaultStrings.gc;
					GameList.i[count].d = "Shutdown";
					GameList.i[count].p = "-|-Restart-|-";
				}
			}
		}
		// On the normal exit, the final count goes to AppState.oo, and AppState.py becomes 2
		// unless AppState.dz is set, the same py rule as the qn path.
		AppState.oo = count;
		if (!AppState.dz)
		{
			AppState.py = 2;
		}
	}
}

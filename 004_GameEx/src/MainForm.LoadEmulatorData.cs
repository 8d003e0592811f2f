/*
 * Loads metadata for one emulator's games into EmulatorRegistry.bf[emu].j and copies it onto the
 * GameList.i entries at the same 1-based indexes. It then builds five sorted lists of distinct
 * values, kept in the _YR, _Pub, _Dev, _Ply and _Cat files. The data comes from the saved .dbcache
 * file when the stored keys still match. Otherwise it comes from a .db3 or .mdb GameData table,
 * matched to games by name keys, and from up to four tagged text lists named by cc, bz, ca and cb.
 * A fresh load records those keys for the next call, and YearFromDate reduces date text to a year.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

public partial class MainForm : Form
{
	/// <summary>
	/// emu selects the EmulatorRegistry.bf slot and is also the number in every EMU_&lt;emu&gt;
	/// file and key name. gameCount is the highest GameList.i index to fill, counting from 1. A
	/// true rebuild skips every cache test and forces a fresh load. Results are written into
	/// bf[emu] and GameList.i rather than returned. bw(emu) runs at the end on every path except
	/// the no-data early return.
	/// </summary>
	private void LoadEmulatorData(int emu, int gameCount, bool rebuild)
	{
		// In a checked context, integer overflow throws. The gameCount + 1 allocation below sits
		// before the try, so a gameCount of int.MaxValue, or one below -1 that gives a negative
		// length, throws straight to the caller. Overflow inside the try instead ends in the catch
		// at the bottom, which empties the lists.
		checked
		{
			// Slot 0 is left unused so that descriptions[i] lines up with GameList.i[i]. With
			// gameCount = 3 the array has 4 slots, and only slots 1 to 3 are written. The second
			// match pass may replace it with a longer array, and its entries become the
			// Description= lines of the .dbcacheini file.
			string[] descriptions = new string[gameCount + 1];
			// Used with StringSplitOptions.RemoveEmptyEntries when the .dbcache file and the five
			// list files are read back, so blank lines never become entries or shift the 1-based
			// numbering.
			string[] lineSeparator = new string[1] { StringUtil.cdt };
			// useCache chooses between reading the .dbcache file and a fresh load. isSqlite and
			// isAccess record which database file was accepted. hasData decides whether the cache
			// files or the no-data marker are written, and whether the five lists are built at
			// all.
			bool useCache = false;
			bool isSqlite = false;
			bool isAccess = false;
			bool hasData = false;
			// index is shared by nearly every loop below, and each loop sets it before use. After
			// the cache read, its final value minus one becomes dh.
			int index;
			EmulatorDatabase database = null;
			try
			{
				// dh counts games that received data. It is reset here, incremented by each match
				// below, or set from the number of cache lines.
				EmulatorRegistry.bf[emu].dh = 0;
				bool noData = false;
				// The | true makes this condition hold on every call, so a database object is
				// chosen even when rebuild is set. Only the cache tests inside are limited to
				// calls without rebuild.
				if (!rebuild | true)
				{
					// The first non-empty path among cc, bz, ca and cb wins. When all four are
					// empty, cy names DATA\emulators\<cy>.db3 if the FileHelper.dhm check passes,
					// and otherwise the .mdb path. Only database.dhh() is used from this object,
					// through l(), to make the value stored under _DBCACHEModified.
					if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) != 0)
					{
						database = new EmulatorDatabase(EmulatorRegistry.bf[emu].cc);
					}
					else if (StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) != 0)
					{
						database = new EmulatorDatabase(EmulatorRegistry.bf[emu].bz);
					}
					else if (StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) != 0)
					{
						database = new EmulatorDatabase(EmulatorRegistry.bf[emu].ca);
					}
					else if (StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) != 0)
					{
						database = new EmulatorDatabase(EmulatorRegistry.bf[emu].cb);
					}
					else if (FileHelper.dhm(AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".db3"))
					{
						database = new EmulatorDatabase(AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".db3");
					}
					else
					{
						database = new EmulatorDatabase(AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".mdb");
					}
					// The cache is reused only when all of these hold: a .dbcache file is present,
					// the stored _DBCACHEModified equals l(database.dhh()), the stored
					// _LastNumGames equals gameCount, the stored _DBCACHELastName equals cy,
					// _DBCACHEiniMeCreated622921 holds a non-empty value, and a .dbcacheini file
					// is present.
					if (!rebuild)
					{
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcache"))
						{
							// _LastNumGames is read under the section "Internal" here and under
							// "INTERNAL" in the next test, and both reads must equal gameCount. A
							// mismatch in the modified value sends both values to FileHelper.h,
							// and useCache stays false.
							if (StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHEModified", "aaa"), l(database.dhh()), false) == 0 && AppState.be.a("Internal", "EMU_" + emu.ToString() + "_LastNumGames", 0) == gameCount)
							{
								if (StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHELastName", "aaa"), EmulatorRegistry.bf[emu].cy, false) == 0 & gameCount == AppState.be.a("INTERNAL", "EMU_" + emu.ToString() + "_LastNumGames", 0))
								{
									// With the non-short-circuit &, both the key test and the
									// .dbcacheini check are always evaluated. When either fails,
									// the code falls through without a message, and the load is
									// fresh.
									if (StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHEiniMeCreated622921", ""), "", false) != 0 & FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcacheini"))
									{
										// A usable cache removes any leftover .dbcachenodata
										// marker. This keeps the marker from later combining with
										// matching keys to trigger the no-data exit.
										if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcachenodata"))
										{
											FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcachenodata");
										}
										useCache = true;
									}
								}
								else
								{
									// Only a cy mismatch is reported in this branch. The stored
									// name and the current cy are passed to FileHelper.h side by
									// side.
									FileHelper.h("DBCache Diff: " + AppState.be.b("EMU_" + emu.ToString() + "_DBCACHELastName", "aaa") + "     -    " + EmulatorRegistry.bf[emu].cy);
								}
							}
							else
							{
								FileHelper.h("DBCache Diff: " + AppState.be.b("EMU_" + emu.ToString() + "_DBCACHEModified", "aaa") + "     -    " + l(database.dhh()));
							}
						}
						else if (StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHEModified", "aaa"), l(database.dhh()), false) == 0 && AppState.be.a("Internal", "EMU_" + emu.ToString() + "_LastNumGames", 0) == gameCount && StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHELastName", "aaa"), EmulatorRegistry.bf[emu].cy, false) == 0 && StringCompare.a(AppState.be.b("EMU_" + emu.ToString() + "_DBCACHEiniMeCreated622921", ""), "", false) != 0 && FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcachenodata"))
						{
							// There is no .dbcache file, but the same key tests match and the
							// .dbcachenodata marker exists. That is exactly what a previous fresh
							// load of the same source and game count leaves behind when it matched
							// nothing, so this load is skipped.
							noData = true;
						}
					}
				}
				// On rebuild, noData can never have been set, because it is only assigned inside
				// the !rebuild block. Clearing useCache here therefore sends every rebuild to a
				// fresh load.
				if (rebuild)
				{
					useCache = false;
				}
				else if (noData)
				{
					// The keys are written again with the current values, so they keep matching
					// the marker on the next call.
					FileHelper.h("No Database Data: " + emu.ToString());
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHEModified", l(database.dhh()));
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_LastNumGames", gameCount.ToString());
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHELastName", EmulatorRegistry.bf[emu].cy);
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHEiniMeCreated622921", "True");
					// Clearing cy and giving all five lists zero length gives callers the same
					// empty result as a load that found no data.
					EmulatorRegistry.bf[emu].cy = "";
					EmulatorRegistry.bf[emu].z = new string[0];
					EmulatorRegistry.bf[emu].ab = new string[0];
					EmulatorRegistry.bf[emu].ac = new string[0];
					EmulatorRegistry.bf[emu].ad = new string[0];
					EmulatorRegistry.bf[emu].ae = new string[0];
					// This return sits inside the try, so it leaves the method before the hs() and
					// bw(emu) calls at the end. This is the only path on which bw(emu) is skipped.
					return;
				}
				if (!useCache)
				{
					// The keys are stored before any loading, so they describe this load even when
					// it then matches nothing or throws. Together with the .dbcachenodata marker
					// written on a no-data result, they enable the early exit on the next call.
					// They are also written on rebuild.
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHEModified", l(database.dhh()));
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_LastNumGames", gameCount.ToString());
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHELastName", EmulatorRegistry.bf[emu].cy);
					AppState.be.b("INTERNAL", "EMU_" + emu.ToString() + "_DBCACHEiniMeCreated622921", "True");
				}
				// j is replaced on every call with one entry per game plus unused slot 0. On the
				// cache path, the rows read from the file are placed into this fresh array, so
				// nothing from an earlier load survives.
				EmulatorRegistry.bf[emu].j = new EmulatorRegistry.CachedEntry[gameCount + 1];
				// Both stay empty on the cache path, where no query is run.
				string query = "";
				string connectionString = "";
				if (!useCache)
				{
					// The .db3 file is tried first, and the .mdb file is considered only when
					// FileUtil.bc does not accept the .db3 path. When neither is accepted, both
					// flags stay false, the database passes are skipped, and only the list sources
					// cc, bz, ca and cb can supply data.
					string databaseFile = AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".db3";
					if (FileUtil.bc(ref databaseFile))
					{
						isSqlite = true;
					}
					else
					{
						databaseFile = AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".mdb";
						// An Access file is read through OLE DB, which only Windows has (Mono has
						// none); elsewhere it is taken as no database.
						if (Environment.OSVersion.Platform == PlatformID.Win32NT && FileUtil.bc(ref databaseFile))
						{
							isAccess = true;
						}
					}
					// The OLE DB string for the ACE provider and the .mdb file is built even when
					// isAccess is false. Every query that uses it is guarded by isSqlite |
					// isAccess, so it is used only for an accepted .mdb file.
					connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AppState.car + "\\DATA\\EMULATORS\\" + EmulatorRegistry.bf[emu].cy + ".mdb; Persist Security Info=False;";
					if (isSqlite)
					{
						connectionString = "Data Source=" + AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".db3;Pooling=true;FailIfMissing=true";
						// When StringUtil.aq(AppState.car, 1, 2) equals two backslashes, a second
						// connection string is built. It places two more backslashes right after
						// "Data Source=" and otherwise matches the one above.
						if (StringCompare.a(StringUtil.aq(AppState.car, 1, 2), "\\\\", false) == 0)
						{
							connectionString = "Data Source=\\\\" + AppState.car + "\\DATA\\emulators\\" + EmulatorRegistry.bf[emu].cy + ".db3;Pooling=true;FailIfMissing=true";
						}
					}
					// The biography is looked up first in the Configuration table and then, if
					// still empty, in SystemInfo. Both lookups use a setting column equal to
					// "Biography" and take the value column of the first row.
					query = "SELECT * From Configuration where setting='Biography'";
				}
				IniFile2 cacheIni = new IniFile2(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcacheini");
				// On the cache path, an s that is already non-empty is kept. Only an empty one is
				// filled from the Biography entry of the .dbcacheini file written by an earlier
				// fresh load, with [-LF-] markers in place of line breaks.
				if (StringCompare.a(EmulatorRegistry.bf[emu].s, "", false) == 0 & useCache)
				{
					EmulatorRegistry.bf[emu].s = cacheIni.a("Configuration", "Biography", "");
				}
				// Every operand of & is evaluated, so StringUtil.aj(cy) runs on every call. The
				// database is queried only on a fresh load with an accepted database file, an
				// empty s, and a cy whose aj form does not contain "laserdisc".
				if (StringCompare.a(EmulatorRegistry.bf[emu].s, "", false) == 0 & !useCache & (isSqlite | isAccess) & !StringUtil.aj(EmulatorRegistry.bf[emu].cy).Contains("laserdisc"))
				{
					DataTable configTable = null;
					try
					{
						// A missing Configuration table throws, and the empty catch swallows it.
						if (isSqlite)
						{
							configTable = DatabaseQuery.a(connectionString, query);
						}
						else
						{
							configTable = Database.QueryOleDb(connectionString, query);
						}
						// An empty result leaves s empty, and that is what triggers the SystemInfo
						// query below.
						if (configTable.Rows.Count > 0)
						{
							EmulatorRegistry.bf[emu].s = configTable.Rows[0]["value"].ToString();
						}
						BitmapHelper.a(ref configTable);
					}
					catch (Exception)
					{
					}
					// SystemInfo is tried only when Configuration gave nothing or threw. Its own
					// empty catch means that failure of both queries just leaves s empty, and it
					// becomes "NONE" below.
					if (StringCompare.a(EmulatorRegistry.bf[emu].s, "", false) == 0)
					{
						DataTable systemInfoTable = null;
						try
						{
							query = "SELECT * From SystemInfo where setting='Biography'";
							if (isSqlite)
							{
								systemInfoTable = DatabaseQuery.a(connectionString, query);
							}
							else
							{
								systemInfoTable = Database.QueryOleDb(connectionString, query);
							}
							if (systemInfoTable.Rows.Count > 0)
							{
								EmulatorRegistry.bf[emu].s = systemInfoTable.Rows[0]["value"].ToString();
							}
							BitmapHelper.a(ref systemInfoTable);
						}
						catch (Exception)
						{
						}
					}
				}
				// Because s is always non-empty after this step, later calls for the same emulator
				// skip both the .dbcacheini read and the biography queries. This holds even when
				// the value is only "NONE".
				if (StringCompare.a(EmulatorRegistry.bf[emu].s, "", false) == 0)
				{
					EmulatorRegistry.bf[emu].s = "NONE";
				}
				else
				{
					// The three separator strings are turned into [-LF-] markers so the biography
					// fits on the single Biography= line of the .dbcacheini file. Markers already
					// present are not changed.
					EmulatorRegistry.bf[emu].s = StringUtil.@as(EmulatorRegistry.bf[emu].s, StringUtil.cdt, "[-LF-]");
					EmulatorRegistry.bf[emu].s = StringUtil.@as(EmulatorRegistry.bf[emu].s, StringUtil.cds, "[-LF-]");
					EmulatorRegistry.bf[emu].s = StringUtil.@as(EmulatorRegistry.bf[emu].s, StringUtil.cdp, "[-LF-]");
				}
				// Only a fresh load writes here, and only when the FileHelper.dhm check passes for
				// cacheIni.a(). If this load finds data, the whole .dbcacheini file is rewritten
				// below anyway, with the same Biography line.
				if (!useCache && FileHelper.dhm(cacheIni.a()))
				{
					cacheIni.b("CONFIGURATION", "Biography", EmulatorRegistry.bf[emu].s);
				}
				DataTable gameTable = null;
				if (useCache)
				{
					FileHelper.h("Restoring Emulator Database From Cache: " + emu.ToString());
				}
				else
				{
					// BoolParser.cah is reset on every fresh load except when emu is 1000.
					if (emu != 1000)
					{
						BoolParser.cah = false;
					}
					FileHelper.h("Not Restoring Emulator Database From Cache: " + emu.ToString());
					// Rows are matched to games in goodname order. The first row that claims a
					// game keeps it, because every database pass skips entries whose c is already
					// set.
					query = "SELECT * From GameData order by goodname";
					string[] matchColumns = new string[0];
					bool hasDeveloperCloneOf = false;
					bool hasCloneOf = false;
					if (isSqlite | isAccess)
					{
						if (isSqlite)
						{
							gameTable = DatabaseQuery.a(connectionString, query);
						}
						else
						{
							gameTable = Database.QueryOleDb(connectionString, query);
						}
						// These flags exist because reading row["cloneof"] or
						// row["developercloneof"] on a DataRow whose table lacks that column
						// throws ArgumentException. The match passes read those columns only when
						// the flag is set.
						foreach (DataColumn column in gameTable.Columns)
						{
							if (StringCompare.a(StringUtil.aj(column.ColumnName), "developercloneof", false) == 0)
							{
								hasDeveloperCloneOf = true;
							}
						}
						foreach (DataColumn column2 in gameTable.Columns)
						{
							if (StringCompare.a(StringUtil.aj(column2.ColumnName), "cloneof", false) == 0)
							{
								hasCloneOf = true;
							}
						}
						// The match columns are collected in this order: nointro, goodname, tosec,
						// redump, gamebase, hyperlist, mame. Each one that jg reports for
						// gameTable.Columns is added, and each row is tried column by column in
						// that order.
						if (jg("nointro", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "nointro";
						}
						if (jg("goodname", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "goodname";
						}
						if (jg("tosec", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "tosec";
						}
						if (jg("redump", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "redump";
						}
						if (jg("gamebase", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "gamebase";
						}
						if (jg("hyperlist", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "hyperlist";
						}
						if (jg("mame", gameTable.Columns))
						{
							matchColumns = (string[])ArrayHelper.a(matchColumns, new string[StringUtil.bl(matchColumns) + 1 + 1]);
							matchColumns[StringUtil.bl(matchColumns)] = "mame";
						}
						// A RomMatch column replaces the whole list, so such a table is matched on
						// rommatch alone.
						if (jg("RomMatch", gameTable.Columns))
						{
							matchColumns = new string[1] { "rommatch" };
						}
					}
					hw();
					jd();
					// This builds the two keys the fallback passes compare against: a from the rom
					// name d, and b from the game name e. For emu 1004, a is built from e as well.
					// Each name is cut at "(" and then at "[" only when StringUtil.af returns more
					// than 1 for that character.
					for (index = 1; index <= gameCount; index++)
					{
						string romName = GameList.i[index].d;
						string gameName = GameList.i[index].e;
						if (emu == 1004)
						{
							romName = GameList.i[index].e;
						}
						if (StringUtil.af(romName, "(") > 1)
						{
							romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "(") - 1);
						}
						if (StringUtil.af(romName, "[") > 1)
						{
							romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "[") - 1);
						}
						if (StringUtil.af(gameName, "(") > 1)
						{
							gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "(") - 1);
						}
						if (StringUtil.af(gameName, "[") > 1)
						{
							gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "[") - 1);
						}
						// Both keys go through BoolParser.d, StringUtil.ba, the StringUtil.v(133)
						// to "..." step and StringUtil.aj. The fallback passes bring row values
						// close to these keys with the same steps, although in a different order.
						EmulatorRegistry.bf[emu].j[index].a = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(romName)), StringUtil.v(133), "..."));
						EmulatorRegistry.bf[emu].j[index].b = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(gameName)), StringUtil.v(133), "..."));
					}
					hasData = false;
					if (isSqlite | isAccess)
					{
						// Each row goes through up to three passes per match column. First, each
						// "|" part is compared with the full rom name, then with the full game
						// name. If nothing matched, the whole column value, trimmed like the keys,
						// is compared with key a and then with key b.
						foreach (DataRow row in gameTable.Rows)
						{
							bool matched = false;
							int lastColumn = StringUtil.bl(matchColumns);
							for (int column = 0; column <= lastColumn; column++)
							{
								// A value such as "Name A|Name B" is tried as separate names, so
								// one row can claim several games.
								string[] parts = StringUtil.ax(row[matchColumns[column]].ToString(), "|");
								int lastPart = StringUtil.bl(parts);
								for (int part = 0; part <= lastPart; part++)
								{
									string matchName = StringUtil.@as(StringUtil.aj(StringUtil.ba(parts[part])), StringUtil.v(133), "...");
									// Only indexes from iv(matchName) to iw(matchName) are tested.
									// The index <= StringUtil.bl(j) check below stops this pass
									// from reading past the end of j.
									int first = iv(matchName);
									int last = iw(matchName);
									for (index = first; index <= last; index++)
									{
										// Testing c for "" makes the first claim on a game final.
										// Later rows and later passes leave an entry alone once
										// its c is set.
										if (index <= StringUtil.bl(EmulatorRegistry.bf[emu].j) && StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) == 0)
										{
											// Unlike keys a and b, this key comes from the
											// untrimmed d, so this pass matches complete names,
											// including any "(" or "[" part.
											string romKey = StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].d)), StringUtil.v(133), "...");
											if (StringCompare.a(matchName, romKey, false) == 0)
											{
												matched = true;
												hasData = true;
												// The dh count and the category, developer,
												// publisher, clone, player and year fields come from
												// the database here only when cc, bz, ca and cb are
												// all empty. Otherwise the list passes below supply
												// those fields and do their own counting.
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													EmulatorRegistry.bf[emu].dh++;
												}
												// c joins the row's Name with whatever BoolParser.b
												// returns for this emu, rom key and name. Since a
												// non-empty c marks the game as taken, it is set
												// even when the other fields are left to the list
												// sources.
												EmulatorRegistry.bf[emu].j[index].c = StringUtil.ba(row["Name"].ToString()) + BoolParser.b(emu, StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].d)), StringUtil.v(133), "..."), StringUtil.ba(row["Name"].ToString()));
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													EmulatorRegistry.bf[emu].j[index].e = StringUtil.@as(StringUtil.ba(row["category"].ToString()), StringUtil.v(160), " ");
													if (StringUtil.ai(EmulatorRegistry.bf[emu].j[index].e) < 2)
													{
														EmulatorRegistry.bf[emu].j[index].e = "";
													}
													EmulatorRegistry.bf[emu].j[index].h = hp(StringUtil.@as(StringUtil.ba(row["developer"].ToString()), StringUtil.v(160), " "));
													EmulatorRegistry.bf[emu].j[index].i = hp(StringUtil.@as(StringUtil.ba(row["publisher"].ToString()), StringUtil.v(160), " "));
													if (hasCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].k = StringUtil.@as(StringUtil.ba(row["cloneof"].ToString()), StringUtil.v(160), " ");
													}
													if (hasDeveloperCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].j = hp(StringUtil.@as(StringUtil.ba(row["developercloneof"].ToString()), StringUtil.v(160), " "));
													}
													// wf is applied to NumPlayers here and again to f
													// when the cache line is written, so cached values
													// pass through wf twice.
													EmulatorRegistry.bf[emu].j[index].f = StringUtil.@as(wf(StringUtil.ba(row["NumPlayers"].ToString())), StringUtil.v(160), " ");
												}
												// "<br>" and the three separator strings become
												// [-LF-] markers, and "[-LF-][-LF-][-LF-]" becomes
												// "[-LF-][-LF-]". The result then goes through nh.
												// The same text is kept both in descriptions, for
												// the .dbcacheini file, and in g.
												descriptions[index] = StringUtil.ba(row["description"].ToString());
												descriptions[index] = StringUtil.@as(descriptions[index], "<br>", "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdt, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], "[-LF-][-LF-][-LF-]", "[-LF-][-LF-]");
												descriptions[index] = nh(descriptions[index], "", "");
												EmulatorRegistry.bf[emu].j[index].g = descriptions[index];
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													if (StringCompare.a(row["date"].ToString(), "", false) != 0)
													{
														EmulatorRegistry.bf[emu].j[index].bwb = YearFromDate(row["date"].ToString());
														// A year string that starts with "0" is cleared. The
														// year comes from YearFromDate, so a missing
														// or invalid date is dropped rather than shown as
														// year 0001.
														if (StringCompare.a(StringUtil.aq(EmulatorRegistry.bf[emu].j[index].bwb, 1, 1), "0", false) == 0)
														{
															EmulatorRegistry.bf[emu].j[index].bwb = "";
														}
													}
													// With df set, the game's display name e in GameList
													// is replaced by the database name c, but only when
													// c is non-empty.
													if (EmulatorRegistry.bf[emu].df & StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) != 0)
													{
														GameList.i[index].e = EmulatorRegistry.bf[emu].j[index].c;
													}
													// z is set from c and then, a few steps later, from
													// g. It ends up holding the description.
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].c;
													GameList.i[index].i = EmulatorRegistry.bf[emu].j[index].e;
													if (emu == 1000)
													{
														GameList.i[index].r = EmulatorRegistry.bf[emu].j[index].e;
													}
													GameList.i[index].f = EmulatorRegistry.bf[emu].j[index].bwb;
													GameList.i[index].g = EmulatorRegistry.bf[emu].j[index].i;
													GameList.i[index].h = EmulatorRegistry.bf[emu].j[index].h;
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].g;
												}
												// Every pass that fills a game sets its GameList w
												// to 90001. The cache read does the same, so cached
												// and fresh loads leave the same value.
												GameList.i[index].w = 90001;
											}
											else if (StringCompare.a(matchName, StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].e)), StringUtil.v(133), "..."), false) == 0)
											{
												// This branch is reached only when the part did not
												// equal the rom key. It tries the full game name e,
												// normalized the same way.
												matched = true;
												hasData = true;
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													EmulatorRegistry.bf[emu].dh++;
												}
												EmulatorRegistry.bf[emu].j[index].c = StringUtil.ba(row["Name"].ToString()) + BoolParser.b(emu, StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].d)), StringUtil.v(133), "..."), StringUtil.ba(row["Name"].ToString()));
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													EmulatorRegistry.bf[emu].j[index].e = StringUtil.@as(StringUtil.ba(row["category"].ToString()), StringUtil.v(160), " ");
													if (StringUtil.ai(EmulatorRegistry.bf[emu].j[index].e) < 2)
													{
														EmulatorRegistry.bf[emu].j[index].e = "";
													}
													EmulatorRegistry.bf[emu].j[index].h = hp(StringUtil.@as(StringUtil.ba(row["developer"].ToString()), StringUtil.v(160), " "));
													EmulatorRegistry.bf[emu].j[index].i = hp(StringUtil.@as(StringUtil.ba(row["publisher"].ToString()), StringUtil.v(160), " "));
													if (hasCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].k = StringUtil.@as(StringUtil.ba(row["cloneof"].ToString()), StringUtil.v(160), " ");
													}
													if (hasDeveloperCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].j = hp(StringUtil.@as(StringUtil.ba(row["developercloneof"].ToString()), StringUtil.v(160), " "));
													}
													EmulatorRegistry.bf[emu].j[index].f = StringUtil.@as(wf(StringUtil.ba(row["NumPlayers"].ToString())), StringUtil.v(160), " ");
												}
												descriptions[index] = StringUtil.ba(row["description"].ToString());
												descriptions[index] = StringUtil.@as(descriptions[index], "<br>", "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdt, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
												descriptions[index] = StringUtil.@as(descriptions[index], "[-LF-][-LF-][-LF-]", "[-LF-][-LF-]");
												descriptions[index] = nh(descriptions[index], "", "");
												EmulatorRegistry.bf[emu].j[index].g = descriptions[index];
												if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) == 0 & StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) == 0)
												{
													if (StringCompare.a(row["date"].ToString(), "", false) != 0)
													{
														EmulatorRegistry.bf[emu].j[index].bwb = YearFromDate(row["date"].ToString());
														if (StringCompare.a(StringUtil.aq(EmulatorRegistry.bf[emu].j[index].bwb, 1, 1), "0", false) == 0)
														{
															EmulatorRegistry.bf[emu].j[index].bwb = "";
														}
													}
													if (EmulatorRegistry.bf[emu].df & StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) != 0)
													{
														GameList.i[index].e = EmulatorRegistry.bf[emu].j[index].c;
													}
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].c;
													GameList.i[index].i = EmulatorRegistry.bf[emu].j[index].e;
													if (emu == 1000)
													{
														GameList.i[index].r = EmulatorRegistry.bf[emu].j[index].e;
													}
													GameList.i[index].f = EmulatorRegistry.bf[emu].j[index].bwb;
													GameList.i[index].g = EmulatorRegistry.bf[emu].j[index].i;
													GameList.i[index].h = EmulatorRegistry.bf[emu].j[index].h;
												}
												// In this branch, z is set to g outside the
												// list-source test, so it gets the description even
												// when cc, bz, ca or cb is set.
												GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].g;
												GameList.i[index].w = 90001;
											}
										}
									}
								}
								// matched is set only by the split pass, so this fallback and the
								// next one run after every column of a row that has not matched
								// yet. Each loops over all match columns, not just the current
								// one. Unlike the split pass, they fill every field and count dh
								// whatever cc, bz, ca and cb hold.
								if (!matched)
								{
									for (int otherColumn = 0; otherColumn <= lastColumn; otherColumn++)
									{
										string matchName = StringUtil.aj(StringUtil.ba(row[matchColumns[otherColumn]].ToString()));
										if (StringUtil.af(matchName, "(") > 1)
										{
											matchName = StringUtil.aq(matchName, 1, StringUtil.af(matchName, "(") - 1);
										}
										if (StringUtil.af(matchName, "[") > 1)
										{
											matchName = StringUtil.aq(matchName, 1, StringUtil.af(matchName, "[") - 1);
										}
										matchName = StringUtil.@as(StringUtil.ba(StringUtil.aj(BoolParser.d(matchName))), StringUtil.v(133), "...");
										int first = iv(matchName);
										int last = iw(matchName);
										for (index = first; index <= last; index++)
										{
											// An index past the end of j replaces j and
											// descriptions, through ArrayHelper.a, with arrays of
											// iw(matchName) + 1 slots. Because index never exceeds
											// iw(matchName), the writes that follow stay in range.
											if (index > StringUtil.bl(EmulatorRegistry.bf[emu].j))
											{
												EmulatorRegistry.bf[emu].j = (EmulatorRegistry.CachedEntry[])ArrayHelper.a(EmulatorRegistry.bf[emu].j, new EmulatorRegistry.CachedEntry[iw(matchName) + 1]);
												descriptions = (string[])ArrayHelper.a(descriptions, new string[iw(matchName) + 1]);
											}
											if (StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) == 0)
											{
												// For emu 1004, AppState.b is applied to both
												// matchName and the stored key a before they are
												// compared. The changed a stays in j and is later
												// written as the fifth field of the cache line.
												if (emu == 1004)
												{
													EmulatorRegistry.bf[emu].j[index].a = AppState.b(EmulatorRegistry.bf[emu].j[index].a, "");
													matchName = AppState.b(matchName, "");
												}
												// The trimmed row value is compared with the rom key
												// a. The next pass tries the game key b for rows
												// that still have not matched.
												if (StringCompare.a(matchName, StringUtil.aj(StringUtil.ba(EmulatorRegistry.bf[emu].j[index].a)), false) == 0)
												{
													EmulatorRegistry.bf[emu].dh++;
													hasData = true;
													EmulatorRegistry.bf[emu].j[index].c = StringUtil.@as(StringUtil.ba(row["Name"].ToString()), StringUtil.v(160), " ") + BoolParser.b(emu, StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].d)), StringUtil.v(133), "..."), StringUtil.ba(row["Name"].ToString()));
													EmulatorRegistry.bf[emu].j[index].e = StringUtil.@as(StringUtil.ba(row["category"].ToString()), StringUtil.v(160), " ");
													if (StringUtil.ai(EmulatorRegistry.bf[emu].j[index].e) < 2)
													{
														EmulatorRegistry.bf[emu].j[index].e = "";
													}
													EmulatorRegistry.bf[emu].j[index].h = hp(StringUtil.@as(StringUtil.ba(row["developer"].ToString()), StringUtil.v(160), " "));
													EmulatorRegistry.bf[emu].j[index].i = hp(StringUtil.@as(StringUtil.ba(row["publisher"].ToString()), StringUtil.v(160), " "));
													if (hasCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].k = StringUtil.@as(StringUtil.ba(row["cloneof"].ToString()), StringUtil.v(160), " ");
													}
													if (hasDeveloperCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].j = hp(StringUtil.@as(StringUtil.ba(row["developercloneof"].ToString()), StringUtil.v(160), " "));
													}
													EmulatorRegistry.bf[emu].j[index].f = StringUtil.@as(wf(StringUtil.ba(row["NumPlayers"].ToString())), StringUtil.v(160), " ");
													descriptions[index] = StringUtil.ba(row["description"].ToString());
													descriptions[index] = StringUtil.@as(descriptions[index], "<br>", "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdt, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], "[-LF-][-LF-][-LF-]", "[-LF-][-LF-]");
													descriptions[index] = nh(descriptions[index], "", "");
													EmulatorRegistry.bf[emu].j[index].g = descriptions[index];
													// Unlike the split pass, this pass stores the
													// YearFromDate result even when it starts with "0".
													if (StringCompare.a(row["date"].ToString(), "", false) != 0)
													{
														EmulatorRegistry.bf[emu].j[index].bwb = YearFromDate(row["date"].ToString());
													}
													if (EmulatorRegistry.bf[emu].df & StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) != 0)
													{
														GameList.i[index].e = EmulatorRegistry.bf[emu].j[index].c;
													}
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].c;
													GameList.i[index].i = EmulatorRegistry.bf[emu].j[index].e;
													if (emu == 1000)
													{
														GameList.i[index].r = EmulatorRegistry.bf[emu].j[index].e;
													}
													GameList.i[index].f = EmulatorRegistry.bf[emu].j[index].bwb;
													GameList.i[index].g = EmulatorRegistry.bf[emu].j[index].i;
													GameList.i[index].h = EmulatorRegistry.bf[emu].j[index].h;
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].g;
													GameList.i[index].w = 90001;
												}
											}
										}
									}
								}
								// This pass runs whenever the split pass found nothing, including
								// after the a-key pass has filled some games. It only touches
								// entries whose c is still empty, and it compares against the game
								// key b.
								if (!matched)
								{
									for (int otherColumn = 0; otherColumn <= lastColumn; otherColumn++)
									{
										string matchName = StringUtil.aj(StringUtil.ba(row[matchColumns[otherColumn]].ToString()));
										if (StringUtil.af(matchName, "(") > 1)
										{
											matchName = StringUtil.aq(matchName, 1, StringUtil.af(matchName, "(") - 1);
										}
										if (StringUtil.af(matchName, "[") > 1)
										{
											matchName = StringUtil.aq(matchName, 1, StringUtil.af(matchName, "[") - 1);
										}
										matchName = StringUtil.@as(StringUtil.ba(StringUtil.aj(BoolParser.d(matchName))), StringUtil.v(133), "...");
										int first = iv(matchName);
										int last = iw(matchName);
										for (index = first; index <= last; index++)
										{
											if (StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) == 0)
											{
												if (emu == 1004)
												{
													EmulatorRegistry.bf[emu].j[index].a = AppState.b(EmulatorRegistry.bf[emu].j[index].a, "");
													matchName = AppState.b(matchName, "");
													EmulatorRegistry.bf[emu].j[index].b = AppState.b(EmulatorRegistry.bf[emu].j[index].b, "");
												}
												// For emu 1004, the stored b has been passed through
												// AppState.b just before this comparison, in the
												// same way as a in the previous pass.
												if (StringCompare.a(matchName, StringUtil.aj(StringUtil.ba(EmulatorRegistry.bf[emu].j[index].b)), false) == 0)
												{
													EmulatorRegistry.bf[emu].dh++;
													hasData = true;
													EmulatorRegistry.bf[emu].j[index].c = StringUtil.@as(StringUtil.ba(row["Name"].ToString()), StringUtil.v(160), " ") + BoolParser.b(emu, StringUtil.@as(StringUtil.aj(StringUtil.ba(GameList.i[index].d)), StringUtil.v(133), "..."), StringUtil.ba(row["Name"].ToString()));
													EmulatorRegistry.bf[emu].j[index].e = StringUtil.@as(StringUtil.ba(row["category"].ToString()), StringUtil.v(160), " ");
													if (StringUtil.ai(EmulatorRegistry.bf[emu].j[index].e) < 2)
													{
														EmulatorRegistry.bf[emu].j[index].e = "";
													}
													EmulatorRegistry.bf[emu].j[index].h = hp(StringUtil.@as(StringUtil.ba(row["developer"].ToString()), StringUtil.v(160), " "));
													EmulatorRegistry.bf[emu].j[index].i = hp(StringUtil.@as(StringUtil.ba(row["publisher"].ToString()), StringUtil.v(160), " "));
													if (hasCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].k = StringUtil.@as(StringUtil.ba(row["cloneof"].ToString()), StringUtil.v(160), " ");
													}
													if (hasDeveloperCloneOf)
													{
														EmulatorRegistry.bf[emu].j[index].j = hp(StringUtil.@as(StringUtil.ba(row["developercloneof"].ToString()), StringUtil.v(160), " "));
													}
													EmulatorRegistry.bf[emu].j[index].f = StringUtil.@as(wf(StringUtil.ba(row["NumPlayers"].ToString())), StringUtil.v(160), " ");
													descriptions[index] = StringUtil.ba(row["description"].ToString());
													descriptions[index] = StringUtil.@as(descriptions[index], "<br>", "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdt, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cds, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], StringUtil.cdp, "[-LF-]");
													descriptions[index] = StringUtil.@as(descriptions[index], "[-LF-][-LF-][-LF-]", "[-LF-][-LF-]");
													descriptions[index] = nh(descriptions[index], "", "");
													EmulatorRegistry.bf[emu].j[index].g = descriptions[index];
													if (StringCompare.a(row["date"].ToString(), "", false) != 0)
													{
														EmulatorRegistry.bf[emu].j[index].bwb = YearFromDate(row["date"].ToString());
													}
													if (EmulatorRegistry.bf[emu].df & StringCompare.a(EmulatorRegistry.bf[emu].j[index].c, "", false) != 0)
													{
														GameList.i[index].e = EmulatorRegistry.bf[emu].j[index].c;
													}
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].c;
													GameList.i[index].i = EmulatorRegistry.bf[emu].j[index].e;
													if (emu == 1000)
													{
														GameList.i[index].r = EmulatorRegistry.bf[emu].j[index].e;
													}
													GameList.i[index].f = EmulatorRegistry.bf[emu].j[index].bwb;
													GameList.i[index].g = EmulatorRegistry.bf[emu].j[index].i;
													GameList.i[index].h = EmulatorRegistry.bf[emu].j[index].h;
													GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].g;
													GameList.i[index].w = 90001;
												}
											}
										}
									}
								}
							}
						}
					}
					// Each list pass runs after the database passes and rebuilds a and b for every
					// game. It then replaces b with the raw GameList d, so list entries are
					// matched on their name attribute against the unmodified rom name. For
					// example, a rom d of "sf2" matches an entry whose name attribute is "sf2".
					if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) != 0)
					{
						hw();
						jd();
						for (index = 1; index <= gameCount; index++)
						{
							string romName = GameList.i[index].d;
							string gameName = GameList.i[index].e;
							if (StringUtil.af(romName, "(") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "(") - 1);
							}
							if (StringUtil.af(romName, "[") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "[") - 1);
							}
							if (StringUtil.af(gameName, "(") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "(") - 1);
							}
							if (StringUtil.af(gameName, "[") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "[") - 1);
							}
							EmulatorRegistry.bf[emu].j[index].a = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(romName)), StringUtil.v(133), "..."));
							EmulatorRegistry.bf[emu].j[index].b = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(gameName)), StringUtil.v(133), "..."));
							if (StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) != 0)
							{
								EmulatorRegistry.bf[emu].j[index].b = GameList.i[index].d;
							}
						}
						// The whole file is read into memory and split on StringUtil.cdt. When
						// StringUtil.bl of the result is not above 1, parsing is skipped, and no
						// game is matched from this source.
						StreamReader datReader = FileHelper.dhn(EmulatorRegistry.bf[emu].cc);
						string[] datLines = StringUtil.ax(datReader.ReadToEnd(), StringUtil.cdt);
						datReader.Close();
						datReader.Dispose();
						// The table has a fixed 100001 slots, with slot 0 unused and entryCount
						// starting at 1. A list with more than 100000 entries indexes past the
						// end, and that throws into the outer catch.
						EmulatorRegistry.CachedEntry[] datEntries = new EmulatorRegistry.CachedEntry[100001];
						int entryCount = 1;
						if (StringUtil.bl(datLines) > 1)
						{
							for (int lineIndex = 0; lineIndex <= StringUtil.bl(datLines); lineIndex++)
							{
								// Tags are detected on a copy of the line with spaces removed, so
								// a start tag written with spaces after "<" is still noticed. The
								// value itself is always cut from the original text.
								if (StringUtil.af(StringUtil.@as(datLines[lineIndex], " ", ""), "<game") > 0)
								{
									int lastLine = StringUtil.bl(datLines);
									// From each start line, this inner loop reads forward and
									// fills the entry at entryCount until the closing tag. The
									// closing tag advances entryCount and ends the scan. The outer
									// loop still visits the lines in between, but only lines with
									// a start tag begin a new scan.
									for (int line = lineIndex; line <= lastLine; line++)
									{
										string text = datLines[line];
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<game") > 0)
										{
											// The name is cut from the original line between the
											// quote marks that the two StringUtil.ae searches
											// find. The end > start + 1 guard leaves it empty when
											// end - start is below 2, and unnamed entries are
											// skipped when matching.
											int start = StringUtil.af(text, "<game");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, "\"");
												start++;
												int end = StringUtil.ae(start, text, "\"");
												if (end > start + 1)
												{
													datEntries[entryCount].b = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<year>") > 0)
										{
											int start = StringUtil.af(text, "<year>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].bwb = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<genre>") > 0)
										{
											int start = StringUtil.af(text, "<genre>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].e = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<manufacturer>") > 0)
										{
											int start = StringUtil.af(text, "<manufacturer>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													// The manufacturer goes into both i and h. Since i
													// feeds the _Pub list and h feeds the _Dev list, the
													// same value appears in both.
													datEntries[entryCount].i = StringUtil.aa(StringUtil.aq(text, start, end - start));
													datEntries[entryCount].h = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "</game") > 0)
										{
											entryCount++;
											break;
										}
									}
								}
							}
							// entryCount starts at 1 and only grows, so this block always runs.
							// The table is cut to entryCount slots: with 5 entries parsed,
							// entryCount is 6, and slots 0 to 5 remain.
							if (entryCount > 0)
							{
								datEntries = (EmulatorRegistry.CachedEntry[])ArrayHelper.a(datEntries, new EmulatorRegistry.CachedEntry[entryCount - 1 + 1]);
								int lastEntry = entryCount - 1;
								for (int entry = 1; entry <= lastEntry; entry++)
								{
									// Entries without a name are never compared with games.
									if (StringCompare.a(datEntries[entry].b, "", false) == 0)
									{
										continue;
									}
									// Every named entry is compared with every game, and these
									// passes do not check c. A game that several entries or
									// sources match takes its fields from the last one, and dh is
									// counted once per match.
									int lastGame = StringUtil.bl(EmulatorRegistry.bf[emu].j);
									for (int game = 1; game <= lastGame; game++)
									{
										if (StringCompare.a(datEntries[entry].b, EmulatorRegistry.bf[emu].j[game].b, false) == 0)
										{
											EmulatorRegistry.bf[emu].j[game].bwb = datEntries[entry].bwb;
											EmulatorRegistry.bf[emu].j[game].e = datEntries[entry].e;
											EmulatorRegistry.bf[emu].j[game].i = datEntries[entry].i;
											EmulatorRegistry.bf[emu].j[game].h = datEntries[entry].h;
											// c takes the list name only when no database file was
											// accepted. Otherwise it keeps the database name set
											// earlier, which may be empty for a game the database
											// did not match.
											if (!isSqlite & !isAccess)
											{
												EmulatorRegistry.bf[emu].j[game].c = datEntries[entry].b;
											}
											hasData = true;
											// As in the database passes, z is set from c and then
											// from g, so it ends as the description. With no
											// database, that description is empty.
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].c;
											GameList.i[game].i = EmulatorRegistry.bf[emu].j[game].e;
											if (emu == 1000)
											{
												GameList.i[game].r = EmulatorRegistry.bf[emu].j[game].e;
											}
											GameList.i[game].f = EmulatorRegistry.bf[emu].j[game].bwb;
											GameList.i[game].g = EmulatorRegistry.bf[emu].j[game].i;
											GameList.i[game].h = EmulatorRegistry.bf[emu].j[game].h;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].g;
											GameList.i[game].w = 90001;
											EmulatorRegistry.bf[emu].dh++;
										}
									}
								}
							}
						}
					}
					// This format is found by "<software name" on the unstripped line, so spaces
					// inside that tag matter here. The publisher value fills both i and h, and the
					// entry ends at "</software".
					if (StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) != 0)
					{
						hw();
						jd();
						for (index = 1; index <= gameCount; index++)
						{
							string romName = GameList.i[index].d;
							string gameName = GameList.i[index].e;
							if (StringUtil.af(romName, "(") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "(") - 1);
							}
							if (StringUtil.af(romName, "[") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "[") - 1);
							}
							if (StringUtil.af(gameName, "(") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "(") - 1);
							}
							if (StringUtil.af(gameName, "[") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "[") - 1);
							}
							EmulatorRegistry.bf[emu].j[index].a = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(romName)), StringUtil.v(133), "..."));
							EmulatorRegistry.bf[emu].j[index].b = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(gameName)), StringUtil.v(133), "..."));
							if (StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) != 0)
							{
								EmulatorRegistry.bf[emu].j[index].b = GameList.i[index].d;
							}
						}
						StreamReader datReader = FileHelper.dhn(EmulatorRegistry.bf[emu].bz);
						string[] datLines = StringUtil.ax(datReader.ReadToEnd(), StringUtil.cdt);
						datReader.Close();
						datReader.Dispose();
						EmulatorRegistry.CachedEntry[] datEntries = new EmulatorRegistry.CachedEntry[100001];
						int entryCount = 1;
						if (StringUtil.bl(datLines) > 1)
						{
							for (int lineIndex = 0; lineIndex <= StringUtil.bl(datLines); lineIndex++)
							{
								if (StringUtil.af(datLines[lineIndex], "<software name") > 0)
								{
									int lastLine = StringUtil.bl(datLines);
									for (int line = lineIndex; line <= lastLine; line++)
									{
										string text = datLines[line];
										if (StringUtil.af(datLines[line], "<software name") > 0)
										{
											int start = StringUtil.af(text, "<software name");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, "\"");
												start++;
												int end = StringUtil.ae(start, text, "\"");
												if (end > start + 1)
												{
													datEntries[entryCount].b = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<year>") > 0)
										{
											int start = StringUtil.af(text, "<year>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].bwb = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<publisher>") > 0)
										{
											int start = StringUtil.af(text, "<publisher>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].i = StringUtil.aa(StringUtil.aq(text, start, end - start));
													datEntries[entryCount].h = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "</software") > 0)
										{
											entryCount++;
											break;
										}
									}
								}
							}
							if (entryCount > 0)
							{
								datEntries = (EmulatorRegistry.CachedEntry[])ArrayHelper.a(datEntries, new EmulatorRegistry.CachedEntry[entryCount - 1 + 1]);
								int lastEntry = entryCount - 1;
								for (int entry = 1; entry <= lastEntry; entry++)
								{
									if (StringCompare.a(datEntries[entry].b, "", false) == 0)
									{
										continue;
									}
									int lastGame = StringUtil.bl(EmulatorRegistry.bf[emu].j);
									for (int game = 1; game <= lastGame; game++)
									{
										if (StringCompare.a(datEntries[entry].b, EmulatorRegistry.bf[emu].j[game].b, false) == 0)
										{
											EmulatorRegistry.bf[emu].j[game].bwb = datEntries[entry].bwb;
											EmulatorRegistry.bf[emu].j[game].e = datEntries[entry].e;
											EmulatorRegistry.bf[emu].j[game].i = datEntries[entry].i;
											EmulatorRegistry.bf[emu].j[game].h = datEntries[entry].h;
											if (!isSqlite & !isAccess)
											{
												EmulatorRegistry.bf[emu].j[game].c = datEntries[entry].b;
											}
											hasData = true;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].c;
											GameList.i[game].i = EmulatorRegistry.bf[emu].j[game].e;
											if (emu == 1000)
											{
												GameList.i[game].r = EmulatorRegistry.bf[emu].j[game].e;
											}
											GameList.i[game].f = EmulatorRegistry.bf[emu].j[game].bwb;
											GameList.i[game].g = EmulatorRegistry.bf[emu].j[game].i;
											GameList.i[game].h = EmulatorRegistry.bf[emu].j[game].h;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].g;
											GameList.i[game].w = 90001;
											EmulatorRegistry.bf[emu].dh++;
										}
									}
								}
							}
						}
					}
					// This format uses "<game name" on the unstripped line, with manufacturer
					// filling i and h. It ends at "</game", and the text is split a second time
					// when the first split gives too few parts.
					if (StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) != 0)
					{
						hw();
						jd();
						for (index = 1; index <= gameCount; index++)
						{
							string romName = GameList.i[index].d;
							string gameName = GameList.i[index].e;
							if (StringUtil.af(romName, "(") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "(") - 1);
							}
							if (StringUtil.af(romName, "[") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "[") - 1);
							}
							if (StringUtil.af(gameName, "(") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "(") - 1);
							}
							if (StringUtil.af(gameName, "[") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "[") - 1);
							}
							EmulatorRegistry.bf[emu].j[index].a = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(romName)), StringUtil.v(133), "..."));
							EmulatorRegistry.bf[emu].j[index].b = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(gameName)), StringUtil.v(133), "..."));
							if (StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) != 0)
							{
								EmulatorRegistry.bf[emu].j[index].b = GameList.i[index].d;
							}
						}
						StreamReader datReader = FileHelper.dhn(EmulatorRegistry.bf[emu].ca);
						string datText = datReader.ReadToEnd();
						string[] datLines = StringUtil.ax(datText, StringUtil.cdt);
						datReader.Close();
						datReader.Dispose();
						EmulatorRegistry.CachedEntry[] datEntries = new EmulatorRegistry.CachedEntry[100001];
						int entryCount = 1;
						// When the StringUtil.cdt split gives StringUtil.bl of 1 or less, the
						// whole text is split on StringUtil.cds instead before parsing.
						if (StringUtil.bl(datLines) <= 1)
						{
							datLines = StringUtil.ax(datText, StringUtil.cds);
						}
						if (StringUtil.bl(datLines) > 1)
						{
							for (int lineIndex = 0; lineIndex <= StringUtil.bl(datLines); lineIndex++)
							{
								if (StringUtil.af(datLines[lineIndex], "<game name") > 0)
								{
									int lastLine = StringUtil.bl(datLines);
									for (int line = lineIndex; line <= lastLine; line++)
									{
										string text = datLines[line];
										if (StringUtil.af(datLines[line], "<game name") > 0)
										{
											int start = StringUtil.af(text, "<game name");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, "\"");
												start++;
												int end = StringUtil.ae(start, text, "\"");
												if (end > start + 1)
												{
													datEntries[entryCount].b = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<year>") > 0)
										{
											int start = StringUtil.af(text, "<year>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].bwb = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<manufacturer>") > 0)
										{
											int start = StringUtil.af(text, "<manufacturer>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].i = StringUtil.aa(StringUtil.aq(text, start, end - start));
													datEntries[entryCount].h = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "</game") > 0)
										{
											entryCount++;
											break;
										}
									}
								}
							}
							if (entryCount > 0)
							{
								datEntries = (EmulatorRegistry.CachedEntry[])ArrayHelper.a(datEntries, new EmulatorRegistry.CachedEntry[entryCount - 1 + 1]);
								int lastEntry = entryCount - 1;
								for (int entry = 1; entry <= lastEntry; entry++)
								{
									if (StringCompare.a(datEntries[entry].b, "", false) == 0)
									{
										continue;
									}
									int lastGame = StringUtil.bl(EmulatorRegistry.bf[emu].j);
									for (int game = 1; game <= lastGame; game++)
									{
										if (StringCompare.a(datEntries[entry].b, EmulatorRegistry.bf[emu].j[game].b, false) == 0)
										{
											EmulatorRegistry.bf[emu].j[game].bwb = datEntries[entry].bwb;
											EmulatorRegistry.bf[emu].j[game].e = datEntries[entry].e;
											EmulatorRegistry.bf[emu].j[game].i = datEntries[entry].i;
											EmulatorRegistry.bf[emu].j[game].h = datEntries[entry].h;
											if (!isSqlite & !isAccess)
											{
												EmulatorRegistry.bf[emu].j[game].c = datEntries[entry].b;
											}
											hasData = true;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].c;
											GameList.i[game].i = EmulatorRegistry.bf[emu].j[game].e;
											if (emu == 1000)
											{
												GameList.i[game].r = EmulatorRegistry.bf[emu].j[game].e;
											}
											GameList.i[game].f = EmulatorRegistry.bf[emu].j[game].bwb;
											GameList.i[game].g = EmulatorRegistry.bf[emu].j[game].i;
											GameList.i[game].h = EmulatorRegistry.bf[emu].j[game].h;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].g;
											GameList.i[game].w = 90001;
											EmulatorRegistry.bf[emu].dh++;
										}
									}
								}
							}
						}
					}
					// This format uses "<machine name" and "</machine", with the same second split
					// on StringUtil.cds. It runs last of the four list sources, so its values win
					// for any game it matches.
					if (StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) != 0)
					{
						hw();
						jd();
						for (index = 1; index <= gameCount; index++)
						{
							string romName = GameList.i[index].d;
							string gameName = GameList.i[index].e;
							if (StringUtil.af(romName, "(") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "(") - 1);
							}
							if (StringUtil.af(romName, "[") > 1)
							{
								romName = StringUtil.aq(romName, 1, StringUtil.af(romName, "[") - 1);
							}
							if (StringUtil.af(gameName, "(") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "(") - 1);
							}
							if (StringUtil.af(gameName, "[") > 1)
							{
								gameName = StringUtil.aq(gameName, 1, StringUtil.af(gameName, "[") - 1);
							}
							EmulatorRegistry.bf[emu].j[index].a = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(romName)), StringUtil.v(133), "..."));
							EmulatorRegistry.bf[emu].j[index].b = StringUtil.aj(StringUtil.@as(StringUtil.ba(BoolParser.d(gameName)), StringUtil.v(133), "..."));
							if (StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) != 0)
							{
								EmulatorRegistry.bf[emu].j[index].b = GameList.i[index].d;
							}
						}
						StreamReader datReader = FileHelper.dhn(EmulatorRegistry.bf[emu].cb);
						string datText = datReader.ReadToEnd();
						string[] datLines = StringUtil.ax(datText, StringUtil.cdt);
						datReader.Close();
						datReader.Dispose();
						EmulatorRegistry.CachedEntry[] datEntries = new EmulatorRegistry.CachedEntry[100001];
						int entryCount = 1;
						if (StringUtil.bl(datLines) <= 1)
						{
							datLines = StringUtil.ax(datText, StringUtil.cds);
						}
						if (StringUtil.bl(datLines) > 1)
						{
							for (int lineIndex = 0; lineIndex <= StringUtil.bl(datLines); lineIndex++)
							{
								if (StringUtil.af(datLines[lineIndex], "<machine name") > 0)
								{
									int lastLine = StringUtil.bl(datLines);
									for (int line = lineIndex; line <= lastLine; line++)
									{
										string text = datLines[line];
										if (StringUtil.af(datLines[line], "<machine name") > 0)
										{
											int start = StringUtil.af(text, "<machine name");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, "\"");
												start++;
												int end = StringUtil.ae(start, text, "\"");
												if (end > start + 1)
												{
													datEntries[entryCount].b = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<year>") > 0)
										{
											int start = StringUtil.af(text, "<year>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].bwb = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "<manufacturer>") > 0)
										{
											int start = StringUtil.af(text, "<manufacturer>");
											if (start > 0)
											{
												start = StringUtil.ae(start, text, ">");
												start++;
												int end = StringUtil.ae(start, text, "<");
												if (end > start + 1)
												{
													datEntries[entryCount].i = StringUtil.aa(StringUtil.aq(text, start, end - start));
													datEntries[entryCount].h = StringUtil.aa(StringUtil.aq(text, start, end - start));
												}
											}
										}
										if (StringUtil.af(StringUtil.@as(datLines[line], " ", ""), "</machine") > 0)
										{
											entryCount++;
											break;
										}
									}
								}
							}
							if (entryCount > 0)
							{
								datEntries = (EmulatorRegistry.CachedEntry[])ArrayHelper.a(datEntries, new EmulatorRegistry.CachedEntry[entryCount - 1 + 1]);
								int lastEntry = entryCount - 1;
								for (int entry = 1; entry <= lastEntry; entry++)
								{
									if (StringCompare.a(datEntries[entry].b, "", false) == 0)
									{
										continue;
									}
									int lastGame = StringUtil.bl(EmulatorRegistry.bf[emu].j);
									for (int game = 1; game <= lastGame; game++)
									{
										if (StringCompare.a(datEntries[entry].b, EmulatorRegistry.bf[emu].j[game].b, false) == 0)
										{
											EmulatorRegistry.bf[emu].j[game].bwb = datEntries[entry].bwb;
											EmulatorRegistry.bf[emu].j[game].e = datEntries[entry].e;
											EmulatorRegistry.bf[emu].j[game].i = datEntries[entry].i;
											EmulatorRegistry.bf[emu].j[game].h = datEntries[entry].h;
											if (!isSqlite & !isAccess)
											{
												EmulatorRegistry.bf[emu].j[game].c = datEntries[entry].b;
											}
											hasData = true;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].c;
											GameList.i[game].i = EmulatorRegistry.bf[emu].j[game].e;
											if (emu == 1000)
											{
												GameList.i[game].r = EmulatorRegistry.bf[emu].j[game].e;
											}
											GameList.i[game].f = EmulatorRegistry.bf[emu].j[game].bwb;
											GameList.i[game].g = EmulatorRegistry.bf[emu].j[game].i;
											GameList.i[game].h = EmulatorRegistry.bf[emu].j[game].h;
											GameList.i[game].z = EmulatorRegistry.bf[emu].j[game].g;
											GameList.i[game].w = 90001;
											EmulatorRegistry.bf[emu].dh++;
										}
									}
								}
							}
						}
					}
					// useCache is always false inside this block, so only hasData decides between
					// writing the cache files and writing the no-data marker.
					if (hasData & !useCache)
					{
						StreamWriter cacheWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcache");
						StreamWriter iniWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcacheini");
						for (index = 1; index <= gameCount; index++)
						{
							// Each game gets an [Item_n] section with the cleaned description,
							// RomNameWOExt from d, RomName from p, and Name from c. Games with no
							// match still get a section with empty values.
							iniWriter.WriteLine("[Item_" + index.ToString() + "]");
							iniWriter.WriteLine("Description=" + descriptions[index]);
							iniWriter.WriteLine("RomNameWOExt=" + GameList.i[index].d);
							iniWriter.WriteLine("RomName=" + GameList.i[index].p);
							iniWriter.WriteLine("Name=" + EmulatorRegistry.bf[emu].j[index].c);
							// Each line holds 11 fields joined by "-||-||-". fields[0] is e and
							// fields[1] is always empty. fields[2] to fields[10] are h, i, a, c,
							// wf(f), bwb, g, k and j. The cache read maps exactly these positions,
							// and lines follow the game order from 1 to gameCount.
							string cacheEntry = "";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].e + "-||-||-";
							cacheEntry += "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].h + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].i + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].a + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].c + "-||-||-";
							cacheEntry = cacheEntry + wf(EmulatorRegistry.bf[emu].j[index].f) + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].bwb + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].g + "-||-||-";
							cacheEntry = cacheEntry + EmulatorRegistry.bf[emu].j[index].k + "-||-||-";
							cacheEntry += EmulatorRegistry.bf[emu].j[index].j;
							cacheWriter.WriteLine(cacheEntry);
						}
						// The five list files are deleted after the new cache is written, so the
						// hasData block below rebuilds them from this load instead of reading
						// outdated ones.
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Cat.dbcache"))
						{
							FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Cat.dbcache");
						}
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Yr.dbcache"))
						{
							FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Yr.dbcache");
						}
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Dev.dbcache"))
						{
							FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Dev.dbcache");
						}
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Pub.dbcache"))
						{
							FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Pub.dbcache");
						}
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Ply.dbcache"))
						{
							FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Ply.dbcache");
						}
						// The same marker step used above runs again on a copy before the
						// biography goes into the [CONFIGURATION] section at the end of the
						// .dbcacheini file.
						string biography = EmulatorRegistry.bf[emu].s;
						biography = StringUtil.@as(biography, StringUtil.cdt, "[-LF-]");
						biography = StringUtil.@as(biography, StringUtil.cds, "[-LF-]");
						biography = StringUtil.@as(biography, StringUtil.cdp, "[-LF-]");
						iniWriter.WriteLine("[CONFIGURATION]");
						iniWriter.WriteLine("Biography=" + biography);
						cacheWriter.Flush();
						cacheWriter.Close();
						cacheWriter.Dispose();
						iniWriter.Flush();
						iniWriter.Close();
						iniWriter.Dispose();
					}
					else
					{
						// With no match at all, cy is cleared and a .dbcachenodata file containing
						// "NODATA" is written. Together with the keys stored earlier, this lets
						// the next call with the same source and count skip loading.
						EmulatorRegistry.bf[emu].cy = "";
						StreamWriter noDataWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcachenodata");
						noDataWriter.WriteLine("NODATA");
						noDataWriter.Flush();
						noDataWriter.Close();
						noDataWriter.Dispose();
						// An old .dbcache is removed so it cannot pass the cache test next time. A
						// failed delete is ignored, and the marker is still in place.
						if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcache"))
						{
							try
							{
								FileHelper.dhl(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcache");
							}
							catch (Exception)
							{
							}
						}
					}
					// gameTable is passed to BitmapHelper.a only when none of cc, bz, ca and cb is
					// set.
					if (!(StringCompare.a(EmulatorRegistry.bf[emu].cc, "", false) != 0 | StringCompare.a(EmulatorRegistry.bf[emu].bz, "", false) != 0 | StringCompare.a(EmulatorRegistry.bf[emu].ca, "", false) != 0 | StringCompare.a(EmulatorRegistry.bf[emu].cb, "", false) != 0))
					{
						BitmapHelper.a(ref gameTable);
					}
				}
				// The cache read marks data as found without checking the contents, so the five
				// lists are built or loaded even from an empty cache file.
				if (useCache)
				{
					hw();
					hasData = true;
					ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + ".dbcache");
					string cacheText = ask.ReadToEnd();
					ask.Close();
					ask.Dispose();
					// Occurrences of StringUtil.v(160) are turned into spaces before the text is
					// split into lines, and empty lines are dropped.
					string[] cacheLines = cacheText.Replace(StringUtil.v(160), " ").Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
					index = 1;
					// Lines are placed into j from index 1 in file order, matching the order in
					// which they were written. A file with more lines than j has slots, or a line
					// with fewer than 11 fields, throws into the outer catch.
					foreach (string cacheLine in cacheLines)
					{
						string[] fields = StringUtil.ax(cacheLine, "-||-||-");
						EmulatorRegistry.bf[emu].j[index].e = fields[0];
						EmulatorRegistry.bf[emu].j[index].h = fields[2];
						EmulatorRegistry.bf[emu].j[index].i = fields[3];
						EmulatorRegistry.bf[emu].j[index].a = fields[4];
						EmulatorRegistry.bf[emu].j[index].c = fields[5];
						EmulatorRegistry.bf[emu].j[index].f = fields[6];
						EmulatorRegistry.bf[emu].j[index].bwb = fields[7];
						EmulatorRegistry.bf[emu].j[index].g = fields[8];
						EmulatorRegistry.bf[emu].j[index].k = fields[9];
						EmulatorRegistry.bf[emu].j[index].j = fields[10];
						// The cache path copies the same fields to GameList as a fresh load does,
						// and z again ends as g. It does not apply the df name replacement or the
						// database name to GameList e.
						GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].c;
						GameList.i[index].i = EmulatorRegistry.bf[emu].j[index].e;
						if (emu == 1000)
						{
							GameList.i[index].r = EmulatorRegistry.bf[emu].j[index].e;
						}
						GameList.i[index].f = EmulatorRegistry.bf[emu].j[index].bwb;
						GameList.i[index].h = EmulatorRegistry.bf[emu].j[index].h;
						GameList.i[index].g = EmulatorRegistry.bf[emu].j[index].i;
						GameList.i[index].z = EmulatorRegistry.bf[emu].j[index].g;
						GameList.i[index].w = 90001;
						index++;
					}
					// With 120 cache lines, index ends at 121, so dh becomes 120, one count per
					// line read.
					EmulatorRegistry.bf[emu].dh = index - 1;
				}
				// Each of the five lists is loaded from its file when that file passes the
				// FileHelper.dhm check. Otherwise it is built from j, stored at slots 1 onward
				// with slot 0 unused, and written to its file for the next call.
				if (hasData)
				{
					AppState.ca = true;
					int lastIndex = StringUtil.bl(EmulatorRegistry.bf[emu].j);
					EmulatorRegistry.bf[emu].br = true;
					// One buffer is shared by all five builds. Each build writes from slot 1 and
					// reads only up to its own uniqueCount, so leftovers from an earlier build are
					// never read.
					string[] uniqueValues = new string[lastIndex + 1];
					// The year list is built from bwb.
					if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_YR.dbcache"))
					{
						ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_YR.dbcache");
						string[] cachedValues = ask.ReadToEnd().Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
						ask.Close();
						ask.Dispose();
						// Values read from the file go to slots 1 onward, which keeps the slot
						// layout of a built list.
						EmulatorRegistry.bf[emu].ad = new string[StringUtil.bl(cachedValues) + 1 + 1];
						int lastCached = StringUtil.bl(cachedValues);
						for (index = 0; index <= lastCached; index++)
						{
							EmulatorRegistry.bf[emu].ad[index + 1] = cachedValues[index];
						}
					}
					else
					{
						string[] sortedValues = new string[lastIndex + 1];
						for (index = 1; index <= lastIndex; index++)
						{
							sortedValues[index] = EmulatorRegistry.bf[emu].j[index].bwb;
						}
						// Array.Sort with the default string comparer uses culture-sensitive
						// ordering. Equal values end up side by side, which the duplicate test
						// below depends on.
						Array.Sort(sortedValues);
						string previous = "";
						int uniqueCount = 0;
						for (index = 0; index <= lastIndex; index++)
						{
							// A value is kept only when it differs from the last kept value and is
							// not empty. For example, years "1985", "", "1982" and "1985" sort to
							// "", "1982", "1985", "1985", which gives uniqueCount 2 with slot 1
							// holding "1982" and slot 2 holding "1985".
							if (StringCompare.a(previous, sortedValues[index], false) != 0 & StringCompare.a(sortedValues[index], "", false) != 0)
							{
								uniqueCount++;
								uniqueValues[uniqueCount] = sortedValues[index];
								previous = sortedValues[index];
							}
						}
						// The array has uniqueCount + 1 slots, so with two distinct years it has
						// length 3 and slot 0 unused.
						EmulatorRegistry.bf[emu].ad = new string[uniqueCount + 1];
						StreamWriter listWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_YR.dbcache");
						for (index = 1; index <= uniqueCount; index++)
						{
							listWriter.WriteLine(uniqueValues[index]);
							EmulatorRegistry.bf[emu].ad[index] = uniqueValues[index];
						}
						listWriter.Close();
						listWriter.Dispose();
					}
					// The _Pub list is built from i, the field that holds the publisher column or
					// the list manufacturer or publisher.
					if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Pub.dbcache"))
					{
						ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Pub.dbcache");
						string[] cachedValues = ask.ReadToEnd().Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
						EmulatorRegistry.bf[emu].ac = new string[StringUtil.bl(cachedValues) + 1 + 1];
						int lastCached = StringUtil.bl(cachedValues);
						for (index = 0; index <= lastCached; index++)
						{
							EmulatorRegistry.bf[emu].ac[index + 1] = cachedValues[index];
						}
						ask.Close();
						ask.Dispose();
					}
					else
					{
						string[] sortedValues = new string[lastIndex + 1];
						for (index = 1; index <= lastIndex; index++)
						{
							sortedValues[index] = EmulatorRegistry.bf[emu].j[index].i;
						}
						Array.Sort(sortedValues);
						string previous = "";
						int uniqueCount = 0;
						for (index = 0; index <= lastIndex; index++)
						{
							if (StringCompare.a(previous, sortedValues[index], false) != 0 & StringCompare.a(sortedValues[index], "", false) != 0)
							{
								uniqueCount++;
								uniqueValues[uniqueCount] = sortedValues[index];
								previous = sortedValues[index];
							}
						}
						EmulatorRegistry.bf[emu].ac = new string[uniqueCount + 1];
						StreamWriter listWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Pub.dbcache");
						for (index = 1; index <= uniqueCount; index++)
						{
							listWriter.WriteLine(uniqueValues[index]);
							EmulatorRegistry.bf[emu].ac[index] = uniqueValues[index];
						}
						listWriter.Close();
						listWriter.Dispose();
					}
					// The _Dev list is built from h.
					if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Dev.dbcache"))
					{
						ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Dev.dbcache");
						string[] cachedValues = ask.ReadToEnd().Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
						EmulatorRegistry.bf[emu].ab = new string[StringUtil.bl(cachedValues) + 1 + 1];
						int lastCached = StringUtil.bl(cachedValues);
						for (index = 0; index <= lastCached; index++)
						{
							EmulatorRegistry.bf[emu].ab[index + 1] = cachedValues[index];
						}
						ask.Close();
						ask.Dispose();
					}
					else
					{
						string[] sortedValues = new string[lastIndex + 1];
						for (index = 1; index <= lastIndex; index++)
						{
							sortedValues[index] = EmulatorRegistry.bf[emu].j[index].h;
						}
						Array.Sort(sortedValues);
						string previous = "";
						int uniqueCount = 0;
						for (index = 0; index <= lastIndex; index++)
						{
							if (StringCompare.a(previous, sortedValues[index], false) != 0 & StringCompare.a(sortedValues[index], "", false) != 0)
							{
								uniqueCount++;
								uniqueValues[uniqueCount] = sortedValues[index];
								previous = sortedValues[index];
							}
						}
						EmulatorRegistry.bf[emu].ab = new string[uniqueCount + 1];
						StreamWriter listWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Dev.dbcache");
						for (index = 1; index <= uniqueCount; index++)
						{
							listWriter.WriteLine(uniqueValues[index]);
							EmulatorRegistry.bf[emu].ab[index] = uniqueValues[index];
						}
						listWriter.Close();
						listWriter.Dispose();
					}
					// The player list is built from f. The file checked here is "_ply" while the
					// file written is "_Ply". Windows file lookups ignore letter case, so both
					// names reach the same file there, and the same applies to "_cat" and "_Cat".
					if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_ply.dbcache"))
					{
						ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_ply.dbcache");
						string[] cachedValues = ask.ReadToEnd().Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
						EmulatorRegistry.bf[emu].ae = new string[StringUtil.bl(cachedValues) + 1 + 1];
						int lastCached = StringUtil.bl(cachedValues);
						for (index = 0; index <= lastCached; index++)
						{
							EmulatorRegistry.bf[emu].ae[index + 1] = cachedValues[index];
						}
						ask.Close();
						ask.Dispose();
					}
					else
					{
						string[] sortedValues = new string[lastIndex + 1];
						for (index = 1; index <= lastIndex; index++)
						{
							sortedValues[index] = EmulatorRegistry.bf[emu].j[index].f;
						}
						Array.Sort(sortedValues);
						string previous = "";
						int uniqueCount = 0;
						for (index = 0; index <= lastIndex; index++)
						{
							if (StringCompare.a(previous, sortedValues[index], false) != 0 & StringCompare.a(sortedValues[index], "", false) != 0)
							{
								uniqueCount++;
								uniqueValues[uniqueCount] = sortedValues[index];
								previous = sortedValues[index];
							}
						}
						EmulatorRegistry.bf[emu].ae = new string[uniqueCount + 1];
						StreamWriter listWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Ply.dbcache");
						for (index = 1; index <= uniqueCount; index++)
						{
							listWriter.WriteLine(uniqueValues[index]);
							EmulatorRegistry.bf[emu].ae[index] = uniqueValues[index];
						}
						listWriter.Close();
						listWriter.Dispose();
					}
					// The _Cat list is built from e, which is empty when the category was shorter
					// than two characters.
					if (FileHelper.dhm(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_cat.dbcache"))
					{
						ask = FileHelper.dhn(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_cat.dbcache");
						string[] cachedValues = ask.ReadToEnd().Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
						EmulatorRegistry.bf[emu].z = new string[StringUtil.bl(cachedValues) + 1 + 1];
						int lastCached = StringUtil.bl(cachedValues);
						for (index = 0; index <= lastCached; index++)
						{
							EmulatorRegistry.bf[emu].z[index + 1] = cachedValues[index];
						}
						ask.Close();
						ask.Dispose();
					}
					else
					{
						string[] sortedValues = new string[lastIndex + 1];
						for (index = 1; index <= lastIndex; index++)
						{
							sortedValues[index] = EmulatorRegistry.bf[emu].j[index].e;
						}
						Array.Sort(sortedValues);
						string previous = "";
						int uniqueCount = 0;
						for (index = 0; index <= lastIndex; index++)
						{
							if (StringCompare.a(previous, sortedValues[index], false) != 0 & StringCompare.a(sortedValues[index], "", false) != 0)
							{
								uniqueCount++;
								uniqueValues[uniqueCount] = sortedValues[index];
								previous = sortedValues[index];
							}
						}
						EmulatorRegistry.bf[emu].z = new string[uniqueCount + 1];
						StreamWriter listWriter = FileHelper.a(AppState.car + "\\DATA\\EMU_" + emu.ToString() + "_Cat.dbcache");
						for (index = 1; index <= uniqueCount; index++)
						{
							listWriter.WriteLine(uniqueValues[index]);
							EmulatorRegistry.bf[emu].z[index] = uniqueValues[index];
						}
						listWriter.Close();
						listWriter.Dispose();
					}
				}
				else
				{
					// With nothing matched, every list is given zero length and cy is cleared, the
					// same state the catch below leaves.
					EmulatorRegistry.bf[emu].z = new string[0];
					EmulatorRegistry.bf[emu].ab = new string[0];
					EmulatorRegistry.bf[emu].ac = new string[0];
					EmulatorRegistry.bf[emu].ad = new string[0];
					EmulatorRegistry.bf[emu].ae = new string[0];
					EmulatorRegistry.bf[emu].cy = "";
				}
			}
			catch (Exception ex)
			{
				// Any failure ends here, including a checked overflow, an index past the fixed
				// tables or the cache arrays, a failed query or file read, and a malformed cache
				// line. The message and stack trace go to FileHelper.h, and the emulator is left
				// with empty lists and no cy. Execution then continues to the final calls.
				FileHelper.h(ex.Message + StringUtil.cdt + ex.StackTrace);
				EmulatorRegistry.bf[emu].z = new string[0];
				EmulatorRegistry.bf[emu].ab = new string[0];
				EmulatorRegistry.bf[emu].ac = new string[0];
				EmulatorRegistry.bf[emu].ad = new string[0];
				EmulatorRegistry.bf[emu].ae = new string[0];
				EmulatorRegistry.bf[emu].cy = "";
			}
			// hs() runs after every fresh load, including one that ended in the catch, but never
			// after a cache read that completed or that failed after useCache was set.
			if (!useCache)
			{
				hs();
			}
			// bw(emu) runs after the cache path, a fresh load and the catch. Only the no-data
			// early return skips it.
			bw(emu);
		}
	}

	/// <summary>
	/// Reduces date text to a year string, and returns "" when the text is not a year. Callers pass
	/// row["date"].ToString() only after checking that it is not "", so text is never null here.
	/// </summary>
	private static string YearFromDate(string text)
	{
		DateTime parsed;
		// DateTime.TryParse with no culture argument uses the current culture. A value such as
		// "1994-03-03" parses and gives "1994". Year.ToString() has no leading zeros, so a parsed
		// year 1 gives "1".
		if (DateTime.TryParse(text, out parsed))
		{
			return parsed.Year.ToString();
		}
		// A bare year, as the XML lists give it, is the year itself.
		int year;
		// Four characters that int.TryParse accepts are returned unchanged after trimming. "0123"
		// comes back as "0123", which the split pass then clears because it starts with "0".
		// "-123" also has four characters and is returned as it is.
		if (text.Trim().Length == 4 && int.TryParse(text.Trim(), out year))
		{
			return text.Trim();
		}
		// Anything else, such as "19xx" or "unknown", gives "", so no year is stored for that
		// game.
		return "";
	}
}

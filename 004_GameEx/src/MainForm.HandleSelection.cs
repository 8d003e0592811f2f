/*
 * Dispatches a confirmed selection in the front end. It reads the entry at
 * GameList.i[AppState.oq], the pending key name in ChatState.bf and the view number in
 * AppState.te, and turns them into a view switch through iq, a state change, or a launch. The work
 * runs in three stages. Gates return early first. A loop then handles view-specific cases and
 * start-page commands. After it comes either a chain of command strings taken from the entry's p
 * field or per-item handling, with a MAME launch as the fallback. Almost all state is static
 * fields shared with the rest of MainForm. AppState.mr marks a selection in progress: it is raised
 * before launches and cleared when one is abandoned.
 */
using System;
using System.Windows.Forms;

public partial class MainForm : Form
{
	/// <summary>
	/// Acts on the entry at GameList.i[AppState.oq] once the user confirms it. forceSelect gets
	/// past the early gate below. keepView skips ql(). The loop body only repeats for
	/// "-|-LastConsole-|-". Every other path either returns or breaks out, and the flags decide
	/// where a break lands.
	/// </summary>
	private void HandleSelection(bool forceSelect, bool keepView)
	{
		// launchInfo is filled only in the MAME launch at the very end; every other path returns
		// before it is touched.
		Launcher.LaunchInfo launchInfo = default(Launcher.LaunchInfo);
		// canSelect starts true, and true means stop. The gate below returns while canSelect is
		// true and forceSelect is false, so without forceSelect the method goes on only when the
		// narrowing sets canSelect to false.
		bool canSelect = true;
		// The narrowing is considered only when a key name is pending in ChatState.bf, mr is
		// already set, or the view is 2010.
		if (StringCompare.a(ChatState.bf, "", false) != 0 || AppState.mr || AppState.te == 2010)
		{
			// canSelect can only be narrowed while no dialog shows, tf is not 50 and ng is 5.
			if (!AppState.UpdateInfo.a && AppState.te != 50 && AppState.nf == 5)
			{
				// Example: no dialog, te 10, nf 5, pz 1 and ea true gives true unless sn and sv
				// are both set, so the method returns. With pz 2 the value is false, and the
				// selection goes on into the loop.
				canSelect = (AppState.pz == 1 && AppState.ea) & !(AppState.sn & AppState.sv);
			}
		}
		bool searchView = GameList.t[2010].b & AppState.te == 2010;
		if (canSelect & !forceSelect & !(searchView & false))
		{
			return;
		}
		// itemCommand and itemCategory are reread from the entry's p and r on every pass and keep
		// the last pass's values after the loop, where the command chains compare them. launchMame
		// and otherItem record which break ended the loop. A break with neither set comes from a
		// start-page command the in-loop chain did not match.
		string itemCommand = "";
		string itemCategory = "";
		bool launchMame = false;
		bool otherItem = false;
		while (true)
		{
			// View 2010 is handed entirely to sm() (build B wrote sn, A's letters less one) on every pass.
			if (AppState.te == 2010)
			{
				sm();
				return;
			}
			itemCommand = GameList.i[AppState.oq].p;
			itemCategory = GameList.i[AppState.oq].r;
			// Goes on only when og is exactly 0.0 and pz is 2, or when sn, sv and mr are all set.
			// For example, og 0.0 with pz 1 returns here unless all three flags hold.
			if ((AppState.og != 0.0 || AppState.pz != 2) && !(AppState.sn & AppState.sv & AppState.mr))
			{
				return;
			}
			// ql() runs once per pass unless keepView is set, so a -|-LastConsole-|- repeat calls
			// it a second time.
			if (!keepView)
			{
				ql();
			}
			// The navigation hooks run only when ScrollState.w is exactly 1.0 and either mr is set
			// or the sn/sv/BIGIMAGES combination does not hold. qq() is chosen when si is set and
			// neither by nor sn is set; otherwise HandleNavigationKeys() runs.
			if (!(AppState.sn & (AppState.sv || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0)) || AppState.mr)
			{
				if (ScrollState.w == 1.0)
				{
					if ((AppState.si && !AppState.by) & !AppState.sn)
					{
						qq();
					}
					else
					{
						HandleNavigationKeys();
					}
				}
			}
			// A RECORDX key in any of the listed views calls ny() and opens view 25, whatever the
			// selected entry is.
			if (StringCompare.a(ChatState.bf, "RECORDX", false) == 0)
			{
				if (AppState.te == 20 || AppState.te == 222 || AppState.te == 223 || AppState.te == 224
					|| AppState.te == 225 || AppState.te == 226 || AppState.te == 227 || AppState.te == 2227
					|| AppState.te == 2220 || AppState.te == 2221 || AppState.te == 2222 || AppState.te == 2223
					|| AppState.te == 2228 || AppState.te == 228 || AppState.te == 2224 || AppState.te == 2225
					|| AppState.te == 2226 || AppState.te == 220 || AppState.te == 228 || AppState.te == 21)
				{
					ny();
					iq(25, true, false, true);
					return;
				}
			}
			// A RECORD key only acts in view 40, where it calls ny() and opens view 45.
			if (StringCompare.a(ChatState.bf, "RECORD", false) == 0 && AppState.te == 40)
			{
				ny();
				iq(45, true, false, true);
				return;
			}
			// From here on only the ENTER and MENU keys act, unless mr is already set. Any other
			// key name returns with nothing changed.
			if (StringCompare.a(ChatState.bf, "ENTER", false) != 0 && StringCompare.a(ChatState.bf, "MENU", false) != 0 && !AppState.mr)
			{
				return;
			}
			// Before acting, each non-null element of ScrollState.p.r, from index 0 up to the
			// value StringUtil.bl returns, gets diz() and then has its slot nulled. The two steps
			// sit in separate try blocks, so a diz() that throws still lets the slot be cleared
			// and the loop go on. The cleanup is skipped when sn and sv are both set.
			if (ScrollState.p.r != null & !(AppState.sn & AppState.sv))
			{
				int num = StringUtil.bl(ScrollState.p.r);
				for (int i = 0; i <= num; i++)
				{
					if (ScrollState.p.r[i] != null)
					{
						try
						{
							ScrollState.p.r[i].diz();
						}
						catch (Exception)
						{
						}
						try
						{
							ScrollState.p.r[i] = null;
						}
						catch (Exception)
						{
						}
					}
				}
			}
			// Entries whose n is 9009, and text rows, end the selection with mr cleared so no
			// launch stays pending.
			if (GameList.i[AppState.oq].n == 9009)
			{
				AppState.mr = false;
				return;
			}
			if (StringUtil.ca(StringUtil.aj(GameList.i[AppState.oq].d), "||text|*") ||
				(StringCompare.a(GameList.i[AppState.oq].d, "---TEXT---", false) == 0))
			{
				AppState.mr = false;
				return;
			}
			// The exit entries match on either the category (r) or the t field, and | evaluates
			// both comparisons. RESUME sets ExitFlags.a. EXITGAME also sets c. RECORDVIDEO calls
			// mv() and also sets b. All three lower ScrollState.w by ScrollState.z before
			// returning.
			if (StringCompare.a(itemCategory, "-|-RESUME-|-", false) == 0 |
				(StringCompare.a(GameList.i[AppState.oq].t, "-|-RESUME-|-", false) == 0))
			{
				ExitFlags.a = true;
				ScrollState.w -= ScrollState.z;
				return;
			}
			if (StringCompare.a(itemCategory, "-|-EXITGAME-|-", false) == 0 |
				(StringCompare.a(GameList.i[AppState.oq].t, "-|-EXITGAME-|-", false) == 0))
			{
				ExitFlags.a = true;
				ExitFlags.c = true;
				ScrollState.w -= ScrollState.z;
				return;
			}
			if (StringCompare.a(itemCategory, "-|-RECORDVIDEO-|-", false) == 0 |
				(StringCompare.a(GameList.i[AppState.oq].t, "-|-RECORDVIDEO-|-", false) == 0))
			{
				mv();
				ExitFlags.a = true;
				ExitFlags.b = true;
				ScrollState.w -= ScrollState.z;
				return;
			}
			// bdm takes bdn's value in every view except 7 and 1001 to 1004, and a MENU key then
			// forces it true. The -|-DVD-|- branch further down reads bdm to decide whether to
			// look for a bookmark.
			if (!(AppState.te == 7) & !(AppState.te == 1001) & !(AppState.te == 1002) &
				!(AppState.te == 1003) & !(AppState.te == 1004))
			{
				bdm = bdn;
			}
			if (StringCompare.a(ChatState.bf, "MENU", false) == 0)
			{
				bdm = true;
			}
			// Unlike the text check above, an empty d returns here without clearing mr.
			if (StringCompare.a(GameList.i[AppState.oq].d, "", false) == 0 ||
				StringUtil.ca(StringUtil.aj(GameList.i[AppState.oq].d), "||text*") ||
				(StringCompare.a(GameList.i[AppState.oq].d, "---TEXT---", false) == 0))
			{
				return;
			}
			// In the add-in views 4000 to 4002, entries whose p is -|-Addin-|-, empty or "0"
			// reopen view 4000, and any other p opens 4001. pc and la become ADDIN either way.
			if (AppState.te == 4000 || AppState.te == 4001 || AppState.te == 4002)
			{
				if (StringCompare.a(GameList.i[AppState.oq].p, "-|-Addin-|-", false) == 0 ||
					(StringCompare.a(GameList.i[AppState.oq].p, "", false) == 0) ||
					(StringCompare.a(GameList.i[AppState.oq].p, "0", false) == 0))
				{
					if (StringCompare.a(GameList.i[AppState.oq].p, "0", false) == 0)
					{
						iq(4000, true, false, true);
					}
					else
					{
						iq(4000, true, false, true);
					}
				}
				else
				{
					iq(4001, true, false, true);
				}
				AppState.pc = "ADDIN";
				AppState.la = AppState.pc;
				return;
			}
			if (AppState.te == 4001 || AppState.te == 4002)
			{
				if (StringCompare.a(GameList.i[AppState.oq].p, "0", false) == 0)
				{
					iq(4002, true, false, true);
				}
				else
				{
					iq(4000, true, false, true);
				}
				AppState.pc = "ADDIN";
				AppState.la = AppState.pc;
				return;
			}
			// An OTHERMAME entry whose e equals the configured hg value leaves the loop with
			// launchMame set. That skips both command chains after the loop and goes straight to
			// the MAME launch.
			if (StringCompare.a(GameList.i[AppState.oq].e, AppConfig2.ConfigValues.hg, false) == 0 &
				(StringCompare.a(GameList.i[AppState.oq].r, "OTHERMAME", false) == 0))
			{
				launchMame = true;
				break;
			}
			// || short-circuits, so each handler runs only when the ones before it returned false,
			// and the first one to return true ends the selection.
			if (pz() || qa() || ProcessSelectedItem() || qd())
			{
				return;
			}
			// In views 670 and 671 the entry's s field works as a one-shot action. "play" opens
			// view 400. "info" copies e into GameList.q.e and l into p, then opens 399. Both clear
			// s before calling iq, so the next confirm on the same entry falls to the plain view
			// 670 reload.
			if (AppState.te == 670 || AppState.te == 671)
			{
				if (StringCompare.a(GameList.i[AppState.oq].s, "play", false) == 0)
				{
					FileFilters.j = "VIDEO";
					GameList.i[AppState.oq].s = "";
					iq(400, true, false, true);
				}
				else
				{
					if (StringCompare.a(GameList.i[AppState.oq].s, "info", false) == 0)
					{
						FileFilters.j = "VIDEO";
						GameList.q.e = GameList.i[AppState.oq].e;
						GameList.i[AppState.oq].s = "";
						GameList.i[AppState.oq].p = GameList.i[AppState.oq].l;
						iq(399, true, false, true);
					}
					else
					{
						iq(670, true, false, true);
					}
				}
				AppState.pc = "TV";
				AppState.la = AppState.pc;
				return;
			}
			// View 672 always opens view 400 with the VIDEO filter and the TV key, whatever the
			// entry holds.
			if (AppState.te == 672)
			{
				iq(400, true, false, true);
				FileFilters.j = "VIDEO";
				AppState.pc = "TV";
				AppState.la = AppState.pc;
				return;
			}
			if (AppState.te == 671)
			{
				iq(672, true, false, true);
				FileFilters.j = "VIDEO";
				AppState.pc = "TV";
				AppState.la = AppState.pc;
				return;
			}
			if (AppState.te == 20)
			{
				// A [DAPHNE] entry in view 20 opens options view 1002, with EmulatorRegistry.bl
				// set to 1000, only when bdl or hu is set. Otherwise this block ends without
				// returning, view 20 fails the start-page test below, otherItem is set, and the
				// [DAPHNE] launch in the per-item stage runs.
				if (StringCompare.a(GameList.i[AppState.oq].s, "[DAPHNE]", false) == 0)
				{
					if (bdl || AppState.hu)
					{
						if (AppState.te == 29)
						{
							AppState.pc = "DAPHNE";
							AppState.la = AppState.pc;
						}
						EmulatorRegistry.bl = 1000;
						iq(1002, true, false, true);
						AppState.dp = "";
						return;
					}
				}
				else
				{
					// When bdl is set and the emulator's cx flag is off, or when hu is set, the
					// options view 1001 opens. This happens only if Launcher.dil accepts the
					// emulator's aj name.
					if (bdl && !EmulatorRegistry.bf[EmulatorRegistry.bl].cx || AppState.hu)
					{
						if (!Launcher.dil(EmulatorRegistry.bf[EmulatorRegistry.bl].aj))
						{
							return;
						}
						if (AppState.te == 29)
						{
							AppState.pc = "EMU";
							AppState.la = AppState.pc;
						}
						iq(1001, true, false, true);
						return;
					}
					// mr is raised before launching. If Launcher.a rejects the filled LaunchInfo
					// while w is 1.0, mr is cleared again and nothing starts. When w is anything
					// other than 1.0, the game starts through LaunchSelectedGame() without
					// Launcher.a or bx.a().
					AppState.mr = true;
					Launcher.LaunchInfo emulatorInfo = default(Launcher.LaunchInfo);
					// The emulator's aj and ao come from EmulatorRegistry.bf at index bl, and the
					// rest from the entry. Launcher.cbs gets the same bl index, whereas Daphne
					// launches set it to 1000 and the MAME launch sets it to 0.
					emulatorInfo.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
					emulatorInfo.c = GameList.i[AppState.oq].e;
					emulatorInfo.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
					emulatorInfo.e = GameList.i[AppState.oq].d;
					emulatorInfo.f.a = GameList.i[AppState.oq].i;
					emulatorInfo.f.c = GameList.i[AppState.oq].h;
					emulatorInfo.f.d = GameList.i[AppState.oq].g;
					emulatorInfo.f.b = GameList.i[AppState.oq].f;
					emulatorInfo.f.e = itemCommand;
					Launcher.cbs = EmulatorRegistry.bl;
					if (ScrollState.w == 1.0)
					{
						if (Launcher.a(emulatorInfo, ""))
						{
							if (AppState.bx != null)
							{
								AppState.bx.a();
							}
							LaunchSelectedGame();
							return;
						}
						AppState.mr = false;
						return;
					}
					LaunchSelectedGame();
					return;
				}
			}
			// View 21 launches like view 20 but without the options check. A positive ac on the
			// entry overrides EmulatorRegistry.bl, while 0 or less keeps the current emulator. It
			// ends in ol(false) rather than LaunchSelectedGame().
			if (AppState.te == 21)
			{
				if (GameList.i[AppState.oq].ac > 0)
				{
					EmulatorRegistry.bl = GameList.i[AppState.oq].ac;
				}
				AppState.mr = true;
				Launcher.LaunchInfo emulatorInfo = default(Launcher.LaunchInfo);
				emulatorInfo.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
				emulatorInfo.c = GameList.i[AppState.oq].e;
				emulatorInfo.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
				emulatorInfo.e = GameList.i[AppState.oq].d;
				emulatorInfo.f.a = GameList.i[AppState.oq].i;
				emulatorInfo.f.c = GameList.i[AppState.oq].h;
				emulatorInfo.f.d = GameList.i[AppState.oq].g;
				emulatorInfo.f.b = GameList.i[AppState.oq].f;
				emulatorInfo.f.e = itemCommand;
				Launcher.cbs = EmulatorRegistry.bl;
				if (ScrollState.w == 1.0)
				{
					if (Launcher.a(emulatorInfo, ""))
					{
						if (AppState.bx != null)
						{
							AppState.bx.a();
						}
						ol(false);
						return;
					}
					AppState.mr = false;
					return;
				}
				ol(false);
				return;
			}
			// Only views 8, 3200 to 3500 and 9999 to 10020 continue to the start-page commands
			// below; every other view leaves the loop with otherItem set. Because & is used, both
			// comparisons of each range are evaluated.
			if (AppState.te != 8 && !(AppState.te >= 3200 & AppState.te <= 3500) && !(AppState.te >= 9999 & AppState.te <= 10020))
			{
				otherItem = true;
				break;
			}
			// A start-page entry's confirm (mr: the page view's ENTER, ProcessNavigation) ends with its dispatch: the list
			// it opens waits for its own key; the launches below raise mr again.
			AppState.mr = false;
			// A -|-CDRIP-|- entry switches to view 17, reloads the playlist and disables the e and
			// d controls around RipDisc(). Only a successful rip with a non-empty AppState.tw
			// builds a track list in view 15, named from tw. This block has no return, so control
			// then goes on through the checks below with the same itemCommand.
			if (StringCompare.a(GameList.i[AppState.oq].d, "-|-CDRIP-|-", false) == 0)
			{
				AppState.te = 17;
				ll();
				LoadPlaylist(false, false, false);
				lo();
				e.Enabled = false;
				d.Enabled = false;
				ll();
				if (RipDisc() & StringCompare.a(AppState.tw, "", false) != 0)
				{
					AppState.@or = 0;
					AppState.oq = 1;
					AppState.np = 1;
					AppState.te = 15;
					f.Enabled = false;
					LoadPlaylist(true, false, false);
					GameList.i[AppState.oq].e = AppState.tw + " (Ripped CD)";
					of(GameList.i[AppState.oq].e, "", "", "");
					if (StringCompare.a(FallbackCommands.e, "", false) != 0)
					{
						FallbackCommands.e = "";
						FallbackCommands.f = "";
					}
					// Playlist.k and Playlist.b start with two slots, with k[1] holding a
					// placeholder path. For each track, both arrays gain one slot only when the
					// slot at index bl(k) is already non-empty. The track's d, f, i and e then go
					// into that slot of both arrays, so k and b stay the same length. Copying
					// starts at entry 3 here and at entry 1 in the CD branch, and stops at the
					// first entry with an empty d.
					Playlist.k = new string[2];
					Playlist.b = new Playlist.PlaylistEntry[2];
					Playlist.k[1] = "C:\\nothingness.mp3";
					f.Enabled = false;
					HandleHelper.bb(ref AppState.dr);
					Playlist.n = 0;
					CollectionState.b = 1;
					int lastItem = StringUtil.bl(GameList.i);
					for (int track = 3; track <= lastItem; track++)
					{
						if (StringCompare.a(GameList.i[track].d, "", false) == 0)
						{
							break;
						}
						if (StringCompare.a(Playlist.k[StringUtil.bl(Playlist.k)], "", false) != 0)
						{
							Playlist.k = (string[]) ArrayResizer.a(Playlist.k, new string[StringUtil.bl(Playlist.k) + 1 + 1]);
							Playlist.b = (Playlist.PlaylistEntry[]) ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[StringUtil.bl(Playlist.b) + 1 + 1]);
						}
						Playlist.k[StringUtil.bl(Playlist.k)] = GameList.i[track].d;
						Playlist.b[StringUtil.bl(Playlist.k)].c = GameList.i[track].f;
						Playlist.b[StringUtil.bl(Playlist.k)].b = GameList.i[track].i;
						Playlist.b[StringUtil.bl(Playlist.k)].bzt = GameList.i[track].e;
						Playlist.b[StringUtil.bl(Playlist.k)].f = GameList.i[track].d;
					}
					GameList.i[AppState.oq].e = AppState.tw + " (Ripped CD)";
					Playlist.n = 0;
					f.Enabled = true;
				}
				lo();
				// The e and d controls are re-enabled only when DisplayInfo.b is positive;
				// otherwise they stay disabled after the rip.
				if (DisplayInfo.b > 0)
				{
					e.Enabled = true;
					d.Enabled = true;
				}
			}
			if (StringCompare.a(GameList.i[AppState.oq].d, "-|-CD-|-", false) == 0)
			{
				// While ScrollState.w is above 0.0, a -|-CD-|- entry only lowers w by z and
				// returns. The track list is built only once w has reached 0.0 or below.
				if (ScrollState.w > 0.0)
				{
					if (!AppState.fk || AppState.te == 400 | AppState.te == 404 | AppState.te == 405)
					{
						ScrollState.w -= ScrollState.z;
						return;
					}
					if (!AppState.lw)
					{
						ScrollState.w -= ScrollState.z;
						return;
					}
					ScrollState.w -= ScrollState.z;
					return;
				}
				// The CD list resets the selection to entry 1 in view 15, names entry 1 "-|-CD-|-
				// ()" and fills the playlist from entry 1 onward. It then sets rx and defaults
				// Playlist.i to CD when it is empty. Like CDRIP, this block does not return.
				ll();
				Playlist.n = -1;
				AppState.@or = 0;
				AppState.oq = 1;
				AppState.np = 1;
				AppState.te = 15;
				f.Enabled = false;
				Playlist.n = 0;
				HandleHelper.bb(ref AppState.dr);
				GameList.i[AppState.oq].e = "-|-CD-|- ()";
				of(GameList.i[AppState.oq].e, "", "", "");
				if (StringCompare.a(FallbackCommands.e, "", false) != 0)
				{
					FallbackCommands.e = "";
					FallbackCommands.f = "";
				}
				Playlist.k = new string[2];
				Playlist.b = new Playlist.PlaylistEntry[2];
				Playlist.k[1] = "C:\\nothingness.mp3";
				CollectionState.b = 1;
				int lastTrack = StringUtil.bl(GameList.i);
				for (int track = 1; track <= lastTrack; track++)
				{
					if (StringCompare.a(GameList.i[track].d, "", false) == 0)
					{
						break;
					}
					if (StringCompare.a(Playlist.k[StringUtil.bl(Playlist.k)], "", false) != 0)
					{
						Playlist.k = (string[]) ArrayResizer.a(Playlist.k, new string[StringUtil.bl(Playlist.k) + 1 + 1]);
						Playlist.b = (Playlist.PlaylistEntry[]) ArrayResizer.a(Playlist.b, new Playlist.PlaylistEntry[StringUtil.bl(Playlist.b) + 1 + 1]);
					}
					Playlist.k[StringUtil.bl(Playlist.k)] = GameList.i[track].d;
					Playlist.b[StringUtil.bl(Playlist.k)].c = GameList.i[track].f;
					Playlist.b[StringUtil.bl(Playlist.k)].b = GameList.i[track].i;
					Playlist.b[StringUtil.bl(Playlist.k)].bzt = GameList.i[track].e;
					Playlist.b[StringUtil.bl(Playlist.k)].f = GameList.i[track].d;
				}
				f.Enabled = true;
				AppState.rx = true;
				if (StringCompare.a(Playlist.i, "", false) == 0)
				{
					Playlist.i = "CD";
				}
				AppState.@or = 0;
				AppState.oq = 1;
				AppState.np = 1;
				Playlist.n = 0;
				lo();
			}
			// Start-page entries follow one pattern. iq opens the target view and the entry's aa
			// is cleared. jg is raised when la was non-empty and bc is not set. Then pc and la are
			// set to the new key. -|-MENU-|- takes the view from the entry's u: u 81 opens view 81
			// with key LIST__ followed by what ObjectConverter.dnq returns for 81.
			if (StringCompare.a(itemCommand, "-|-MENU-|-", false) == 0)
			{
				iq(GameList.i[AppState.oq].u, true, false, true);
				GameList.i[AppState.oq].aa = "";
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST__" + ObjectConverter.dnq(GameList.i[AppState.oq].u);
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-STARTMAME-|-", false) == 0)
			{
				iq(81, true, false, true);
				GameList.i[AppState.oq].aa = "";
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-STARTEMU-|-", false) == 0)
			{
				iq(82, true, false, true);
				GameList.i[AppState.oq].aa = "";
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-STARTMEDIA-|-", false) == 0)
			{
				iq(83, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST";
				AppState.la = AppState.pc;
				return;
			}
			// View 2010 is the one the loop hands straight to sm() on the next selection.
			if (StringCompare.a(itemCommand, "-|-STARTSEARCH-|-", false) == 0)
			{
				iq(2010, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "SEARCH";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-STARTAPPS-|-", false) == 0)
			{
				iq(84, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-STARTCONTROL-|-", false) == 0)
			{
				iq(85, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "LIST";
				AppState.la = AppState.pc;
				return;
			}
			// View 257 opened here is the one the per-item stage later turns into view 258. The
			// key is left empty.
			if (StringCompare.a(itemCommand, "-|-MAMENET-|-", false) == 0)
			{
				iq(257, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "";
				AppState.la = AppState.pc;
				return;
			}
			// When Launcher.dil("MAME") returns false, the branch returns with nothing changed,
			// not even aa.
			if (StringCompare.a(itemCommand, "-|-MAMEALL-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "";
				AppState.la = AppState.pc;
				return;
			}
			// The statistics pages replace the list for a while. Entries 0 to bl(GameList.i) are
			// copied into savedItems, together with oq, np, op and te. Entries 1 to 3 then get
			// DATA\Stats_1.png to Stats_3.png under AppState.cat with captions, op becomes 3, and
			// rj(true) shows them. An exception from rj is swallowed, so the restore below always
			// runs.
			if (StringCompare.a(itemCommand, "-|-STATISTICS-|-", false) == 0)
			{
				AppState.mr = false;
				GameList.GameEntry[] savedItems = new GameList.GameEntry[StringUtil.bl(GameList.i) + 1];
				int savedSelection = AppState.oq;
				int savedTop = AppState.np;
				int savedCount = AppState.op;
				int savedView = AppState.te;
				int lastSaved = StringUtil.bl(GameList.i);
				// AppState.hb is the counter in all three loops, so after this branch it holds one
				// past the last restored index.
				AppState.hb = 0;
				while (AppState.hb <= lastSaved)
				{
					savedItems[AppState.hb] = GameList.i[AppState.hb];
					AppState.hb++;
				}
				ViewRefresher.a(ref ViewRefresher.l);
				ih(false);
				to(StringUtil.bt(), "", "", 0, false, true);
				AppState.hb = 1;
				GameList.a();
				AppState.hb = 1;
				do
				{
					GameList.i[AppState.hb].d = AppState.cat + "\\DATA\\Stats_" + AppState.hb.ToString() + ".png";
					GameList.i[AppState.hb].e = "Statistics page " + AppState.hb.ToString();
					AppState.hb++;
				} while (AppState.hb <= 3);
				AppState.op = 3;
				AppState.oq = 1;
				try
				{
					rj(true);
				}
				catch (Exception)
				{
				}
				GameList.a();
				// GameList.i is reallocated to savedItems' length before copying back. Selection,
				// top and count are restored, aa of the restored selection is cleared, and te is
				// written last.
				GameList.i = new GameList.GameEntry[StringUtil.bl(savedItems) + 1];
				int lastRestored = StringUtil.bl(GameList.i);
				AppState.hb = 0;
				while (AppState.hb <= lastRestored)
				{
					GameList.i[AppState.hb] = savedItems[AppState.hb];
					AppState.hb++;
				}
				AppState.oq = savedSelection;
				AppState.np = savedTop;
				AppState.op = savedCount;
				GameList.i[AppState.oq].aa = "";
				AppState.te = savedView;
				return;
			}
			// Without BackupOptions.h, the ea/lz pair cycles through false/false, false/true,
			// true/false, true/true and back to false/false, and qk is always the opposite of lz.
			// fp is forced false when ea turns on and reread from the showbuttons setting (default
			// true) when ea turns off. With BackupOptions.h, only lz and qk flip and ea is left
			// untouched.
			if (StringCompare.a(itemCommand, "-|-TOGGLE-|-", false) == 0)
			{
				ny();
				if (BackupOptions.h)
				{
					if (AppState.lz)
					{
						AppState.lz = false;
						AppState.qk = true;
					}
					else
					{
						AppState.lz = true;
						AppState.qk = false;
					}
				}
				else
				{
					if (!AppState.ea)
					{
						if (!AppState.lz)
						{
							AppState.lz = true;
							AppState.qk = false;
						}
						else
						{
							AppState.ea = true;
							AppState.fp = false;
							AppState.lz = false;
							AppState.qk = true;
						}
					}
					else
					{
						if (!AppState.lz)
						{
							AppState.lz = true;
							AppState.qk = false;
						}
						else
						{
							AppState.ea = false;
							AppState.fp = ConfigParser.dgz(IniReader.a("showbuttons", "true"));
							AppState.lz = false;
							AppState.qk = true;
						}
					}
				}
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				BrowseState.cu = "";
				// mo set to -1 and the cleared cu force kk to rebuild the layout from scratch.
				AppState.mo = -1;
				GameList.i[AppState.oq].aa = "";
				kk(false, false);
				return;
			}
			if (StringCompare.a(itemCommand, "-|-THEMEPICKER-|-", false) == 0)
			{
				iq(550, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "THEMES";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Addin-|-", false) == 0)
			{
				iq(4000, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "ADDIN";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-NEWS-|-", false) == 0)
			{
				iq(500, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "NEWS";
				AppState.la = AppState.pc;
				return;
			}
			// Random, Most and Last switch views without touching jg. Last also matches when the
			// entry's category is -|-Last-|-.
			if (StringCompare.a(itemCommand, "-|-Random-|-", false) == 0)
			{
				iq(700, true, false, true);
				GameList.i[AppState.oq].aa = "";
				AppState.pc = "RANDOM";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Most-|-", false) == 0)
			{
				iq(800, true, false, true);
				GameList.i[AppState.oq].aa = "";
				AppState.pc = "MOST";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Last-|-", false) == 0 || (StringCompare.a(itemCategory, "-|-Last-|-", false) == 0))
			{
				iq(801, true, false, true);
				GameList.i[AppState.oq].aa = "";
				AppState.pc = "LAST";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-LastConsole-|-", false) != 0 && StringCompare.a(itemCategory, "-|-LastConsole-|-", false) != 0)
			{
				break;
			}
			// Trace: the first pass sets mr, copies the entry's u into EmulatorRegistry.bl and
			// sets te to 2220. On the second pass, view 2220 is none of 8, 3200 to 3500 or 9999 to
			// 10020, so unless an earlier check returns, otherItem is set and the loop ends there.
			AppState.mr = true;
			EmulatorRegistry.bl = GameList.i[AppState.oq].u;
			AppState.te = 2220;
		}
		// Reached only through the break for commands other than -|-LastConsole-|-, so itemCommand
		// is a start-page command the loop did not match. Any command not listed below reaches the
		// -|-Hibernate-|- test at the end and returns without action.
		if (!launchMame && !otherItem)
		{
			if (StringCompare.a(itemCommand, "-|-SETUP-|-", false) == 0)
			{
				iq(10000, true, false, true);
				return;
			}
			if (StringCompare.a(itemCommand, "-|-SETUPWIZARD-|-", false) == 0)
			{
				iq(10001, true, false, true);
				return;
			}
			// The MAME list entries share one shape: Launcher.dil("MAME") must return true, view 0
			// opens, and pc and la take the list's key. jg is raised only when la held a different
			// key and bc is not set. For example, choosing -|-NeoGeo-|- while la is NEOGEO leaves
			// jg as it was.
			if (StringCompare.a(itemCommand, "-|-MAMEF-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "FAV", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "FAV";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-NeoGeo-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "NEOGEO", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "NEOGEO";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-ORIGINAL-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "ORIGINAL", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "ORIGINAL";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-GENRES-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(2221, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "GENRES", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "GENRES";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-ADULT-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "ADULT", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "ADULT";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-CHD-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "CHD", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "CHD";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-HORIZONTAL-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "HORIZONTAL", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "HORIZONTAL";
				AppState.la = AppState.pc;
				return;
			}
			// These two keys are built as CUSTOMMAMELIST=, a configured value, =, a file under
			// AppState.cat\DATA, = and a suffix. The same string is built for the comparison with
			// la and for pc, so the two copies must change together.
			if (StringCompare.a(itemCommand, "-|-MAWS-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "CUSTOMMAMELIST=" + AppConfig2.ConfigValues.ey + "=" + AppState.cat + "\\DATA\\Maws.ini=mawsonline", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "CUSTOMMAMELIST=" + AppConfig2.ConfigValues.ey + "=" + AppState.cat + "\\DATA\\Maws.ini=mawsonline";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-GAMEEXPLAYED-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "CUSTOMMAMELIST=" + AppConfig2.ConfigValues.fa + "=" + AppState.cat + "\\DATA\\GameExPlayed.ini=gameexonline", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "CUSTOMMAMELIST=" + AppConfig2.ConfigValues.fa + "=" + AppState.cat + "\\DATA\\GameExPlayed.ini=gameexonline";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-NOTPLAYED-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "NOTPLAYED", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "NOTPLAYED";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-VERTICAL-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "VERTICAL", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "VERTICAL";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-ATARI-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "ATARI", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "ATARI";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-GUN-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "GUN", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "GUN";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-SPINNER-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "SPINNER", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "SPINNER";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-TRACKBALL-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "TRACKBALL", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "TRACKBALL";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-GOLDEN-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "GOLDEN", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "GOLDEN";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-CPS-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "CPS", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "CPS";
				AppState.la = AppState.pc;
				return;
			}
			// View 60 is one of the two views where the final MAME launch takes the game name from
			// GameList.q instead of the list entry.
			if (StringCompare.a(itemCommand, "-|-LASTGAME-|-", false) == 0)
			{
				iq(60, true, false, true);
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Vector-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "VECTOR", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "VECTOR";
				AppState.la = AppState.pc;
				return;
			}
			// -|-Daphne-|- opens view 9 without a Launcher.dil check. View 9 is the one the
			// per-item stage handles as a Daphne view.
			if (StringCompare.a(itemCommand, "-|-Daphne-|-", false) == 0)
			{
				iq(9, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "DAPHNE", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "DAPHNE";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-4player-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "4PLAYER", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "4PLAYER";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-MAMEMulti-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "MULTI", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "MULTI";
				AppState.la = AppState.pc;
				return;
			}
			// Jukebox and Karaoke set te directly to 10 and 110 instead of going through iq, and
			// set nf to 16. They call HandleHelper.hi on AppState.dr only when FallbackCommands.e
			// is non-empty. Only the jukebox sets CollectionState.g.
			if (StringCompare.a(itemCommand, "-|-Jukebox-|-", false) == 0)
			{
				AppState.tl = false;
				AppState.te = 10;
				CollectionState.g = true;
				AppState.nf = 16;
				if (StringCompare.a(FallbackCommands.e, "", false) != 0)
				{
					HandleHelper.hi(AppState.dr);
				}
				AppState.tm = false;
				AppState.to = false;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "JUKEBOX", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "JUKEBOX";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Karaoke-|-", false) == 0)
			{
				AppState.tl = false;
				AppState.te = 110;
				AppState.nf = 16;
				if (StringCompare.a(FallbackCommands.e, "", false) != 0)
				{
					HandleHelper.hi(AppState.dr);
				}
				AppState.tm = false;
				AppState.to = false;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "KARAOKE", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "KARAOKE";
				AppState.la = AppState.pc;
				return;
			}
			// Uses the same RANDOM key as -|-Random-|- but opens view 300 instead of 700.
			if (StringCompare.a(itemCommand, "-|-RandomEXNOTHING-|-", false) == 0)
			{
				iq(300, true, false, true);
				GameList.i[AppState.oq].aa = "";
				AppState.pc = "RANDOM";
				AppState.la = AppState.pc;
				return;
			}
			// dil receives the entry's own e instead of MAME, and EmulatorRegistry.bl resets to 1.
			// jg here also needs ScrollState.d and e to be clear.
			if (StringCompare.a(itemCommand, "-|-AllEmu-|-", false) == 0)
			{
				if (!Launcher.dil(GameList.i[AppState.oq].e))
				{
					return;
				}
				iq(2220, true, false, true);
				GameList.i[AppState.oq].aa = "";
				EmulatorRegistry.bl = 1;
				if (StringCompare.a(AppState.la, "EMU", false) != 0 && !BrowseState.bc && !ScrollState.d && !ScrollState.e)
				{
					AppState.jg = true;
				}
				AppState.pc = "EMU";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-EmuErr-|-", false) == 0)
			{
				iq(304, true, false, true);
				GameList.i[AppState.oq].aa = "";
				// bl comes from the entry's u and falls back to 0 when it exceeds
				// StringUtil.bl(EmulatorRegistry.bf); for example, u 12 with a bound of 8 gives 0.
				// The EmuErr, Emu, VIDEO, MOVIES and DVDDISK branches clamp this way. The other
				// branches that copy u do not.
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
				{
					EmulatorRegistry.bl = 0;
				}
				if (StringCompare.a(AppState.la, "EMUERR", false) != 0 && !BrowseState.bc && !ScrollState.d && !ScrollState.e)
				{
					AppState.jg = true;
				}
				AppState.pc = "EMUERR";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Emu-|-", false) == 0)
			{
				if (!Launcher.dil(GameList.i[AppState.oq].e))
				{
					return;
				}
				iq(20, true, false, true);
				GameList.i[AppState.oq].aa = "";
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
				{
					EmulatorRegistry.bl = 0;
				}
				if (StringCompare.a(AppState.la, "EMU", false) != 0 && !BrowseState.bc && !ScrollState.d && !ScrollState.e)
				{
					AppState.jg = true;
				}
				// After iq(20), pc and la are updated only if te is 29 at that point; otherwise
				// they keep their previous values.
				if (AppState.te != 29)
				{
					return;
				}
				AppState.pc = "EMU";
				AppState.la = AppState.pc;
				return;
			}
			// mr is raised before LaunchGame(false, 0), as with the other launches.
			if (StringCompare.a(itemCommand, "-|-App-|-", false) == 0)
			{
				AppState.mr = true;
				LaunchGame(false, 0);
				return;
			}
			if (StringCompare.a(itemCommand, "-|-HTML-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				iq(30, true, false, true);
				AppState.pc = "HTML";
				AppState.la = AppState.pc;
				GameList.i[AppState.oq].aa = "";
				return;
			}
			// MCEEXPORT, WEATHER and SCREENIE set pc and la and clear aa after iq, with no jg
			// handling.
			if (StringCompare.a(itemCommand, "-|-MCEEXPORT-|-", false) == 0)
			{
				iq(2000, true, false, true);
				AppState.pc = "MCEEXPORT";
				AppState.la = AppState.pc;
				GameList.i[AppState.oq].aa = "";
				return;
			}
			if (StringCompare.a(itemCommand, "-|-WEATHER-|-", false) == 0)
			{
				iq(1170, true, false, true);
				AppState.pc = "WEATHER";
				AppState.la = AppState.pc;
				GameList.i[AppState.oq].aa = "";
				return;
			}
			if (StringCompare.a(itemCommand, "-|-SCREENIE-|-", false) == 0)
			{
				iq(341, true, false, true);
				AppState.pc = "SCREENIE";
				AppState.la = AppState.pc;
				GameList.i[AppState.oq].aa = "";
				return;
			}
			if (StringCompare.a(itemCommand, "-|-VIDEO-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
				{
					EmulatorRegistry.bl = 0;
				}
				iq(40, true, false, true);
				AppState.pc = "VIDEO";
				AppState.la = AppState.pc;
				return;
			}
			// Handled exactly like -|-VIDEO-|-: same clamp, view 40 and key VIDEO.
			if (StringCompare.a(itemCommand, "-|-MOVIES-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
				{
					EmulatorRegistry.bl = 0;
				}
				iq(40, true, false, true);
				AppState.pc = "VIDEO";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-DVDDISK-|-", false) == 0)
			{
				// Here iq(410) runs before bl is set, the reverse of the VIDEO order.
				iq(410, true, false, true);
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				if (EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
				{
					EmulatorRegistry.bl = 0;
				}
				AppState.pc = "DVDDISK";
				AppState.la = AppState.pc;
				return;
			}
			// Pictures, Mediaplayer, YOUTUBE and EBOOK copy u into bl before iq without clamping,
			// and set pc and la without touching jg or aa.
			if (StringCompare.a(itemCommand, "-|-Pictures-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				iq(120, true, false, true);
				AppState.pc = "PICTURES";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Mediaplayer-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				iq(121, true, false, true);
				AppState.pc = "MEDIAPLAYER";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-YOUTUBE-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				iq(503, true, false, true);
				AppState.pc = "YOUTUBE";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-TV-|-", false) == 0)
			{
				iq(670, true, false, true);
				AppState.pc = "TV";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-EBOOK-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				iq(2020, true, false, true);
				AppState.pc = "EBOOK";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-DVD-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				string text = "";
				// With bdm set, a name from StringUtil.ba(bi()) selects a bookmark file under
				// DATA\DVDBOOKMARKS. Resume view 1005 opens when bdm & bo() holds or that file
				// exists, and view 400 otherwise. & evaluates bo() even when bdm is false, and
				// bo() can run twice.
				if (bdm)
				{
					text = StringUtil.ba(bi());
				}
				if (StringCompare.a(text, "", false) != 0 || (bdm & bo()))
				{
					bool resume = true;
					if (!(bdm & bo()))
					{
						string bookmarkPath = AppState.cat + "\\DATA\\DVDBOOKMARKS\\" + text;
						resume = FileUtil.bc(ref bookmarkPath);
					}
					if (resume)
					{
						iq(1005, true, false, true);
					}
					else
					{
						iq(400, true, false, true);
					}
				}
				else
				{
					iq(400, true, false, true);
				}
				FileFilters.j = "DVD";
				AppState.pc = "DVD";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Radio-|-", false) == 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				// AppState.tx chooses between view 130 and view 134; both use the RADIO key.
				if (AppState.tx)
				{
					iq(130, true, false, true);
				}
				else
				{
					iq(134, true, false, true);
				}
				AppState.pc = "RADIO";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Update-|-", false) == 0)
			{
				// Raising UpdateInfo.a (the dialog gt) also disables the canSelect narrowing at the
				// top while the question shows.
				AppState.UpdateInfo.a = true;
				// e, b and c receive 0.05, 4 and the configured lm value. mr is cleared, so the
				// question, not a launch, is what remains pending.
				AppState.UpdateInfo.e = 0.05;
				AppState.UpdateInfo.b = 4;
				AppState.UpdateInfo.c = AppConfig2.ConfigValues.lm;
				AppState.mr = false;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Zinc-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "ZINC", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "ZINC";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-CUSTOMMAMELIST-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "CUSTOMMAMELIST=" + GameList.i[AppState.oq].d, false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "CUSTOMMAMELIST=" + GameList.i[AppState.oq].d;
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-MODEL2-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "MODEL2", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "MODEL2";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-MODEL3-|-", false) == 0)
			{
				if (!Launcher.dil("MAME"))
				{
					return;
				}
				iq(0, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "MODEL3", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "MODEL3";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Exit-|-", false) == 0)
			{
				// Exit and the session commands below refuse to act while the atz thread is alive,
				// returning with nothing changed. Exit sets lw and tm and clears mr and to,
				// without calling sv() or setting bj.
				bool threadIdle = true;
				if (atz != null && atz.IsAlive)
				{
					threadIdle = false;
				}
				if (!threadIdle)
				{
					return;
				}
				AppState.lw = true;
				AppState.mr = false;
				AppState.to = false;
				AppState.tm = true;
				ViewRefresher.a(ref ViewRefresher.l);
				return;
			}
			// Shutdown, Restart and LogOff differ only in the bj code they leave: 1, 3 and 2. Each
			// clears pc and calls sv() before raising lw.
			if (StringCompare.a(itemCommand, "-|-Shutdown-|-", false) == 0)
			{
				bool threadIdle = true;
				if (atz != null && atz.IsAlive)
				{
					threadIdle = false;
				}
				if (!threadIdle)
				{
					return;
				}
				AppState.pc = "";
				sv();
				AppState.lw = true;
				AppState.to = false;
				AppState.tm = true;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				AppState.bj = 1;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Restart-|-", false) == 0)
			{
				bool threadIdle = true;
				if (atz != null && atz.IsAlive)
				{
					threadIdle = false;
				}
				if (!threadIdle)
				{
					return;
				}
				AppState.pc = "";
				sv();
				AppState.lw = true;
				AppState.to = false;
				AppState.tm = true;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				AppState.bj = 3;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-DELETEFAV-|-", false) == 0)
			{
				// Clears the view flags and pc before FavoriteStore.dib() and then refreshes. No
				// thread check applies.
				AppState.tl = false;
				AppState.nf = 16;
				AppState.tm = false;
				AppState.to = false;
				AppState.mr = false;
				AppState.pc = "";
				FavoriteStore.dib();
				ViewRefresher.a(ref ViewRefresher.l);
				return;
			}
			if (StringCompare.a(itemCommand, "-|-LogOffUser-|-", false) == 0)
			{
				// Unlike the other session commands, -|-LogOffUser-|- has no atz check. After the
				// refresh it stores the path of login.exe under AppState.cat in Flags.a.
				sv();
				AppState.lw = true;
				AppState.pc = "";
				AppState.to = false;
				AppState.tm = true;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				Flags.a = AppState.cat + "\\login.exe";
			}
			if (StringCompare.a(itemCommand, "-|-LogOff-|-", false) == 0)
			{
				bool threadIdle = true;
				if (atz != null && atz.IsAlive)
				{
					threadIdle = false;
				}
				if (!threadIdle)
				{
					return;
				}
				AppState.pc = "";
				sv();
				AppState.lw = true;
				AppState.to = false;
				AppState.tm = true;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				AppState.bj = 2;
				return;
			}
			if (StringCompare.a(itemCommand, "-|-Suspend-|-", false) == 0)
			{
				bool threadIdle = true;
				if (atz != null && atz.IsAlive)
				{
					threadIdle = false;
				}
				if (!threadIdle)
				{
					return;
				}
				// Suspend and hibernate clear the pending key and set gz to 1 or 11. They do not
				// set lw, so the front end keeps running.
				ChatState.bf = "";
				AppState.gz = 1;
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				return;
			}
			// Any command that reaches this point unmatched returns here. Only -|-Hibernate-|-
			// goes on, with the same thread check as Suspend and gz set to 11.
			if (StringCompare.a(itemCommand, "-|-Hibernate-|-", false) != 0)
			{
				return;
			}
			bool hibernateIdle = true;
			if (atz != null && atz.IsAlive)
			{
				hibernateIdle = false;
			}
			if (!hibernateIdle)
			{
				return;
			}
			ChatState.bf = "";
			AppState.gz = 11;
			AppState.mr = false;
			ViewRefresher.a(ref ViewRefresher.l);
			return;
		}
		// Per-item handling for views outside the start-page set. It covers view 9, net play,
		// [EMU] and [DAPHNE] launches, text rows, view 30, and the info commands matched on
		// StringUtil.aj(itemCommand). Anything not handled here falls through to the MAME launch.
		if (otherItem)
		{
			// Daphne view 9: bdm or hv opens options view 1002, otherwise the game launches.
			// Launcher.cbs is 1000 for Daphne launches, matching the value set in view 20.
			if (AppState.te == 9)
			{
				if (bdl || AppState.hu)
				{
					if (!Launcher.dil("DAPHNE"))
					{
						return;
					}
					if (AppState.te == 29)
					{
						AppState.pc = "DAPHNE";
					}
					AppState.la = AppState.pc;
					iq(1002, true, false, true);
					return;
				}
				Launcher.LaunchInfo daphneInfo = default(Launcher.LaunchInfo);
				daphneInfo.b = "DAPHNE";
				daphneInfo.c = "";
				daphneInfo.d = EmulatorRegistry.al;
				daphneInfo.e = GameList.i[AppState.oq].d;
				daphneInfo.f.a = GameList.i[AppState.oq].i;
				daphneInfo.f.c = GameList.i[AppState.oq].g;
				daphneInfo.f.d = GameList.i[AppState.oq].g;
				daphneInfo.f.b = GameList.i[AppState.oq].f;
				daphneInfo.f.e = GameList.i[AppState.oq].p;
				Launcher.cbs = 1000;
				if (ScrollState.w == 1.0)
				{
					if (Launcher.a(daphneInfo, ""))
					{
						if (AppState.bx != null)
						{
							AppState.bx.a();
						}
						RunGame();
						return;
					}
					AppState.mr = false;
					return;
				}
				RunGame();
				return;
			}
			// Either this command or being in view 257, the view -|-MAMENET-|- passes to iq, opens
			// view 258.
			if (StringCompare.a(itemCommand, "-|-REQUESTNETPLAY-|-", false) == 0 || AppState.te == 257)
			{
				iq(258, true, false, true);
				GameList.i[AppState.oq].aa = "";
				if (StringCompare.a(AppState.la, "", false) != 0 && !BrowseState.bc)
				{
					AppState.jg = true;
				}
				AppState.pc = "";
				AppState.la = AppState.pc;
				return;
			}
			if (StringCompare.a(GameList.i[AppState.oq].s, "[EMU]", false) == 0)
			{
				// [EMU] items take bl straight from u, without a range clamp, and launch the same
				// way as view 20.
				EmulatorRegistry.bl = GameList.i[AppState.oq].u;
				AppState.mr = true;
				Launcher.LaunchInfo emulatorInfo = default(Launcher.LaunchInfo);
				emulatorInfo.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
				emulatorInfo.c = GameList.i[AppState.oq].e;
				emulatorInfo.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
				emulatorInfo.e = GameList.i[AppState.oq].d;
				emulatorInfo.f.a = GameList.i[AppState.oq].i;
				emulatorInfo.f.c = GameList.i[AppState.oq].h;
				emulatorInfo.f.d = GameList.i[AppState.oq].g;
				emulatorInfo.f.b = GameList.i[AppState.oq].f;
				emulatorInfo.f.e = itemCommand;
				Launcher.cbs = EmulatorRegistry.bl;
				if (ScrollState.w == 1.0)
				{
					if (Launcher.a(emulatorInfo, ""))
					{
						if (AppState.bx != null)
						{
							AppState.bx.a();
						}
						LaunchSelectedGame();
						return;
					}
					AppState.mr = false;
					return;
				}
				LaunchSelectedGame();
				return;
			}
			if (StringCompare.a(GameList.i[AppState.oq].s, "[DAPHNE]", false) == 0)
			{
				// Daphne launches name the emulator DAPHNE, leave c empty, take d from
				// EmulatorRegistry.al, fill both f.c and f.d from the entry's g, and pass p as
				// f.e. They finish with RunGame() rather than LaunchSelectedGame().
				Launcher.LaunchInfo daphneInfo = default(Launcher.LaunchInfo);
				daphneInfo.b = "DAPHNE";
				daphneInfo.c = "";
				daphneInfo.d = EmulatorRegistry.al;
				daphneInfo.e = GameList.i[AppState.oq].d;
				daphneInfo.f.a = GameList.i[AppState.oq].i;
				daphneInfo.f.c = GameList.i[AppState.oq].g;
				daphneInfo.f.d = GameList.i[AppState.oq].g;
				daphneInfo.f.b = GameList.i[AppState.oq].f;
				daphneInfo.f.e = GameList.i[AppState.oq].p;
				Launcher.cbs = 1000;
				if (ScrollState.w == 1.0)
				{
					if (Launcher.a(daphneInfo, ""))
					{
						if (AppState.bx != null)
						{
							AppState.bx.a();
						}
						RunGame();
						return;
					}
					AppState.mr = false;
					return;
				}
				RunGame();
				return;
			}
			// Rows matched by StringUtil.ca against "||*", or marked ---TEXT---, only clear mr.
			if (StringUtil.ca(GameList.i[AppState.oq].d, "||*") || (StringCompare.a(GameList.i[AppState.oq].d, "---TEXT---", false) == 0))
			{
				AppState.mr = false;
				return;
			}
			// In view 30, the number the -|-HTML-|- entry passes to iq, unmatched items return
			// without changing mr.
			if (AppState.te == 30)
			{
				return;
			}
			// The eight artwork commands, cabinet through flyer, all clear mr and call
			// RefreshWithOption(true); they differ only in the string matched.
			if (StringCompare.a(StringUtil.aj(itemCommand), "cabinet", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "panel", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "title", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "pcb", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "artwork", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "marquee", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "cabinet3d", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "flyer", false) == 0)
			{
				AppState.mr = false;
				RefreshWithOption(true);
				return;
			}
			// The hi command refreshes and then passes GameList.q's d and e to tp, not the list
			// entry's fields.
			if (StringCompare.a(StringUtil.aj(itemCommand), "hi", false) == 0)
			{
				AppState.mr = false;
				ViewRefresher.a(ref ViewRefresher.l);
				tp(GameList.q.d, GameList.q.e);
				return;
			}
			// The fav command only clears mr.
			if (StringCompare.a(StringUtil.aj(itemCommand), "fav", false) == 0)
			{
				AppState.mr = false;
				return;
			}
			// If the commandsWorker worker is running and w is 1.0, the UI pumps vr(20) and ed() until it
			// ends before cj runs. ScreenLock.a stays set as long as commandsWorker exists.
			if (StringCompare.a(StringUtil.aj(itemCommand), "commands", false) == 0)
			{
				if (commandsWorker != null)
				{
					ScreenLock.a = true;
				}
				if (ScrollState.w == 1.0 && commandsWorker != null)
				{
					ScreenLock.a = true;
					if (commandsWorker.IsAlive)
					{
						while (commandsWorker.IsAlive)
						{
							vr(20);
							ed();
						}
					}
				}
				// With mr raised before cj, a cj that leaves mr set makes the method return, while
				// one that clears it is followed by lo(). An exception from cj is swallowed, and
				// lo() then runs only if mr had been cleared before the throw.
				AppState.mr = true;
				try
				{
					cj(GameList.i[AppState.oq]);
				}
				catch (Exception)
				{
				}
				if (AppState.mr)
				{
					return;
				}
				lo();
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "manual", false) == 0)
			{
				AppState.mr = true;
				try
				{
					// The manual is looked up as qi\<d>.pdf, then qi\<o>.pdf. When neither exists,
					// qz still receives the d-based path. The same mr and lo() rule as the
					// commands branch follows.
					string manualPath = AppState.qi + "\\" + GameList.i[AppState.oq].d + ".pdf";
					if (FileUtil.bc(ref manualPath))
					{
						qz(AppState.qi + "\\" + GameList.i[AppState.oq].d + ".pdf");
					}
					else
					{
						manualPath = AppState.qi + "\\" + GameList.i[AppState.oq].o + ".pdf";
						if (FileUtil.bc(ref manualPath))
						{
							qz(AppState.qi + "\\" + GameList.i[AppState.oq].o + ".pdf");
						}
						else
						{
							qz(AppState.qi + "\\" + GameList.i[AppState.oq].d + ".pdf");
						}
					}
				}
				catch (Exception)
				{
				}
				if (AppState.mr)
				{
					return;
				}
				lo();
				return;
			}
			if (StringCompare.a(StringUtil.aj(itemCommand), "history", false) == 0 || (StringCompare.a(StringUtil.aj(itemCommand), "mameinfo", false) == 0))
			{
				if (commandsWorker != null)
				{
					ScreenLock.a = true;
				}
				// Unlike the commands branch, mr is raised before waiting for commandsWorker. The
				// entry's q is then passed straight to qz.
				AppState.mr = true;
				if (ScrollState.w == 1.0 && commandsWorker != null)
				{
					ScreenLock.a = true;
					if (commandsWorker.IsAlive)
					{
						while (commandsWorker.IsAlive)
						{
							vr(20);
							ed();
						}
					}
				}
				qz(GameList.i[AppState.oq].q);
				if (AppState.mr)
				{
					return;
				}
				lo();
				return;
			}
		}
		// MAME launch, reached through the OTHERMAME break or when per-item handling matched
		// nothing. Launcher.cbs is 0 for MAME.
		launchInfo.b = "MAME";
		launchInfo.c = (AppState.te == 7 || AppState.te == 60 ? GameList.q : GameList.i[AppState.oq]).e; // the game page keeps its game in GameList.q (hd)
		// Unlike the emulator and Daphne launches, this LaunchInfo also fills g from the entry's
		// o, t and z, plus the Group players and controls. e comes from the selected list entry
		// even in views 7 and 60, where c comes from GameList.q.
		launchInfo.d = MameOptions.s;
		launchInfo.e = GameList.i[AppState.oq].d;
		launchInfo.f.e = itemCommand;
		launchInfo.g.c = GameList.i[AppState.oq].o;
		launchInfo.g.a = GameList.i[AppState.oq].t;
		launchInfo.g.b = GameList.i[AppState.oq].z;
		launchInfo.f.a = GameList.i[AppState.oq].i;
		launchInfo.f.c = GameList.i[AppState.oq].h;
		launchInfo.f.d = GameList.i[AppState.oq].g;
		launchInfo.f.b = GameList.i[AppState.oq].f;
		launchInfo.Group.Players = GameList.i[AppState.oq].Players;
		launchInfo.Group.Control = GameList.i[AppState.oq].Controls;
		Launcher.cbs = 0;
		// Same acceptance rule as the other launches. At w 1.0, Launcher.a must accept launchInfo;
		// then bx.a() runs if set, followed by RunGame(""), and a rejection clears mr. At any
		// other w, RunGame("") runs directly.
		if (ScrollState.w == 1.0)
		{
			if (Launcher.a(launchInfo, ""))
			{
				if (AppState.bx != null)
				{
					AppState.bx.a();
				}
				RunGame("");
				return;
			}
			AppState.mr = false;
			return;
		}
		RunGame("");
	}
}

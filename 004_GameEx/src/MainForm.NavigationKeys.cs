/*
 * Moves the list selection in response to the navigation command held in ChatState.bf, and loads
 * pages of the custom menu from CustomMenu.ini into GameList.i. HandleNavigationKeys adjusts
 * AppState.oq and AppState.np together, keeping oq within 1..op, and wraps around at either end
 * when su or sm is set. IsCustomMenuEnabled reads the ini file once and keeps the result in
 * CustomMenuCache. LoadMenuPage fills GameList.i from one menu section and sets op to the
 * resulting count.
 */
using System;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

public partial class MainForm : Form
{
	private void HandleNavigationKeys()
	{
		// Each command block tests its bounds, calls na(), then tests them again, so a step only
		// runs if the bound still holds after that call.
		if (StringCompare.a(ChatState.bf, "UP", false) == 0)
		{
			if (AppState.oq > 1)
			{
				na();
				if (AppState.oq > 1)
				{
					qr();
					AppState.oq--;
					// np follows oq when oq drops one below it: oq=5, np=5 gives oq=4 and np=4.
					// While nr is below three times nq it grows by nq, so nq=20 takes nr from 0 to
					// 20.
					if (AppState.oq - AppState.np == -1)
					{
						AppState.np--;
						if (AppState.nr < AppState.nq * 3d)
						{
							AppState.nr += AppState.nq;
						}
						AppState.nt -= AppState.nq;
					}
					else if (AppState.sm)
					{
						AppState.nr += AppState.nq;
						AppState.nt -= AppState.nq;
					}
				}
			}
			else if ((AppState.su || AppState.sm))
			{
				if (AppState.sm)
				{
					if (AppState.nr < AppState.nq * 3d)
					{
						AppState.nr += AppState.nq;
					}
					AppState.nt -= AppState.nq;
				}
				else
				{
					AppState.nr = 0d;
					AppState.nt = 0d;
				}
				na();
				AppState.np = AppState.op - (AppState.od - 3);
				if (AppState.np < 1)
				{
					AppState.np = 1;
				}
				AppState.oq = AppState.op;
				qr();
			}
		}
		// Unlike UP, MOUSEUP moves oq and np back together and resets nr instead of stepping it.
		if (StringCompare.a(ChatState.bf, "MOUSEUP", false) == 0 && AppState.oq > 1 && AppState.np > 1)
		{
			na();
			if (AppState.oq > 1 && AppState.np > 1)
			{
				qr();
				AppState.oq--;
				AppState.np--;
				AppState.nr = 0d;
				if (AppState.oq - AppState.np == -1)
				{
					AppState.np--;
					AppState.nr = 0d;
				}
			}
		}
		if (StringCompare.a(ChatState.bf, "DOWN", false) == 0)
		{
			if (AppState.oq < AppState.op)
			{
				na();
				if (AppState.oq < AppState.op)
				{
					qr();
					AppState.oq++;
					// np advances only when oq gets more than od-3 past it. With od=12 and np=1,
					// oq=11 gives 10 > 9, so np becomes 2.
					if (AppState.oq - AppState.np > AppState.od - 3)
					{
						AppState.np++;
						if (Math.Abs(AppState.nr) < AppState.nq * 3d)
						{
							AppState.nr -= AppState.nq;
						}
					}
					else if (AppState.sm && Math.Abs(AppState.nr) < AppState.nq * 3d)
					{
						AppState.nr -= AppState.nq;
					}
				}
			}
			else if ((AppState.su || AppState.sm))
			{
				na();
				AppState.np = 1;
				if (AppState.sm)
				{
					if (Math.Abs(AppState.nr) < AppState.nq * 3d)
					{
						AppState.nr -= AppState.nq;
					}
				}
				else
				{
					AppState.nr = 0d;
				}
				AppState.oq = 1;
				qr();
			}
		}
		// MOUSEDOWN moves oq and np forward together. It adds one more to np if oq is still more
		// than od-3 ahead.
		if (StringCompare.a(ChatState.bf, "MOUSEDOWN", false) == 0 && AppState.np < AppState.op && AppState.oq < AppState.op)
		{
			na();
			if (AppState.oq < AppState.op)
			{
				qr();
				AppState.oq++;
				AppState.np++;
				AppState.nr = 0d;
				if (AppState.oq - AppState.np > AppState.od - 3)
				{
					AppState.np++;
					AppState.nr = 0d;
				}
			}
		}
		// Alpha paging is skipped when nf is 10 or te holds any of the listed values. It also
		// needs a non-empty d on entry 1.
		if (AppState.nf != 10 && AppState.te != 30 && AppState.te != 1170 && AppState.te != 45 && AppState.te != 8 && AppState.te != 7 && AppState.te != 29 && AppState.te != 60)
		{
			if (StringCompare.a(GameList.i[1].d, "", false) != 0)
			{
				if (StringCompare.a(ChatState.bf, "ALPHAPAGEDOWN", false) == 0)
				{
					AudioController.j.e = true;
					// When the key derived from the selected entry's e is below that of "z", the
					// selection moves to the next group. Otherwise it jumps straight to op.
					if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) < StringUtil.s("z"))
					{
						string text;
						// A key below "a" is raised to one before "a", so the forward scan starts
						// from the "a" group.
						if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) < StringUtil.s("a"))
						{
							text = StringUtil.v(StringUtil.s("a") - 1);
						}
						else
						{
							text = StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1));
						}
						int num = StringUtil.bl(GameList.i);
						// The scan runs from entry 1 and stops at the first empty e. It selects
						// the first entry whose key is at least text+1.
						for (int i = 1; i <= num; i++)
						{
							if (StringCompare.a(GameList.i[i].e, "", false) == 0)
							{
								break;
							}
							if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[i].e, 1, 1))) >= StringUtil.s(text) + 1)
							{
								AppState.np = i;
								na();
								qr();
								AppState.oq = i;
								break;
							}
						}
					}
					else if (AppState.np != AppState.op || AppState.oq != AppState.op)
					{
						na();
						qr();
						AppState.np = AppState.op;
						AppState.oq = AppState.op;
					}
				}
				if (StringCompare.a(ChatState.bf, "ALPHAPAGEUP", false) == 0)
				{
					AudioController.j.e = true;
					AudioController.j.d = true;
					// Moving to the previous group needs a key above that of "a", or an entry
					// before oq whose key compares equal to "a". Otherwise the selection jumps to
					// entry 1.
					if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) > StringUtil.s("a") || StringCompare.a(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq - 1].e, 1, 1)), "a", false) == 0)
					{
						string text2;
						// When the previous entry has the same key, the selection is inside a
						// group, so text2 is raised by one. The search below then lands on the
						// start of the current group instead of the group before it.
						if (StringCompare.a(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1)), StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq - 1].e, 1, 1)), false) == 0)
						{
							text2 = StringUtil.v(StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1))) + 1);
						}
						else
						{
							text2 = StringUtil.aj(StringUtil.aq(GameList.i[AppState.oq].e, 1, 1));
						}
						bool flag = false;
						int num2 = StringUtil.bl(GameList.i);
						// The outer loop walks back from the last entry to the last non-empty e
						// whose key is at most text2-1. The inner loop then selects the first
						// entry with that same key, so oq and np land at the start of that group.
						for (int j = num2; j >= 1; j += -1)
						{
							if (StringCompare.a(GameList.i[j].e, "", false) != 0 && StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[j].e, 1, 1))) <= StringUtil.s(text2) - 1)
							{
								int num3 = StringUtil.bl(GameList.i);
								for (int k = 1; k <= num3; k++)
								{
									if (StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[j].e, 1, 1))) == StringUtil.s(StringUtil.aj(StringUtil.aq(GameList.i[k].e, 1, 1))))
									{
										na();
										qr();
										AppState.np = k;
										AppState.oq = k;
										flag = true;
										break;
									}
								}
							}
							if (flag)
							{
								break;
							}
						}
					}
					else if (AppState.np != 1 || AppState.oq != 1)
					{
						na();
						qr();
						AppState.np = 1;
						AppState.oq = 1;
					}
				}
			}
		}
		if (StringCompare.a(ChatState.bf, "PAGEDOWN", false) == 0 | StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) == 0)
		{
			AudioController.j.e = true;
			AudioController.j.d = true;
			if (AppState.oq < AppState.op)
			{
				// Paging forward has three cases. If oq sits on the last row of the window
				// (np+(od-3)), or ScrollState.d or e is set, both oq and np move by oe-2, clamped
				// to op. Otherwise oq jumps to the last row. Near the end, oq jumps to op.
				if (AppState.np < AppState.op - (AppState.od - 3) && AppState.oq != AppState.op)
				{
					if (AppState.oq == AppState.np + (AppState.od - 3) || ScrollState.d || ScrollState.e)
					{
						// The ARROW variant of the command skips na() but still calls qr().
						if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
						{
							na();
						}
						qr();
						// Example: oe=12, od=12, np=11 and oq=20 give oq=30 and np=21.
						AppState.oq += AppState.oe - 2;
						AppState.np += AppState.oe - 2;
						if (AppState.oq > AppState.op)
						{
							AppState.oq = AppState.op;
						}
						if (AppState.np > AppState.op || AppState.oq > AppState.op)
						{
							AppState.np = AppState.op;
							AppState.oq = AppState.op;
						}
					}
					else
					{
						if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
						{
							na();
						}
						qr();
						AppState.oq = AppState.np + (AppState.od - 3);
					}
				}
				else
				{
					if (StringCompare.a(ChatState.bf, "PAGEDOWNARROW", false) != 0)
					{
						na();
					}
					qr();
					AppState.oq = AppState.op;
				}
			}
			else if (AppState.su || (AppState.sm && AppState.oq != 1))
			{
				na();
				AppState.np = 1;
				AppState.oq = 1;
				qr();
			}
		}
		if (StringCompare.a(ChatState.bf, "END", false) == 0)
		{
			AudioController.j.e = true;
			AudioController.j.d = true;
			// The command does nothing when oq and np are both already at op.
			if (!(AppState.oq == AppState.op & AppState.np == AppState.op))
			{
				qr();
				na();
				AppState.oq = AppState.op;
				AppState.np = AppState.op;
			}
		}
		if (StringCompare.a(ChatState.bf, "PAGEUP", false) == 0 || StringCompare.a(ChatState.bf, "PAGEUPARROW", false) == 0)
		{
			AudioController.j.e = true;
			AudioController.j.d = true;
			if (AppState.oq > 1)
			{
				// When oq is no more than od-1, both oq and np go straight to 1.
				if (AppState.oq > AppState.od - 1)
				{
					// The first PAGEUP moves oq to np, the top of the window, unless ScrollState.d
					// or e is set. Later presses move both back by oe-2, clamped to 1.
					if (!(AppState.oq == AppState.np) & !ScrollState.d & !ScrollState.e)
					{
						if (StringCompare.a(ChatState.bf, "PAGEUPARROW", false) != 0)
						{
							na();
						}
						qr();
						AppState.oq = AppState.np;
						return;
					}
					if (StringCompare.a(ChatState.bf, "PAGEUPARROW", false) != 0)
					{
						na();
					}
					qr();
					AppState.oq = AppState.oq - AppState.oe + 2;
					AppState.np = AppState.np - AppState.oe + 2;
					if (AppState.oq < 1)
					{
						AppState.oq = 1;
					}
					if (AppState.np < 1)
					{
						AppState.np = 1;
						return;
					}
				}
				else
				{
					if (StringCompare.a(ChatState.bf, "PAGEUPARROW", false) != 0)
					{
						na();
					}
					qr();
					AppState.np = 1;
					AppState.oq = 1;
					return;
				}
			}
			else if ((AppState.su || AppState.sm))
			{
				na();
				AppState.np = AppState.op - (AppState.od - 3);
				if (AppState.np > AppState.op)
				{
					AppState.np = AppState.op;
				}
				if (AppState.np < 1)
				{
					AppState.np = 1;
				}
				AppState.oq = AppState.op;
				qr();
			}
		}
	}

	private bool IsCustomMenuEnabled()
	{
		// Returns false whenever any of these flags is set or ConfigParser.h() is true, and the
		// ini file is not read in that case.
		if (ScrollState.d || ScrollState.e || ScrollState.j || AppState.tx || ConfigParser.h())
		{
			return false;
		}
		if (!CustomMenuCache.a)
		{
			// The flag is set before reading, so the file is read at most once per run, even when
			// Enabled is false.
			CustomMenuCache.a = true;
			IniFile iniFile = new IniFile(AppState.cat + "\\CONFIG\\CustomMenu.ini");
			CustomMenuCache.b = ConfigParser.dgz(iniFile.a("General", "Enabled", "False"));
			if (CustomMenuCache.b)
			{
				int num = 0;
				// Slot 0 holds the ROOT title and slots 1..100 hold the titles of
				// MENU_1..MENU_100, so the array has 101 slots.
				CustomMenuCache.c = new string[101];
				CustomMenuCache.c[0] = iniFile.a("ROOT", "Title", "");
				num = 1;
				do
				{
					CustomMenuCache.c[num] = iniFile.c("MENU_" + num.ToString(), "TITLE");
					num++;
				}
				while (num <= 100);
			}
		}
		return CustomMenuCache.b;
	}

	private void LoadMenuPage(int menuId)
	{
		int num;
		// A menuId of 0, 8 or 3200 selects the ROOT section and sets te to 3200. Any other id is
		// offset by 3200, so 3205 reads MENU_5.
		if (menuId != 8 && menuId != 3200 && menuId != 0)
		{
			num = menuId - 3200;
		}
		else
		{
			num = 0;
			AppState.te = 3200;
		}
		CustomMenuCache.d = num;
		IniFile iniFile = new IniFile(AppState.cat + "\\CONFIG\\CustomMenu.ini");
		string text = "MENU_" + ObjectConverter.dnq(num);
		if (num == 0)
		{
			text = "ROOT";
		}
		GameList.a();
		// num2 is passed by reference to qp for each of ITEM_1..ITEM_300, and its final value
		// becomes op.
		int num2 = 0;
		int n = 1;
		do
		{
			this.qp(ref num2, iniFile.a(text, "ITEM_" + n.ToString(), ""));
			n++;
		}
		while (n <= 300);
		// An empty section still leaves one entry: op becomes 1 and entry 1 gets the
		// ConfigValues.kt text.
		if (num2 == 0)
		{
			AppState.op = 1;
			GameList.i[1].e = AppConfig2.ConfigValues.kt;
			return;
		}
		AppState.op = num2;
	}
}

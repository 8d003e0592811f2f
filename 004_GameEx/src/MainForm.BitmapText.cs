/*
 * Draws one line of bitmap text by copying a source rectangle per character, looked up through
 * StringUtil.s in tables such as ScrollState.u and v, avc, avd and avb, onto the DisplayConfig
 * surfaces; when ut accepts the text, a font object draws it instead. DrawAnimatedText adds a
 * fade-in and a pixel scroll and keeps its progress in the bm fields between calls, so repeated
 * calls with the same text are what advance it. DrawTextWidth draws or only measures and returns
 * the pixel width, calling itself in measure mode to center the line. DrawGlyphRow hands off to
 * DrawImageRow when a Graphics and aus are present, and DrawTooltip fades and right-aligns text
 * from avb. All of them reuse the ats and att rectangle fields as scratch, so those hold nothing
 * meaningful between calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class MainForm : Form
{
	/// <summary>
	/// Draws text with an opacity kept in bmp that rises per scrolling call and restarts when the
	/// scrolling text changes, optionally with a panel behind each glyph. Every exit path stores
	/// bmk in bmi, which the next call compares against, and the opacity in bmh.
	/// </summary>
	private void DrawAnimatedText(int x, int y, string text, bool withBackground = false, bool fadeIn = false, bool fadeOut = false, bool ignoreOpacity = false, bool scrolling = false)
	{
		// A single space counts as empty text, so it takes the early exit below without drawing.
		if (StringCompare.a(text, " ", false) == 0)
		{
			text = "";
		}
		int startX = x;
		// In BackupOptions.h mode the opacity comes from ScrollState.aa rather than from the
		// stored fade.
		if (BackupOptions.h)
		{
			bmp = ScrollState.aa;
		}
		double opacity = bmp;
		bool restarted = false;
		// New, non-empty scrolling text restarts the fade from 0 and zeroes both scroll offsets
		// (bmr, bms) and their counters (bmt, bmu); this call uses ScrollState.bzo as its opacity.
		if (scrolling && StringCompare.a(bmq, text, false) != 0 && StringCompare.a(text, "", false) != 0)
		{
			bmp = 0.0;
			opacity = ScrollState.bzo;
			restarted = true;
			bmr = 0;
			bmt = 0;
			bms = 0;
			bmu = 0;
		}
		// Otherwise the fade climbs by 0.045 per call and is capped at 1.0, so from 0 it reaches
		// full opacity on the 23rd call (22 steps give 0.99).
		if (!restarted & scrolling)
		{
			bmp += 0.045;
			if (bmp > 1.0)
			{
				bmp = 1.0;
			}
			opacity = bmp;
		}
		if (scrolling & (StringCompare.a(text, "", false) != 0))
		{
			bmq = text;
		}
		// Texts from two consecutive calls are joined in bmj; after every second call bmk holds
		// the joined pair, and after the first call of a pair bmm holds that call's text. bmo is
		// set when either differs from the earlier values in bmi and bml, and it selects the
		// shifted, faded draw below.
		bmj += text;
		bmn++;
		if (bmn == 2)
		{
			bmn = 0;
			bmk = bmj;
			bmj = "";
		}
		else
		{
			bmm = bmj;
		}
		if (StringCompare.a(bmi, bmk, false) != 0 | StringCompare.a(bml, bmm, false) != 0)
		{
			bmo = true;
		}
		if (bmn == 1)
		{
			bml = bmm;
		}
		// Empty text, AppState.rl or a negative x end the call before any drawing, still saving
		// bmi and bmh.
		if (StringCompare.a(text, "", false) == 0 || AppState.rl || x < 0)
		{
			bmi = bmk;
			bmh = opacity;
			return;
		}
		// A leading tag shaped like the sample "[C]FFFFFF[/C]", with "[c]" at position 1 and
		// "[/c]" at position 10 after ToLower, is cut off with ap from just past the sample's ai
		// length, so only the rest is drawn.
		if (StringUtil.ai(text) > StringUtil.ai("[C]FFFFFF[/C]") && StringCompare.a(StringUtil.aq(text.ToLower(), 1, 3), "[c]", false) == 0 & StringCompare.a(StringUtil.aq(text.ToLower(), 10, 4), "[/c]", false) == 0)
		{
			text = StringUtil.ap(text, StringUtil.ai("[C]FFFFFF[/C]") + 1);
		}
		// Glyphs must end at least this far left of the right limit; the margin grows from 34 to
		// 70 pixels when AppState.fd or AppState.fc exceeds 2800.
		int rightMargin = 34;
		if (AppState.fd > 2800 || AppState.fc > 2800)
		{
			rightMargin += 36;
		}
		// fadeOut only counts together with fadeIn, and fadeIn is dropped once opacity is exactly
		// 1.0.
		if (!fadeIn)
		{
			fadeOut = false;
		}
		if (opacity == 1.0)
		{
			fadeIn = false;
		}
		// Nothing is drawn while fading with ChatState.ch non-empty, while ScrollState.w is under
		// 0.01 unless AppState.te is 400 or ignoreOpacity is set, while AppState.rl is set, or
		// when y is negative or past AppState.fc minus the "A" entry height plus 3.
		if (opacity < 1.0 & (fadeIn | fadeOut) & (StringCompare.a(ChatState.ch, "", false) != 0))
		{
			bmi = bmk;
			bmh = opacity;
		}
		else if (ScrollState.w < 0.01 & AppState.te != 400 && !ignoreOpacity)
		{
			bmi = bmk;
			bmh = opacity;
		}
		else if (AppState.rl)
		{
			bmi = bmk;
			bmh = opacity;
		}
		else if (y < 0 || y > AppState.fc - (ScrollState.u[StringUtil.s("A")].Height + 3))
		{
			bmi = bmk;
			bmh = opacity;
		}
		else
		{
			int rightEdge = AppState.fd;
			// When ut accepts the text, bcq draws it in white at the current opacity up to
			// rightEdge, and none of the glyph logic below runs.
			if (ut(text))
			{
				byte alpha = (byte)Math.Round(opacity * 255.0);
				double shift = 0.0;
				// With bmo set, alpha is opacity scaled to 0–255 and x moves right by 255/alpha,
				// e.g. opacity 0.5 gives alpha 128 and a shift of about 1.99, so the text lands 2
				// pixels right; at full opacity the shift is 1. Without bmo, or above 1.0, there
				// is no shift and bmo is cleared.
				if (opacity * 1.0 * 255.0 > 255.0 || !bmo)
				{
					bmo = false;
				}
				else if (opacity > 0.0 & opacity <= 1.0 && alpha <= 255)
				{
					shift = 255.0 / alpha;
				}
				bcq.a(text, Convert.ToInt32(x + shift), y, rightEdge, Color.FromArgb(alpha, 255, 255, 255), 1f);
				bmi = bmk;
				bmh = opacity;
			}
			else
			{
				ats.X = 0;
				ats.Y = 0;
				att.Y = y;
				int offset = 0;
				// Background mode draws, per character, a panel 26 pixels wider and 2 taller than
				// the glyph and 3 pixels right of it, then the glyph over it; entries narrower
				// than 1 pixel are replaced by the "-" entry.
				if (withBackground)
				{
					int length = StringUtil.ai(text);
					for (int i = 1; i <= length; i++)
					{
						if (ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))].Width < 1)
						{
							ats = ScrollState.u[StringUtil.s("-")];
							att.X = x + offset;
							att.Width = ScrollState.u[StringUtil.s("-")].Width;
						}
						else
						{
							ats = ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))];
							att.X = x + offset;
							att.Width = ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
							att.Height = ScrollState.u[1].Height;
						}
						// The first glyph that would cross the right limit ends the whole call, so
						// later characters are not drawn.
						if (att.X + rightMargin < rightEdge - att.Width)
						{
							DisplayConfig.es.ah(new Rectangle(x + offset + 3, y - 1, ats.Width + 26, ats.Height + 2), DisplayConfig.al, new Rectangle(0, 0, 10, 10), 2048 | DisplayConfig.ev, DisplayConfig.v);
							DisplayConfig.es.ak(x + offset, y, DisplayConfig.bp, ats, DisplayConfig.ew | 0x8000);
						}
						else
						{
							bmi = bmk;
							bmh = opacity;
							return;
						}
						// The advance uses the character's own entry width even when the "-" entry
						// was drawn in its place.
						offset += ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
					}
				}
				else
				{
					// Every return after bv.au first calls bv.av, including the early ones inside
					// the loop.
					DisplayConfig.bv.au();
					int visibleCount = StringUtil.ai(text);
					// With ScrollState.d and x in the left fifth of AppState.fd, the line is
					// centered: the glyphs that fit are counted into visibleCount and their width
					// summed into offset, then x becomes half of fd minus half that width, e.g. fd
					// 1920 and 400 pixels give x = 760.
					if (ScrollState.d & x < AppState.fd / 5.0)
					{
						int length = StringUtil.ai(text);
						for (int i = 1; i <= length; i++)
						{
							ats = ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))];
							if (x + offset + rightMargin >= rightEdge - ats.Width)
							{
								break;
							}
							visibleCount = i;
							offset += ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
						}
						x = Convert.ToInt32(AppState.fd / 2.0 - offset / 2.0);
					}
					offset = 0;
					// scrollStart is the pixel scroll offset, bmr for scrolling text and bms
					// otherwise; scrollLimit keeps that starting value, and while it is positive
					// the fit test below is bypassed.
					int scrollStart = bmr;
					if (!scrolling)
					{
						scrollStart = bms;
					}
					int scrollLeft = scrollStart;
					int scrollLimit = scrollLeft;
					int pendingShift = 0;
					for (int i = 1; i <= visibleCount; i++)
					{
						ats = ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))];
						if (x + offset + rightMargin < rightEdge - ats.Width | scrollLimit > 0)
						{
							// This reduces to ats.Width >= scrollLeft, so glyphs lying wholly
							// inside the remaining scroll are skipped. With scrollLeft 10 and
							// glyphs 8 wide, the first is skipped and scrollLeft drops to 2; the
							// second is drawn with its source cut to 6 pixels starting 2 in; the
							// third then moves x left by pendingShift 2 and lands at x + 6, right
							// after the cut glyph.
							if (x + offset + ats.Width >= scrollLeft + (x + offset))
							{
								if (pendingShift > 0)
								{
									while (pendingShift > 0)
									{
										pendingShift--;
										x--;
									}
								}
								if (scrollLeft > 0)
								{
									pendingShift = scrollLeft;
									while (scrollLeft > 0)
									{
										ats.Width--;
										ats.X++;
										scrollLeft--;
									}
								}
								// A glyph that would pass the right limit gets zero width so it is
								// not drawn; the check after drawing then ends the call.
								if (x + offset + rightMargin >= rightEdge - ats.Width)
								{
									ats.Width = 0;
								}
								// Glyphs starting left of startX, the caller's x, are not drawn.
								if (ats.Width > 0 & x + offset >= startX)
								{
									// Same opacity rule as the font path above: alpha 255 with bmo
									// cleared when bmo is off, otherwise alpha from opacity and a
									// 255/alpha shift right.
									if (opacity * 1.0 * 255.0 > 255.0 || !bmo)
									{
										DisplayConfig.bv.m(new RectangleF(x + offset, y, ats.Width, ats.Height), ats, 255);
										bmo = false;
									}
									else
									{
										double shift = 0.0;
										if (opacity > 0.0 & opacity <= 1.0)
										{
											byte alpha = (byte)Math.Round(opacity * 255.0);
											if (alpha <= 255)
											{
												shift = 255.0 / alpha;
											}
											DisplayConfig.bv.m(new RectangleF(Convert.ToSingle(x + offset + shift), y, ats.Width, ats.Height), ats, (byte)Math.Round(opacity * 1.0 * 255.0));
										}
									}
								}
							}
							if (x + offset + rightMargin >= rightEdge - ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width)
							{
								DisplayConfig.bv.av();
								bmi = bmk;
								bmh = opacity;
								return;
							}
						}
						else
						{
							DisplayConfig.bv.av();
							bmi = bmk;
							bmh = opacity;
							return;
						}
						// While scroll offset remains, the glyph's width is taken off scrollLeft
						// instead of advancing offset, so the visible run starts at the glyph
						// containing the scroll position.
						if (scrollStart > 0 & scrollLeft > 0)
						{
							scrollLeft -= ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
						}
						else
						{
							offset += ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
						}
					}
					DisplayConfig.bv.av();
					// Each scroll offset returns to 0 once its counter exceeds 100, i.e. on the
					// 101st call that starts with a positive offset.
					if (scrollStart > 0 & scrolling)
					{
						bmt++;
						if (bmt > 100)
						{
							bmr = 0;
							bmt = 0;
						}
					}
					if (scrollStart > 0 && !scrolling)
					{
						bmu++;
						if (bmu > 100)
						{
							bms = 0;
							bmu = 0;
						}
					}
				}
				bmi = bmk;
				bmh = opacity;
			}
		}
	}

	/// <summary>
	/// Draws text at full alpha with no clipping. It is skipped entirely while AppState.rl is set
	/// or under the listed mode combination.
	/// </summary>
	private void DrawPlainText(int x, int y, string text)
	{
		if (AppState.nf == 16 && AppState.fj && AppState.on && !AppState.tk || AppState.rl)
		{
			return;
		}
		// When ut accepts the text, FontFactory.h draws it in white limited to AppState.fd - 5,
		// and the glyph loop is skipped.
		if (ut(text))
		{
			FontFactory.h.a(text, x, y, AppState.fd - 5, Color.White, 1f);
			return;
		}
		ats.X = 0;
		ats.Y = 0;
		att.Y = y;
		DisplayConfig.bp.au();
		aun.Y = y;
		att.X = x;
		att.Height = ScrollState.u[1].Height;
		int length = StringUtil.ai(text);
		for (int i = 1; i <= length; i++)
		{
			// Entries under 1 pixel wide draw the "-" entry instead, and att.X advances by the
			// width actually drawn, so the substitute's width is used here, unlike the background
			// mode of DrawAnimatedText.
			if (ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))].Width < 1)
			{
				ats = ScrollState.u[StringUtil.s("-")];
				att.Width = ScrollState.u[StringUtil.s("-")].Width;
				att.Width = ats.Width;
			}
			else
			{
				ats = ScrollState.u[StringUtil.s(StringUtil.aq(text, i, 1))];
				att.Width = ats.Width;
			}
			DisplayConfig.bp.m(att, ats, 255);
			att.X += att.Width;
		}
		DisplayConfig.bp.av();
	}

	/// <summary>
	/// Draws one row from the avc glyph sheet. When a Graphics and the aus image are both supplied,
	/// the row goes to that Graphics through DrawImageRow instead.
	/// </summary>
	private void DrawGlyphRow(int x, int y, string text, [Optional][DefaultParameterValue(null)] ref Graphics graphics)
	{
		// Same leading "[c]…[/c]" tag removal as in DrawAnimatedText, but the prefix is compared
		// after StringUtil.aj rather than ToLower.
		if (StringUtil.ai(text) > StringUtil.ai("[C]FFFFFF[/C]") && StringCompare.a(StringUtil.aq(StringUtil.aj(text), 1, 3), "[c]", false) == 0 & StringCompare.a(StringUtil.aq(StringUtil.aj(text), 10, 4), "[/c]", false) == 0)
		{
			text = StringUtil.ap(text, StringUtil.ai("[C]FFFFFF[/C]") + 1);
		}
		if (graphics != null && aus != null)
		{
			DrawImageRow(x, y, text, ref graphics, true);
			return;
		}
		int offset = 0;
		try
		{
			// Rows starting above 0 or below AppState.fc - 30 are dropped; this returns before
			// bq.au, so no bq.av is needed.
			if (y < 0 || y > AppState.fc - 30)
			{
				return;
			}
			ats.X = 0;
			ats.Y = 0;
			att.Y = y;
			DisplayConfig.bq.au();
			int length = StringUtil.ai(text);
			for (int i = 1; i <= length; i++)
			{
				// A character whose s index is above bl(avc), or whose entry has zero width or
				// height, draws the "-" entry.
				if (StringUtil.s(StringUtil.aq(text, i, 1)) > StringUtil.bl(avc) || avc[StringUtil.s(StringUtil.aq(text, i, 1))].Width < 1 || avc[StringUtil.s(StringUtil.aq(text, i, 1))].Height < 1)
				{
					ats = avc[StringUtil.s("-")];
					att.X = x + offset;
					att.Width = avc[StringUtil.s("-")].Width;
					att.Height = avc[1].Height;
				}
				else
				{
					ats = avc[StringUtil.s(StringUtil.aq(text, i, 1))];
					att.X = x + offset;
					att.Width = avc[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
					att.Height = avc[1].Height;
				}
				// A space first adds the "-" width less 2 to offset, so with a 10-pixel "-" the
				// space glyph is drawn 8 pixels further right and the next glyph sits 8 pixels
				// plus the space width after it.
				if (StringCompare.a(StringUtil.aq(text, i, 1), " ", false) == 0)
				{
					offset = offset + avc[StringUtil.s("-")].Width - 2;
				}
				// The edge test uses att.X, computed before any space adjustment; the first glyph
				// at a negative position or too near AppState.fd + 7 ends the row.
				if (att.X >= 0 && att.X + 3 < AppState.fd + 7 - att.Width)
				{
					DisplayConfig.es.ak(x + offset, y, DisplayConfig.bq, ats, DisplayConfig.ew | 0x8000);
				}
				else
				{
					DisplayConfig.bq.av();
					return;
				}
				if (StringUtil.s(StringUtil.aq(text, i, 1)) > StringUtil.bl(avc))
				{
					offset += avc[StringUtil.s("-")].Width;
				}
				else
				{
					offset += avc[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
				}
			}
		}
		catch (Exception)
		{
		}
		// Reached after a full row or after an exception in the loop, which is swallowed; glyphs
		// drawn before it stay drawn.
		DisplayConfig.bq.av();
	}

	/// <summary>
	/// Draws the row from the avd table onto graphics by copying pixel rectangles out of the aus
	/// image, with the same tag removal, row bounds, space spacing and edge test as DrawGlyphRow.
	/// </summary>
	private void DrawImageRow(int x, int y, string text, ref Graphics graphics, bool toGraphics)
	{
		if (StringUtil.ai(text) > StringUtil.ai("[C]FFFFFF[/C]") && StringCompare.a(StringUtil.aq(StringUtil.aj(text), 1, 3), "[c]", false) == 0 & StringCompare.a(StringUtil.aq(StringUtil.aj(text), 10, 4), "[/c]", false) == 0)
		{
			text = StringUtil.ap(text, StringUtil.ai("[C]FFFFFF[/C]") + 1);
		}
		int offset = 0;
		try
		{
			if (y < 0 || y > AppState.fc - 30)
			{
				return;
			}
			ats.X = 0;
			ats.Y = 0;
			att.Y = y;
			int length = StringUtil.ai(text);
			for (int i = 1; i <= length; i++)
			{
				// Any exception while indexing avd or drawing is caught below and simply ends the
				// row.
				if (avd[StringUtil.s(StringUtil.aq(text, i, 1))].Width < 1 || avd[StringUtil.s(StringUtil.aq(text, i, 1))].Height < 1)
				{
					ats = avd[StringUtil.s("-")];
					att.X = x + offset;
					att.Width = avd[StringUtil.s("-")].Width;
					att.Height = avd[1].Height;
				}
				else
				{
					ats = avd[StringUtil.s(StringUtil.aq(text, i, 1))];
					att.X = x + offset;
					att.Width = avd[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
					att.Height = avd[1].Height;
				}
				if (StringCompare.a(StringUtil.aq(text, i, 1), " ", false) == 0)
				{
					offset = offset + avd[StringUtil.s("-")].Width - 2;
				}
				// A null graphics or aus, or a glyph past either edge, ends the row at that glyph.
				if (graphics != null && aus != null && att.X >= 0 && att.X + 3 < AppState.fd + 7 - att.Width)
				{
					graphics.DrawImage(aus, x + offset, y, ats, GraphicsUnit.Pixel);
				}
				else
				{
					return;
				}
				if (StringUtil.s(StringUtil.aq(text, i, 1)) > StringUtil.bl(avd))
				{
					offset += avd[StringUtil.s("-")].Width;
				}
				else
				{
					offset += avd[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Returns the pixel width drawn, or with measureOnly the width that would be drawn, and 0 when
	/// nothing fits or drawing is suppressed; the font path returns 1 instead of a width.
	/// </summary>
	private int DrawTextWidth(double x, int y, string text, int spacing = 0, byte alpha = byte.MaxValue, bool measureOnly = false)
	{
		int offset = 0;
		double exactOffset = 0.0;
		if (ScrollState.w < 0.01 || x < 0.0 || StringCompare.a(text, "", false) == 0 || StringUtil.ai(text) < 1)
		{
			return 0;
		}
		if (AppState.rl)
		{
			return 0;
		}
		// With AppState.ns and ScrollState.d the text is first measured by a measureOnly call,
		// which skips this block and so never recurses further, then centered: a 600-pixel line on
		// fd 1920 starts at 660.
		if (!measureOnly)
		{
			if (AppState.ns && ScrollState.d)
			{
				int width = DrawTextWidth(x, y, text, spacing, alpha, true);
				if (width > 0)
				{
					x = Convert.ToInt32(AppState.fd / 2.0 - width / 2.0);
				}
			}
		}
		// The tag is removed only from text longer than the sample; text left empty afterwards
		// returns 0.
		if (StringUtil.ai(text) > StringUtil.ai("[C]FFFFFF[/C]"))
		{
			if (StringCompare.a(StringUtil.aq(text.ToLower(), 1, 3), "[c]", false) == 0 & StringCompare.a(StringUtil.aq(text.ToLower(), 10, 4), "[/c]", false) == 0)
			{
				text = StringUtil.ap(text, StringUtil.ai("[C]FFFFFF[/C]") + 1);
			}
			if (StringCompare.a(text, "", false) == 0 || StringUtil.ai(text) < 1)
			{
				return 0;
			}
		}
		int rightMargin = 34;
		if (AppState.fd > 2800 || AppState.fc > 2800)
		{
			rightMargin += 36;
		}
		if (y < 0 || y > AppState.fc - (ScrollState.v[StringUtil.s("A")].Height + 2))
		{
			return 0;
		}
		// The right limit is AppState.fd, moved to 29 pixels past the right side of
		// BackupOptions.bzx.y in BackupOptions.h mode; AppState.eb takes precedence, setting fd
		// less 2.97 percent with no margin, e.g. fd 1920 gives 1920 - 57 = 1863.
		int rightEdge = AppState.fd;
		if (BackupOptions.h)
		{
			rightEdge = BackupOptions.bzx.y.X + BackupOptions.bzx.y.Width + 29;
		}
		if (AppState.eb)
		{
			rightEdge = AppState.fd - Convert.ToInt32(AppState.fd * 0.0297);
			rightMargin = 0;
		}
		// The font path nudges the text one pixel right and down, shortens it with aq while
		// ai(text) is above 4 and FontFactory.h reports it wider than the room left, then draws it
		// in pale blue and returns 1.
		if (ut(text))
		{
			x++;
			y++;
			while (StringUtil.ai(text) > 4 && FontFactory.h.a(text).Width > rightEdge - x - rightMargin)
			{
				text = StringUtil.aq(text, 1, StringUtil.ai(text) - 2);
			}
			if (!measureOnly)
			{
				bcq.a(text, Convert.ToInt32(x), y, false, Color.FromArgb(190, 190, 255), 1f);
			}
			return 1;
		}
		// Unscaled glyphs are drawn when AppState.gw is 0 or AppState.te is 400; otherwise the
		// branch below divides every size by ScrollState.x.
		if (AppState.gw == 0 | AppState.te == 400)
		{
			if (spacing == 0)
			{
				if (!measureOnly)
				{
					DisplayConfig.bv.au();
				}
				int length = StringUtil.ai(text);
				for (int i = 1; i <= length; i++)
				{
					ats = ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))];
					if (x + offset + rightMargin < rightEdge - ats.Width && y + ats.Height + 2 < AppState.fc)
					{
						string character = StringUtil.aq(text, i, 1);
						// Spaces and the StringUtil.cdx, cdu and cdr characters are never drawn
						// but still advance the offset.
						if (StringCompare.a(character, " ", false) != 0 && StringCompare.a(character, StringUtil.cdx, false) != 0 && StringCompare.a(character, StringUtil.cdu, false) != 0 && StringCompare.a(character, StringUtil.cdr, false) != 0 && !measureOnly)
						{
							DisplayConfig.bv.m(new RectangleF(Convert.ToSingle(x + offset), y, ats.Width, ats.Height), ats, alpha);
						}
					}
					else
					{
						if (!measureOnly)
						{
							DisplayConfig.bv.av();
						}
						// When text is cut off at glyph i, i ≥ 2, the returned width is that of the
						// glyphs before i, the width actually drawn.
						if (i >= 2)
						{
							return offset;
						}
						return 0;
					}
					offset += ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
				}
				if (!measureOnly)
				{
					DisplayConfig.bv.av();
				}
				return offset;
			}
			else
			{
				if (!measureOnly)
				{
					DisplayConfig.bv.au();
				}
				int length = StringUtil.ai(text);
				for (int i = 1; i <= length; i++)
				{
					ats = ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))];
					if (x + exactOffset + rightMargin < rightEdge - ats.Width && y + ats.Height + 2 < AppState.fc)
					{
						string character = StringUtil.aq(text, i, 1);
						if (StringCompare.a(character, " ", false) != 0 && StringCompare.a(character, StringUtil.cdx, false) != 0 && StringCompare.a(character, StringUtil.cdu, false) != 0 && StringCompare.a(character, StringUtil.cdr, false) != 0 && !measureOnly)
						{
							DisplayConfig.bv.m(new RectangleF(Convert.ToSingle(x + exactOffset), y, ats.Width, ats.Height), ats, alpha);
						}
					}
					else
					{
						if (!measureOnly)
						{
							DisplayConfig.bv.av();
						}
						if (i >= 2)
						{
							return Convert.ToInt32(exactOffset);
						}
						return 0;
					}
					// A nonzero spacing adds ai(text)/spacing pixels after every glyph, kept as a
					// fraction in exactOffset; e.g. ai 20 and spacing 10 add 2 pixels per glyph,
					// and the total is rounded by Convert.ToInt32 on return.
					exactOffset += ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width + (double)StringUtil.ai(text) / (double)spacing;
				}
				if (!measureOnly)
				{
					DisplayConfig.bv.av();
				}
				return Convert.ToInt32(exactOffset);
			}
		}
		else
		{
			att.Y = y;
			if (!measureOnly)
			{
				DisplayConfig.bv.au();
			}
			int length = StringUtil.ai(text);
			for (int i = 1; i <= length; i++)
			{
				ats = ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))];
				att.X = Convert.ToInt32(x + offset);
				// Each glyph's target size is its source size divided by ScrollState.x, e.g. 20 by
				// 24 with 2.0 gives 10 by 12, and offset advances by that scaled width.
				att.Width = Convert.ToInt32(ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width / ScrollState.x);
				att.Height = Convert.ToInt32(ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Height / ScrollState.x);
				if (att.X + rightMargin < rightEdge - att.Width && att.Y + att.Height + 2 < AppState.fc)
				{
					if (!measureOnly)
					{
						DisplayConfig.es.aj(att, DisplayConfig.bv, ats, DisplayConfig.ev);
					}
				}
				else
				{
					if (!measureOnly)
					{
						DisplayConfig.bv.av();
					}
					if (i >= 2)
					{
						return offset;
					}
					return 0;
				}
				offset += Convert.ToInt32(ScrollState.v[StringUtil.s(StringUtil.aq(text, i, 1))].Width / ScrollState.x);
			}
			if (!measureOnly)
			{
				DisplayConfig.bv.av();
			}
			return offset;
		}
	}

	/// <summary>
	/// Draws text from the avb table with a fade kept in bmv, which restarts at 0 whenever the text
	/// differs from bmw. AppState.dz is set true on every call and cleared when ut accepts the text
	/// or in some right-alignment cases below.
	/// </summary>
	private void DrawTooltip(int x, int y, string text)
	{
		// With AppState.eb the fade is reset here, before the early return, so changed text
		// restarts its fade even when it is not drawn.
		if (AppState.eb)
		{
			if (FontFactory.z)
			{
				text = StringUtil.aj(text);
			}
			if (StringCompare.a(bmw, text, false) != 0)
			{
				bmv = 0;
				bmw = text;
			}
		}
		// y may go as low as -110 with AppState.nc and otherwise not below 30; when AppState.fd or
		// fc exceeds 2800, x moves 30 right unless BackupOptions.h is set.
		int minY = 30;
		if (AppState.nc)
		{
			minY = -110;
		}
		if ((AppState.fd > 2800 || AppState.fc > 2800) && !BackupOptions.h)
		{
			x += 30;
		}
		AppState.dz = true;
		if (!AppState.ho || AppState.rl || x < 0 || y < minY)
		{
			return;
		}
		if (FontFactory.z)
		{
			text = StringUtil.aj(text);
		}
		if (!(AppState.fj & (AppState.nf == 16) & !AppState.tk))
		{
			if (StringCompare.a(bmw, text, false) != 0)
			{
				bmv = 0;
				bmw = text;
			}
			// bmv rises by 4 per drawn call and jumps from 252 to 255, so from 0 it is fully
			// opaque on the 64th call.
			if (bmv + 4 < 255)
			{
				bmv += 4;
			}
			else
			{
				bmv = byte.MaxValue;
			}
			if (ut(text))
			{
				AppState.dz = false;
				bct.a(text, x, y, 3000, Color.FromArgb(190, 190, 255), 1f);
				return;
			}
			// In BackupOptions.h mode the position comes from BackupOptions.bzx.v, and with bzx.a
			// its right side becomes the right limit.
			if (BackupOptions.h)
			{
				x = BackupOptions.bzx.v.X;
				y = BackupOptions.bzx.v.Y;
			}
			bool alignRight = false;
			int rightEdge = AppState.fd;
			if (BackupOptions.h && BackupOptions.bzx.a)
			{
				rightEdge = BackupOptions.bzx.v.X + BackupOptions.bzx.v.Width;
			}
			int width = 0;
			// Width is summed with spaces counted as the "-" entry. In BackupOptions.h with bzx.a
			// the text is right-aligned to the panel; otherwise one more "-" width is added, and
			// with AppState.fr a reserve of twice the "A" height plus a "-" width.
			if ((AppState.ea && !BackupOptions.h) || (BackupOptions.h && BackupOptions.bzx.a))
			{
				int length = StringUtil.ai(text);
				for (int i = 1; i <= length; i++)
				{
					if (StringCompare.a(StringUtil.aq(text, i, 1), " ", false) == 0)
					{
						width += avb[StringUtil.s("-")].Width;
					}
					else
					{
						width += avb[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
					}
				}
				if (!BackupOptions.h)
				{
					width += Convert.ToInt32(avb[StringUtil.s("-")].Width);
					int clockWidth = 0;
					if (AppState.fr)
					{
						clockWidth += ScrollState.u[StringUtil.s("A")].Height * 2 + ScrollState.u[StringUtil.s("-")].Width;
					}
					// Right alignment is taken only when width, x, that reserve and room for a
					// string built from StringUtil.bt at the "A" width stay below rightEdge - x; x
					// then becomes rightEdge - x - width. AppState.dz is cleared when alignment is
					// refused or x is below the width of the sample "Decemberfre 29" plus the "--"
					// entry.
					if (width + x + ScrollState.u[StringUtil.s("A")].Width * StringUtil.ai(StringUtil.bs(StringUtil.br(StringUtil.bt())) + "  " + StringUtil.bv(4, StringUtil.bt(), 1, 1) + "--") + clockWidth < rightEdge - x)
					{
						x = rightEdge - x - width;
						alignRight = true;
						width = 0;
						int sampleLength = StringUtil.ai("Decemberfre 29");
						for (int i = 1; i <= sampleLength; i++)
						{
							width += ScrollState.u[StringUtil.s(StringUtil.aq("Decemberfre 29", i, 1))].Width;
						}
						width += avb[StringUtil.s("--")].Width;
						if (x < width)
						{
							AppState.dz = false;
						}
					}
					else
					{
						AppState.dz = false;
					}
				}
				else
				{
					x = rightEdge - width;
				}
			}
			int rightPadding = 25;
			if (BackupOptions.h && BackupOptions.bzx.a)
			{
				rightPadding = 5;
			}
			int offset = 0;
			Rectangle source;
			Rectangle target = default(Rectangle);
			int count = StringUtil.ai(text);
			for (int i = 1; i <= count; i++)
			{
				source = avb[StringUtil.s(StringUtil.aq(text, i, 1))];
				target.X = x + offset;
				target.Y = y;
				target.Width = avb[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
				// Source and target heights both come from the "W" entry so the whole row has one
				// height.
				source.Height = avb[StringUtil.s("W")].Height;
				target.Height = avb[StringUtil.s("W")].Height;
				// In this mode combination the target is scaled by ScrollState.w, and below 0.17
				// with AppState.sv and sn its height is forced to 2.
				if (ScrollState.w < 0.97 && AppState.nf == 16 && AppState.oj == 8 && AppState.to)
				{
					target.X = Convert.ToInt32(target.X * ScrollState.w);
					target.Width = Convert.ToInt32(target.Width * ScrollState.w);
					target.Height = Convert.ToInt32(target.Height * ScrollState.w);
					if (ScrollState.w < 0.17 && AppState.sv && AppState.sn)
					{
						target.Height = 2;
					}
				}
				// The row stops at a target height of 13 or less, which the forced height of 2
				// always meets; e.g. a 20-pixel "W" at w 0.6 becomes 12 and nothing is drawn. It
				// also stops when unaligned text reaches fd minus rightPadding, when AppState.oj
				// is 8 without AppState.to, or when the target passes fd.
				if (target.Height <= 13 || (x + offset + source.Width + rightPadding >= AppState.fd && !alignRight) || (!AppState.to && AppState.oj == 8) || target.X + target.Width >= AppState.fd)
				{
					break;
				}
				if (StringCompare.a(StringUtil.aq(text, i, 1), " ", false) != 0)
				{
					// Non-space glyphs are drawn at alpha bmv through one of four DisplayConfig
					// objects chosen by s value: 1–64 bx, 65–128 by, 129–192 bz, 193–255 ca; other
					// values are skipped but still advance.
					if (StringUtil.s(StringUtil.aq(text, i, 1)) > 0 && StringUtil.s(StringUtil.aq(text, i, 1)) < 65)
					{
						DisplayConfig.bx.m(target, source, bmv);
					}
					if (StringUtil.s(StringUtil.aq(text, i, 1)) > 64 && StringUtil.s(StringUtil.aq(text, i, 1)) < 129)
					{
						DisplayConfig.by.m(target, source, bmv);
					}
					if (StringUtil.s(StringUtil.aq(text, i, 1)) > 128 && StringUtil.s(StringUtil.aq(text, i, 1)) < 193)
					{
						DisplayConfig.bz.m(target, source, bmv);
					}
					if (StringUtil.s(StringUtil.aq(text, i, 1)) > 192 && StringUtil.s(StringUtil.aq(text, i, 1)) < 256)
					{
						DisplayConfig.ca.m(target, source, bmv);
					}
				}
				offset += avb[StringUtil.s(StringUtil.aq(text, i, 1))].Width;
			}
		}
	}
}

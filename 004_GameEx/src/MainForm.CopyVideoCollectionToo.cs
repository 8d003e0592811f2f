/*
 * Finds a disc in one of six slots, looks it up in the freedb database, and either rips its tracks
 * to tagged WMA files or returns an album label. Both methods probe slots 0 to 5 in order and
 * store the first slot whose bn text is non-empty in the shared ExtraPaths.o, which every later
 * HandleHelper call uses. The lookup retries the same query on four hosts in turn. It accepts
 * status 200, 210 or 211, and for the two multi-match codes it keeps the last entry of the result
 * list before fetching the full disc record.
 */
using global::System;

public partial class MainForm : global::System.Windows.Forms.Form
{
	/// <summary>
	/// Rips every track of the first drive found with a disc to a WMA file under artist and album
	/// folders, tagging each file from the disc database. Returns false when no drive has a disc,
	/// every database mirror fails, the database finds no match, or the output folder cannot be
	/// made.
	/// </summary>
	private bool RipDisc()
	{
		// o is reset to -1 so the probes below can tell whether any slot matched. tw and rm are
		// cleared before the rip starts.
		global::ExtraPaths.o = -1;
		global::AppState.tw = "";
		global::AppState.rm = false;

		try
		{
			// Each probe has its own try, so an exception on one slot is ignored and the next slot
			// is still checked. Later probes run only while o is still -1, so the lowest matching
			// slot wins. Example: slots 0 and 1 throw and slot 2 has text, so o ends as 2.
			if (0 != global::StringCompare.a(global::HandleHelper.bn(0, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 0;
			}
		}
		catch (Exception ex)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && 0 != global::StringCompare.a(global::HandleHelper.bn(1, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 1;
			}
		}
		catch (Exception ex2)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && 0 != global::StringCompare.a(global::HandleHelper.bn(2, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 2;
			}
		}
		catch (Exception ex3)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && 0 != global::StringCompare.a(global::HandleHelper.bn(3, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 3;
			}
		}
		catch (Exception ex4)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && 0 != global::StringCompare.a(global::HandleHelper.bn(4, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 4;
			}
		}
		catch (Exception ex5)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && 0 != global::StringCompare.a(global::HandleHelper.bn(5, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 5;
			}
		}
		catch (Exception ex6)
		{
		}
		if (-1 == global::ExtraPaths.o)
		{
			return false;
		}
		// The query string is the chosen slot's text with spaces replaced by plus signs.
		string text = global::StringUtil.@as(global::HandleHelper.bn(global::ExtraPaths.o, 2), " ", "+");
		global::Freedb.QueryResult queryResult = null;
		global::Freedb.QueryResultCollection queryResultCollection = new global::Freedb.QueryResultCollection();
		string text2;
		global::FreedbClient client = new global::FreedbClient();
		// The client's identity fields and the first host are set before any query. Each later dof
		// call changes the host before the same query is retried.
		client.d("test");
		client.c("abc.company");
		client.dog("RalveRix");
		client.e("1.0");
		client.dof("freedb.freedb.org");
		try
		{
			// A throwing query is retried on the uk, us and ca hosts in that order. A fourth
			// failure returns false before any folder or file is made.
			text2 = client.a(text, out queryResult, out queryResultCollection);
		}
		catch (Exception ex7)
		{
			try
			{
				client.dof("uk.freedb.org");
				text2 = client.a(text, out queryResult, out queryResultCollection);
			}
			catch (Exception ex8)
			{
				try
				{
					client.dof("us.freedb.org");
					text2 = client.a(text, out queryResult, out queryResultCollection);
				}
				catch (Exception ex9)
				{
					try
					{
						client.dof("ca.freedb.org");
						text2 = client.a(text, out queryResult, out queryResultCollection);
					}
					catch (Exception ex10)
					{
						return false;
					}
				}
			}
		}
		// Only "200", "210" and "211" go on. Any other status stops the rip.
		if (0 != global::StringCompare.a(text2, "210", false) && 0 != global::StringCompare.a(text2, "211", false) && 0 != global::StringCompare.a(text2, "200", false))
		{
			return false;
		}
		// For 210 and 211 the loop walks the whole collection and overwrites queryResult each
		// time, so only the last match is kept. Example: three matches leave the third. With 200,
		// the result from the query itself is used.
		if (0 == global::StringCompare.a(text2, "210", false) || 0 == global::StringCompare.a(text2, "211", false))
		{
			global::Freedb.IQueryResultEnumerator queryResultEnumerator = queryResultCollection.ga();
			while (queryResultEnumerator.MoveNext())
			{
				queryResult = queryResultEnumerator.Current;
			}
		}
		global::Disc disc = null;
		// The second overload of a fills disc with the record for the chosen match, and the track
		// loop below reads its track list.
		text2 = client.a(queryResult, out disc);
		int num = 0;
		string text3;
		string text4;
		try
		{
			// The output root comes from the MusicPlayList setting when FileUtil.t reports true
			// for it, with one trailing backslash cut so later joins add exactly one. Otherwise it
			// falls back to MEDIA\CDRIPS under AppState.cat, passed to StringUtil.h when t reports
			// false.
			text3 = global::AppState.IniReader.dgb("MusicPlayList", "c:\\timbutk\\ddeeett\\eeeee");
			if (global::FileUtil.t(ref text3))
			{
				text4 = global::AppState.IniReader.dgb("MusicPlayList", "c:\\timbutk\\ddeeett\\eeeee");
				if (0 == global::StringCompare.a(global::StringUtil.au(text4, 1), "\\", false))
				{
					text4 = global::StringUtil.aq(text4, 1, global::StringUtil.ai(text4) - 1);
				}
			}
			else
			{
				text4 = global::AppState.cat + "\\MEDIA\\CDRIPS";
				if (!global::FileUtil.t(ref text4))
				{
					global::StringUtil.h(text4);
				}
			}
		}
		catch (Exception ex11)
		{
			// If reading the setting throws, the fallback folder is tried again. If that also
			// throws, xh runs, the slot gets bh(o, 3) and the rip returns false.
			try
			{
				text4 = global::AppState.cat + "\\MEDIA\\CDRIPS";
				if (!global::FileUtil.t(ref text4))
				{
					global::StringUtil.h(text4);
				}
			}
			catch (Exception ex12)
			{
				this.xh();
				global::Logger.h("Error Occured Ripping CD");
				global::HandleHelper.bh(global::ExtraPaths.o, 3);
				return false;
			}
		}
		// bh(o, 2) is called on the slot before ripping, and any earlier handle in dr is passed to
		// bb before the loop reopens it for each track.
		global::AppState.tw = queryResult.Title;
		global::HandleHelper.bh(global::ExtraPaths.o, 2);
		num = 0;
		global::HandleHelper.bb(ref global::AppState.dr);
		global::Freedb.ITrackEnumerator trackEnumerator = disc.doh().eu();
		while (trackEnumerator.MoveNext())
		{
			global::Freedb.Track track = trackEnumerator.Current;
			// When AppState.tx is set, the status text notes unregistered mode and the encoder
			// below gets 32000 instead of 160000. Shown numbers are num + 1, so the first track
			// reads 1/N.
			if (!global::AppState.tx)
			{
				global::AppState.qs = global::AppConfig2.ConfigValues.ak;
				global::AppState.qt = global::StringUtil.ba(global::ObjectConverter.dnq(num + 1)) + "/" + disc.doh().Count.ToString();
				global::AppState.qu = track.Title;
				this.li("", "Ripping CD:", "Track: " + global::StringUtil.ba(global::ObjectConverter.dnq(num + 1)) + "/" + disc.doh().Count.ToString(), track.Title, true);
			}
			else
			{
				global::AppState.qs = "Unregistered Version. Ripping Very Low Quality";
				global::AppState.qt = global::StringUtil.ba(global::ObjectConverter.dnq(num + 1)) + "/" + disc.doh().Count.ToString();
				global::AppState.qu = track.Title;
				this.li("Unregistered Version. Ripping Very Low Quality", "Ripping CD:", "Track: " + global::StringUtil.ba(global::ObjectConverter.dnq(num + 1)) + "/" + disc.doh().Count.ToString(), track.Title, true);
			}
			// dr is opened for track num, counted from 0. The artist folder and then the album
			// folder are passed to StringUtil.h whenever FileUtil.t reports false for them, so the
			// file path built next sits under both.
			global::AppState.dr = global::HandleHelper.bp(global::ExtraPaths.o, num, 2097152);
			text3 = text4 + "\\" + global::ConfigParser.dha(queryResult.Artist);
			if (!global::FileUtil.t(ref text3))
			{
				global::StringUtil.h(text4 + "\\" + global::ConfigParser.dha(queryResult.Artist));
			}
			text3 = text4 + "\\" + global::ConfigParser.dha(queryResult.Artist) + "\\" + global::ConfigParser.dha(queryResult.Title);
			if (!global::FileUtil.t(ref text3))
			{
				global::StringUtil.h(text4 + "\\" + global::ConfigParser.dha(queryResult.Artist) + "\\" + global::ConfigParser.dha(queryResult.Title));
			}
			global::ConfigParser.c(track.Title);
			// Artist, album and track titles each pass through ConfigParser.dha, giving a path
			// such as root\Artist\Album\Track.wma.
			string text5 = text4 + "\\" + global::ConfigParser.dha(queryResult.Artist) + "\\" + global::ConfigParser.dha(queryResult.Title) + "\\" + global::ConfigParser.dha(track.Title) + ".wma";
			global::Logger.h(string.Concat(new string[]
			{
				"Ripping CD: Track: ",
				global::StringUtil.ba(global::ObjectConverter.dnq(num + 1)),
				"/",
				disc.doh().Count.ToString(),
				". ",
				track.Title,
				" to: ",
				text5
			}));
			int num2;
			if (!global::AppState.tx)
			{
				// co returns num2, the handle that every following tag, write and close call in
				// this iteration uses. Only its last number differs between the two modes.
				num2 = global::HandleHelper.co(44100, 2, 65536, 160000, ref text5);
			}
			else
			{
				num2 = global::HandleHelper.co(44100, 2, 65536, 32000, ref text5);
			}
			// Each tag goes through cu as a name and value pair. Both are passed by ref, so each
			// value is copied back into its source object afterwards. An empty pair is sent after
			// the track number.
			string tagName = "Title";
			string tagValue = track.Title;
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			track.Title = tagValue;
			tagName = "WM/AlbumTitle";
			tagValue = queryResult.Title;
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			queryResult.Title = tagValue;
			tagName = "Author";
			tagValue = queryResult.Artist;
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			queryResult.Artist = tagValue;
			tagName = "WM/Genre";
			tagValue = disc.a();
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			disc.a(tagValue);
			tagName = "WM/Year";
			tagValue = disc.b();
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			disc.b(tagValue);
			tagName = "WM/TrackNumber";
			tagValue = global::StringUtil.ba(global::ObjectConverter.dnq(num + 1));
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			tagName = "";
			tagValue = "";
			global::HandleHelper.cu(num2, ref tagName, ref tagValue, 0);
			// While hi reports ProcessKind.b for dr, up to 200000 bytes are read per pass. A
			// positive count trims the buffer to that many bytes with ArrayResizer.a before the
			// bytes go to cv.
			byte[] array13 = new byte[200000];
			while (global::HandleHelper.hi(global::AppState.dr) == global::HandleHelper.ProcessKind.b)
			{
				array13 = new byte[200000];
				int readCount = global::HandleHelper.ie(global::AppState.dr, ref array13[0], 200000);
				if (readCount > 0)
				{
					array13 = (byte[])global::ArrayResizer.a(array13, new byte[readCount - 1 + 1]);
					global::HandleHelper.cv(num2, ref array13[0], global::StringUtil.bl(array13) + 1);
				}
				// If AppState.a returns false, the encoder and dr are closed inside the loop.
				// vr(10) and ed run on every pass.
				if (!global::AppState.a())
				{
					global::HandleHelper.cw(num2);
					global::HandleHelper.bb(ref global::AppState.dr);
				}
				this.vr(10);
				this.ed();
			}
			// After the stream ends, the encoder is closed and dr goes to bb. Unless Config.a is
			// set, xg runs and the new file is added to the player's media collection, and an
			// exception there ends the rip with false.
			global::HandleHelper.cw(num2);
			global::HandleHelper.bb(ref global::AppState.dr);
			if (!global::Config.a)
			{
				this.xg();
				try
				{
					((global::WMPLib.IWMPPlayer4)this.bok).mediaCollection.add(text5);
				}
				catch (Exception ex13)
				{
					this.xh();
					global::Logger.h("Error Occured Ripping CD");
					global::HandleHelper.bh(global::ExtraPaths.o, 3);
					return false;
				}
			}
			// num moves to the next track index. After the last track, xh runs and the slot gets
			// bh(o, 3).
			num++;
		}
		this.xh();
		global::HandleHelper.bh(global::ExtraPaths.o, 3);
		return true;
	}

	/// <summary>
	/// Runs the same slot probe and database lookup as RipDisc but writes nothing, and returns
	/// "Title - Artist" for the chosen match. It returns an empty string when no slot has text, all
	/// four hosts fail, the status is not 200, 210 or 211, or the disc has fewer than two tracks.
	/// </summary>
	private string LookupAlbumTitle()
	{
		global::ExtraPaths.o = -1;

		try
		{
			// Unlike RipDisc, each probe also checks that bn returned non-null before calling
			// ToString.
			if (null != global::HandleHelper.bn(0, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(0, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 0;
			}
		}
		catch (Exception ex)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && null != global::HandleHelper.bn(1, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(1, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 1;
			}
		}
		catch (Exception ex2)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && null != global::HandleHelper.bn(2, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(2, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 2;
			}
		}
		catch (Exception ex3)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && null != global::HandleHelper.bn(3, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(3, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 3;
			}
		}
		catch (Exception ex4)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && null != global::HandleHelper.bn(4, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(4, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 4;
			}
		}
		catch (Exception ex5)
		{
		}
		try
		{
			if (-1 == global::ExtraPaths.o && null != global::HandleHelper.bn(5, 2) && 0 != global::StringCompare.a(global::HandleHelper.bn(5, 2).ToString(), "", false))
			{
				global::ExtraPaths.o = 5;
			}
		}
		catch (Exception ex6)
		{
		}
		if (-1 == global::ExtraPaths.o)
		{
			return "";
		}
		string text = global::StringUtil.@as(global::HandleHelper.bn(global::ExtraPaths.o, 2), " ", "+");
		global::Freedb.QueryResult queryResult = null;
		global::Freedb.QueryResultCollection queryResultCollection = new global::Freedb.QueryResultCollection();
		string text2;
		global::FreedbClient client = new global::FreedbClient();
		client.d("test");
		client.c("abc.company");
		client.dog("RalveRix");
		client.e("1.0");
		client.dof("freedb.freedb.org");
		try
		{
			text2 = client.a(text, out queryResult, out queryResultCollection);
		}
		catch (Exception ex7)
		{
			try
			{
				client.dof("uk.freedb.org");
				text2 = client.a(text, out queryResult, out queryResultCollection);
			}
			catch (Exception ex8)
			{
				try
				{
					client.dof("us.freedb.org");
					text2 = client.a(text, out queryResult, out queryResultCollection);
				}
				catch (Exception ex9)
				{
					try
					{
						client.dof("ca.freedb.org");
						text2 = client.a(text, out queryResult, out queryResultCollection);
					}
					catch (Exception ex10)
					{
						return "";
					}
				}
			}
		}
		if (0 != global::StringCompare.a(text2, "210", false) && 0 != global::StringCompare.a(text2, "211", false) && 0 != global::StringCompare.a(text2, "200", false))
		{
			return "";
		}
		if (0 == global::StringCompare.a(text2, "210", false) || 0 == global::StringCompare.a(text2, "211", false))
		{
			global::Freedb.IQueryResultEnumerator queryResultEnumerator = queryResultCollection.ga();
			while (queryResultEnumerator.MoveNext())
			{
				queryResult = queryResultEnumerator.Current;
			}
		}
		global::Disc disc = null;
		text2 = client.a(queryResult, out disc);
		// num starts at 1, so after the loop it equals the track count plus one. Example: a
		// one-track disc gives 2 and returns empty, while two tracks give 3 and return the label.
		int num = 1;
		global::Freedb.ITrackEnumerator trackEnumerator = disc.doh().eu();
		while (trackEnumerator.MoveNext())
		{
			_ = trackEnumerator.Current;
			num++;
		}
		if (num < 3)
		{
			return "";
		}
		return queryResult.Title + " - " + queryResult.Artist;
	}
}

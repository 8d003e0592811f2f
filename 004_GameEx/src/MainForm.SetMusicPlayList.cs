/*
 * Sets up a search entry in the game list, turns YouTube Data API search responses into an RSS
 * feed or a single video id, and assembles a multi-video player link from ids it finds. The JSON
 * response is read by scanning the text for quoted keys, with no JSON parser. The playlist builder
 * takes ids from track titles in a downloaded listing, from list entries searched one by one, or
 * from links already in the list. It can shuffle the ids before joining them into the link stored
 * in AppState.lr[503].
 */
using global::System;
using global::System.Collections;

public partial class MainForm : global::System.Windows.Forms.Form
{
	/// <summary>
	/// GameList.a runs first. Entry 1 then becomes the search entry, with p holding the marker
	/// text, and op is set to 1, the upper bound later loops use over GameList.i. hg is cleared
	/// when hi + 1 is below bq of bt.
	/// </summary>
	private void InitializeFeeds()
	{
		global::GameList.a();
		int num = 1;
		if (global::AppState.hi + 1 < global::StringUtil.bq(global::StringUtil.bt()))
		{
			global::AppState.hg = false;
		}
		global::GameList.i[num].e = "[" + global::AppConfig2.ConfigValues.bu + "]";
		global::GameList.i[num].d = "Search";
		global::GameList.i[num].p = "-|-STARTSEARCH-|-";
		global::AppState.op = 1;
	}

	private void SearchDefault()
	{
		this.SearchVideo("");
	}

	private string SearchVideo(string query)
	{
		return this.BuildSearchFeed(query, false);
	}

	/// <summary>
	/// With an empty query, the search text comes from sp of AppState.rr and qw's result is
	/// ignored. With a query, ?, *, : and double spaces are removed and qw's result is returned.
	/// When firstOnly is set, only the first video id is returned, or an empty string when the
	/// response has no videoId.
	/// </summary>
	private string BuildSearchFeed(string query, bool firstOnly)
	{
		string result = default(string);
		string text = global::StringUtil.x(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.aj(this.sp(global::AppState.rr)), "?", " "), "*", ""));
		if (0 != global::StringCompare.a(query, "", false))
		{
			text = global::StringUtil.x(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.aj(this.sp(query)), "?", " "), "*", ""), ":", ""), "  ", " "));
		}
		string str = "";
		string text2 = "";
		try
		{
			if (0 == global::StringCompare.a(query, "", false) || true)
			{
				text2 = this.wb(global::AppState.be.a("YouTube", "SearchURL", "https://youtube.googleapis.com/youtube/v3/search") + "?part=snippet&order=Relevance&q=" + text + "&type=video&maxResults=30&key=" + this.asj);
				if (firstOnly)
				{
					text2 = this.wb(global::AppState.be.a("YouTube", "SearchURL", "https://youtube.googleapis.com/youtube/v3/search") + "?part=snippet&order=Relevance&q=" + text + "&type=video&maxResults=1&key=" + this.asj);
				}
				else
				{
					text2 = this.wb(global::AppState.be.a("YouTube", "SearchURL", "https://youtube.googleapis.com/youtube/v3/search") + "?part=snippet&order=Relevance&q=" + text + "&type=video&maxResults=3&key=" + this.asj);
				}
			}
			// A position of 0 or less from af means the response text has no videoId.
			if (0 >= global::StringUtil.af(text2, "videoId") && firstOnly)
			{
				return "";
			}
			else
			{
				if (0 < global::StringUtil.af(text2, "videoId"))
				{
					str = str + "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + global::StringUtil.cdv;
					str = str + "<rss version=\"2.0\">" + global::StringUtil.cdv;
					str = str + "<channel>" + global::StringUtil.cdv;
					str = str + "<title>YouTube</title>" + global::StringUtil.cdv;
					str = str + "<link>http://www.youtube.com/</link>" + global::StringUtil.cdv;
					str = str + "<description />" + global::StringUtil.cdv;
					str = str + "<copyright>Copyright</copyright>" + global::StringUtil.cdv;
					str = str + "<lastBuildDate>5/29/2015 7:48:46 PM</lastBuildDate>" + global::StringUtil.cdv;
					int num = global::StringUtil.af(text2, "videoId");
					int num2 = 0;
					DateTime dateTime = global::StringUtil.bt();
					// Each pass reads one result. From the current videoId it skips to the colon
					// and opening quote and takes text up to the closing quote. Example:
					// "videoId": "abc" yields abc. Title and description are read the same way
					// after their keys, then the next videoId is searched. The loop ends when that
					// position is 1 or less.
					while (1 < num)
					{
						str = str + "<item>" + global::StringUtil.cdv;
						num = global::StringUtil.ae(num, text2, ":");
						num = global::StringUtil.ae(num, text2, "\"");
						num++;
						num2 = global::StringUtil.ae(num, text2, "\"");
						string text3 = global::StringUtil.aq(text2, num, num2 - num);
						if (firstOnly)
						{
							return text3;
						}
						else
						{
							string text4 = "https://videos.example/youtubefullscreen_4.aspx?v=" + text3;
							num = global::StringUtil.ae(num, text2, "\"title\"");
							num = global::StringUtil.ae(num, text2, ":");
							num = global::StringUtil.ae(num, text2, "\"");
							num++;
							num2 = global::StringUtil.ae(num, text2, "\"");
							string text5 = global::StringUtil.z(global::StringUtil.aq(text2, num, num2 - num));
							num = global::StringUtil.ae(num, text2, "\"description\"");
							num = global::StringUtil.ae(num, text2, ":");
							num = global::StringUtil.ae(num, text2, "\"");
							num++;
							num2 = global::StringUtil.ae(num, text2, "\"");
							string text6 = global::StringUtil.z(global::StringUtil.aq(text2, num, num2 - num));
							// bo(8, -1.0) is applied to the running value, so each item's pubDate
							// is one step further from the start time than the last.
							dateTime = global::StringUtil.bo(8, -1.0, dateTime);
							str = str + "<title>" + text5 + "</title>" + global::StringUtil.cdv;
							str = str + "<description>" + global::StringUtil.cdv;
							str = str + text6 + global::StringUtil.cdv;
							str = str + "</description>" + global::StringUtil.cdv;
							str = str + "<link>" + text4 + "</link>" + global::StringUtil.cdv;
							str = str + "<guid>" + text4 + "</guid>" + global::StringUtil.cdv;
							str = str + "<pubDate>" + dateTime + "</pubDate>" + global::StringUtil.cdv;
							str = str + "</item>" + global::StringUtil.cdv;
							num = global::StringUtil.ae(num, text2, "videoId");
						}
					}
					str = str + "</channel>" + global::StringUtil.cdv;
					str = str + "</rss>" + global::StringUtil.cdv;
					// The cdv separators added above are stripped at the end, so qw receives the
					// feed as a single line.
					str = global::StringUtil.@as(str, global::StringUtil.cdv, "");
				}
				if (0 != global::StringCompare.a(query, "", false))
				{
					return this.qw(str, global::AppConfig2.ConfigValues.kf, true);
				}
				else
				{
					this.qw(str, global::AppConfig2.ConfigValues.kf, false);
				}
			}
		}
		catch (Exception ex)
		{
			// On any exception the message is logged, and for the default search entry 1 is reset
			// to show hw with an empty d.
			global::Logger.h(ex.Message);
			if (0 == global::StringCompare.a(query, "", false))
			{
				global::GameList.i[1].d = "";
				global::GameList.i[1].e = global::AppConfig2.ConfigValues.hw;
				global::AppState.op = 1;
			}
		}
		// The same reset runs whenever entry 1 ends with an empty d, whichever path was taken
		// above.
		if (0 == global::StringCompare.a(global::GameList.i[1].d, "", false))
		{
			global::GameList.i[1].d = "";
			global::GameList.i[1].e = global::AppConfig2.ConfigValues.hw;
			global::AppState.op = 1;
		}
		return result;
	}

	/// <summary>
	/// Collects up to 41 video ids and writes the player link listing them into AppState.lr[503]
	/// with b set. EmulatorRegistry.bl is set to 503 first. A found link is skipped when its aj
	/// form equals the previous accepted one, so back-to-back duplicates are added once.
	/// </summary>
	private void BuildPlaylistUrl(bool shuffle, bool searchEntries, bool searchTracks)
	{
		global::EmulatorRegistry.bl = 503;
		string text = "https://videos.example/youtubefullscreen_4.aspx?i=1";
		int num = 0;
		ArrayList arrayList = new ArrayList();
		string text2 = "";
		if (searchTracks)
		{
			this.lm(true);
			try
			{
				// The text at entry oq's d is downloaded and split on cdu. Keys ttitle0 to
				// ttitle50 are tried in turn. Every line whose aj form starts with the key and has
				// = after position 1 is searched as entry oq's i text plus the part after =.
				string text3 = this.wb(global::GameList.i[global::AppState.oq].d);
				int num2 = 0;
				do
				{
					string[] array = global::StringUtil.ax(text3, global::StringUtil.cdu);
					for (int i = 0; i < array.Length; i++)
					{
						string text4 = array[i];
						text4 = global::StringUtil.ba(text4);
						if (1 == global::StringUtil.af(global::StringUtil.aj(text4), "ttitle" + num2.ToString()) && 1 < global::StringUtil.af(text4, "="))
						{
							global::AppState.qs = global::AppConfig2.ConfigValues.al;
							global::AppState.qt = global::StringUtil.ba(global::GameList.i[global::AppState.oq].i) + " " + global::StringUtil.ba(global::StringUtil.ax(text4, "=")[1]);
							global::AppState.qu = "";
							string text5 = this.SearchVideo(global::StringUtil.ba(global::GameList.i[global::AppState.oq].i) + " " + global::StringUtil.ba(global::StringUtil.ax(text4, "=")[1]));
							if (0 != global::StringCompare.a(text5, "", false) && 0 != global::StringCompare.a(text2, global::StringUtil.aj(text5), false))
							{
								num++;
								// The id starts two characters after v= and runs to the first &.
								// When & is missing or comes earlier, the rest of the text is
								// taken. Example: ...?v=abc&x gives abc.
								int num3 = global::StringUtil.af(global::StringUtil.aj(text5), "v=") + 2;
								int num4 = global::StringUtil.af(global::StringUtil.aj(text5), "&") - num3;
								if (0 < num4)
								{
									_ = arrayList.Add(global::StringUtil.aq(text5, num3, num4));
								}
								else
								{
									_ = arrayList.Add(global::StringUtil.ap(text5, num3));
								}
								text2 = global::StringUtil.aj(text5);
								// The count passes 40 only at the 41st added id, which ends the
								// inner loop and then the outer key loop.
								if (40 < num)
								{
									break;
								}
							}
						}
					}
					num2++;
				}
				while (50 >= num2 && 40 >= num);
			}
			catch (Exception ex)
			{
			}
			this.lo();
		}
		else if (searchEntries)
		{
			this.lm(true);
			int num5 = global::AppState.op;
			int num6 = 1;
			while (num6 <= num5)
			{
				if (0 != global::StringCompare.a(global::GameList.i[num6].i, "", false))
				{
					string text6 = global::GameList.i[num6].e;
					global::AppState.qs = global::AppConfig2.ConfigValues.al;
					global::AppState.qt = text6;
					// Leading track numbers are cut from the entry text before searching. A digit
					// and space such as "7 " drops two characters, and "10 " to "30 " drops three.
					// Example: "12 Song" misses the first check and becomes "Song".
					if (2 < global::StringUtil.ai(text6))
					{
						string str = global::StringUtil.aq(text6, 1, 2);
						for (int digit = 0; digit <= 9; digit++)
						{
							if (0 == global::StringCompare.a(str, digit.ToString() + " ", false))
							{
								text6 = global::StringUtil.ap(text6, 3);
								break;
							}
						}
					}
					if (3 < global::StringUtil.ai(text6))
					{
						string str2 = global::StringUtil.aq(text6, 1, 3);
						for (int number = 10; number <= 30; number++)
						{
							if (0 == global::StringCompare.a(str2, number.ToString() + " ", false))
							{
								text6 = global::StringUtil.ap(text6, 4);
								break;
							}
						}
					}
					string text7 = this.SearchVideo(global::StringUtil.ba(global::GameList.i[num6].i) + " " + global::StringUtil.ba(text6));
					if (0 != global::StringCompare.a(text7, "", false) && 0 != global::StringCompare.a(text2, global::StringUtil.aj(text7), false))
					{
						num++;
						int num9 = global::StringUtil.af(global::StringUtil.aj(text7), "v=") + 2;
						int num10 = global::StringUtil.af(global::StringUtil.aj(text7), "&") - num9;
						if (0 < num10)
						{
							_ = arrayList.Add(global::StringUtil.aq(text7, num9, num10));
						}
						else
						{
							_ = arrayList.Add(global::StringUtil.ap(text7, num9));
						}
						text2 = global::StringUtil.aj(text7);
						if (40 < num)
						{
							break;
						}
					}
				}
				num6++;
			}
			this.lo();
		}
		else
		{
			// Without a search mode, ids are taken only from entries whose d already holds the
			// fullscreen player link with a v= parameter.
			int num11 = global::AppState.op;
			int num12 = 1;
			while (num12 <= num11)
			{
				if (0 < global::StringUtil.af(global::StringUtil.aj(global::GameList.i[num12].d), "https://videos.example/youtubefullscreen_4.aspx?v=") && 0 != global::StringCompare.a(text2, global::StringUtil.aj(global::GameList.i[num12].d), false))
				{
					num++;
					int num13 = global::StringUtil.af(global::StringUtil.aj(global::GameList.i[num12].d), "v=") + 2;
					int num14 = global::StringUtil.af(global::StringUtil.aj(global::GameList.i[num12].d), "&") - num13;
					if (0 < num14)
					{
						_ = arrayList.Add(global::StringUtil.aq(global::GameList.i[num12].d, num13, num14));
					}
					else
					{
						_ = arrayList.Add(global::StringUtil.ap(global::GameList.i[num12].d, num13));
					}
					text2 = global::StringUtil.aj(global::GameList.i[num12].d);
					if (40 < num)
					{
						break;
					}
				}
				num12++;
			}
		}
		// Each position is swapped with the index that Convert.ToInt32 gives for bd times Count -
		// 1.
		if (shuffle)
		{
			int num15 = arrayList.Count - 1;
			int j = 0;
			while (j <= num15)
			{
				int index = Convert.ToInt32(global::StringUtil.bd() * (double)(arrayList.Count - 1));
				string value = arrayList[j].ToString();
				arrayList[j] = arrayList[index];
				arrayList[index] = value;
				j++;
			}
		}
		// Ids are appended as &v1=id, &v2=id and so on after the fixed i=1 parameter. An empty
		// list leaves just the base link.
		int num16 = arrayList.Count - 1;
		int k = 0;
		while (k <= num16)
		{
			text = string.Concat(new string[]
			{
				text,
				"&v",
				(k + 1).ToString(),
				"=",
				arrayList[k].ToString()
			});
			k++;
		}
		global::AppState.lr[503].b = true;
		global::AppState.lr[503].a = text;
	}

	internal sealed partial class PlayerState
	{
		/// <summary>
		/// Copies a, b and c from other, or leaves them at their defaults when other is null.
		/// </summary>
		public PlayerState(global::MainForm.PlayerState other)
		{
			if (other != null)
			{
				this.a = other.a;
				this.b = other.b;
				this.c = other.c;
			}
		}
	}
}

// Stand-in for the CD database client the CD player and ripper use (FreedbClient, Disc and the Freedb
// namespace's results): a small client of the CDDB protocol over HTTP ("cddb query" and "cddb read" on
// MainSite's /~cddb/cddb.cgi, protocol level 6). It answers from whatever server MainSite names and has no
// answers of its own. Compiled into GameEx (004_GameEx/GameEx.csproj links it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Freedb
{
	/// <summary>One match of a query: category, disc id, "artist / title".</summary>
	public class QueryResult
	{
		public string Category = "", DiscId = "";
		public string Artist { get; set; } = "";
		public string Title { get; set; } = "";
	}

	public interface IQueryResultEnumerator
	{
		bool MoveNext();
		QueryResult Current { get; }
	}

	public interface ITrackEnumerator
	{
		bool MoveNext();
		Track Current { get; }
	}

	public class QueryResultCollection : List<QueryResult>
	{
		public new IQueryResultEnumerator GetEnumerator() => new Enumerator<QueryResult>(this);
		// B name
		public IQueryResultEnumerator ga() => GetEnumerator();
	}

	public class Track
	{
		public string Title { get; set; } = "";
	}

	public class TrackCollection : List<Track>
	{
		public new ITrackEnumerator GetEnumerator() => new Enumerator<Track>(this);
		// B name
		public ITrackEnumerator eu() => GetEnumerator();
	}

	internal sealed class Enumerator<T> : IQueryResultEnumerator, ITrackEnumerator
	{
		readonly List<T> items;
		int index = -1;

		public Enumerator(List<T> items)
		{
			this.items = items;
		}

		public bool MoveNext() => ++index < items.Count;
		T Item => items[index];
		QueryResult IQueryResultEnumerator.Current => (QueryResult)(object)Item;
		Track ITrackEnumerator.Current => (Track)(object)Item;
	}
}

/// <summary>A disc as the database holds it: its tracks, genre and year.</summary>
public class Disc
{
	public Freedb.TrackCollection Tracks { get; } = new Freedb.TrackCollection();
	public string Genre = "", Year = "";

	// B names
	public Freedb.TrackCollection doh() => Tracks;
	public string a() => Genre;
	public void a(string value) => Genre = value;
	public string b() => Year;
	public void b(string value) => Year = value;
}

public class FreedbClient
{
	public string UserName = "", Hostname = "", ClientName = "", Version = "", MainSite = "";

	// B names
	public void d(string value) => UserName = value;
	public void c(string value) => Hostname = value;
	public void dog(string value) => ClientName = value;
	public void e(string value) => Version = value;
	public void dof(string value) => MainSite = value;
	public string a(string query, out Freedb.QueryResult result, out Freedb.QueryResultCollection results) => Query(query, out result, out results);
	public string a(Freedb.QueryResult result, out Disc disc) => Read(result, out disc);

	/// <summary>Asks for the discs of a disc id ("id tracks offsets... seconds", "+" between); returns the reply
	/// code: 200 one match (result), 210 or 211 a list (results).</summary>
	public string Query(string query, out Freedb.QueryResult result, out Freedb.QueryResultCollection results)
	{
		List<string> lines = Command("cddb query " + query);
		string code = lines[0].Split(' ')[0];
		result = null;
		results = new Freedb.QueryResultCollection();
		if (code == "200")
			result = Match(lines[0].Substring(4));
		else if (code == "210" || code == "211")
			for (int i = 1; i < lines.Count && lines[i] != "."; i++)
				results.Add(Match(lines[i]));
		return code;
	}

	/// <summary>Reads a disc's entry: its titles, genre and year.</summary>
	public string Read(Freedb.QueryResult result, out Disc disc)
	{
		List<string> lines = Command("cddb read " + result.Category + " " + result.DiscId);
		disc = new Disc();
		Dictionary<string, string> entry = new Dictionary<string, string>();
		for (int i = 1; i < lines.Count && lines[i] != "."; i++)
		{
			int split = lines[i].IndexOf('=');
			if (lines[i].StartsWith("#") || split < 0)
				continue;
			string key = lines[i].Substring(0, split), value;
			entry[key] = (entry.TryGetValue(key, out value) ? value : "") + lines[i].Substring(split + 1);
		}
		string text;
		disc.Genre = entry.TryGetValue("DGENRE", out text) ? text : result.Category;
		disc.Year = entry.TryGetValue("DYEAR", out text) ? text : "";
		for (int track = 0; entry.TryGetValue("TTITLE" + track, out text); track++)
			disc.Tracks.Add(new Freedb.Track { Title = text });
		return lines[0].Split(' ')[0];
	}

	static Freedb.QueryResult Match(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 3);
		string title = parts.Length > 2 ? parts[2] : "";
		int split = title.IndexOf(" / ", StringComparison.Ordinal);
		return new Freedb.QueryResult
		{
			Category = parts[0], DiscId = parts.Length > 1 ? parts[1] : "",
			Artist = split >= 0 ? title.Substring(0, split) : title, Title = split >= 0 ? title.Substring(split + 3) : title
		};
	}

	List<string> Command(string command)
	{
		// CDDB_SERVER names the server to ask instead (the code names the public freedb mirrors), e.g. stubs/cddb.
		string site = Environment.GetEnvironmentVariable("CDDB_SERVER") ?? MainSite;
		string address = (site.Contains("://") ? site : "http://" + site) + "/~cddb/cddb.cgi?cmd=" + Uri.EscapeDataString(command).Replace("%20", "+").Replace("%2B", "+")
			+ "&hello=" + Uri.EscapeDataString(UserName + " " + Hostname + " " + ClientName + " " + Version).Replace("%20", "+") + "&proto=6";
		using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
		{
			List<string> lines = new List<string>(web.DownloadString(address).Replace("\r", "").Split('\n'));
			if (lines[0].Length < 3)
				throw new IOException("No CDDB reply from " + MainSite);
			return lines;
		}
	}
}

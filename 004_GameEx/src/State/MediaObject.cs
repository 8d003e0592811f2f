using System.Linq;
using System.Xml.Linq;

/// <summary>
/// One entry of a UPnP media server's ContentDirectory, as a DIDL-Lite element gives it: a() its id, e() its
/// parent's id, c() its title, d() its date, g() its class ("object.item.audioItem.musicTrack",
/// "object.container..."), dju() its resources. Containers are MediaContainer, playable items MediaItem (MediaResource).
/// </summary>
internal class MediaObject
{
	protected const string Dc = "http://purl.org/dc/elements/1.1/";
	protected const string Upnp = "urn:schemas-upnp-org:metadata-1-0/upnp/";
	protected readonly XElement element;

	/// <summary>A res element: k the URL to play.</summary>
	public sealed class Resource
	{
		public string k;
		public string Resolution;
		public object Value => k;
	}

	public MediaObject(XElement element)
	{
		this.element = element;
	}

	protected string Text(string ns, string name) => (string)element.Element(XName.Get(name, ns)) ?? "";

	public string a() => (string)element.Attribute("id") ?? "";
	public string e() => (string)element.Attribute("parentID") ?? "";
	public string c() => Text(Dc, "title");
	public string d() => Text(Dc, "date");
	public string g() => Text(Upnp, "class");

	/// <summary>The res elements (none for a container).</summary>
	public Resource[] dju() => element.Elements().Where(child => child.Name.LocalName == "res")
		.Select(child => new Resource { k = child.Value.Trim(), Resolution = (string)child.Attribute("resolution") ?? "" }).ToArray();

	public string GetId() => a();
	public string GetTitle() => c();
	public string GetClass() => g();
	public string GetGenre() => d();
}

internal class MediaContainer : MediaObject
{
	public MediaContainer(XElement element) : base(element)
	{
	}
}

/// <summary>A playable item: b() artist, c() album, e() genre, d() its first resource's resolution.</summary>
internal class MediaItem : MediaObject
{
	public MediaItem(XElement element) : base(element)
	{
	}

	public string b()
	{
		string artist = Text(Upnp, "artist");
		return artist != "" ? artist : Text(Dc, "creator");
	}
	public new string c() => Text(Upnp, "album");
	public new string e() => Text(Upnp, "genre");
	public new string d() => dju().Select(resource => resource.Resolution).FirstOrDefault() ?? "";

	public string GetArtist() => b();
	public new string GetGenre() => e();
	public string GetResolution() => d();
	public string GetParentId() => base.e();
	public Resource[] GetResources() => dju();
}

/// <summary>Build A's name of MediaItem: the items a browse creates are MediaResource, so both names match.</summary>
internal sealed class MediaResource : MediaItem
{
	public MediaResource(XElement element) : base(element)
	{
	}

	public Resource[] djr() => dju();
}

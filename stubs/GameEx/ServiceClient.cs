// Stand-in for the client of the front-end's online artwork download service, which can't be had here. Its calls go
// to the address given, else GameEx.ini's [Online] DownloadServiceURL (e.g. stubs/OnlineServer on this machine):
// GET <address>/platforms, /mediatypes/<platform> and /files/<platform>/<media type>, each a list of one name a line.
// With no address (the default), or one that does not answer, it offers no platform, media type or file, so the
// artwork scan through it (MainForm) downloads nothing.

/// <summary>A connection to the download service: the platforms, each one's media types, and their files.</summary>
internal sealed class ServiceClient
{
	private readonly string address;

	public ServiceClient(string endpointConfigurationName, string remoteAddress)
	{
		address = (remoteAddress != "" ? remoteAddress : AppState.be.a("Online", "DownloadServiceURL", "")).TrimEnd('/');
	}

	public string[] GetPlatforms() => List("/platforms");

	public string[] GetMediaTypes(string platform) => List("/mediatypes/" + System.Uri.EscapeDataString(platform));

	public string[] GetFiles(string platform, string mediaType) => List("/files/" + System.Uri.EscapeDataString(platform) + "/" + System.Uri.EscapeDataString(mediaType));

	private string[] List(string path)
	{
		if (address == "")
			return new string[0];
		try
		{
			using (var client = new System.Net.WebClient())
				return client.DownloadString(address + path).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		}
		catch (System.Net.WebException)
		{
			return new string[0];
		}
	}

	public void Close()
	{
	}
}

// Stand-in for the client of the front-end's online artwork download service, which can't be had here. It offers
// no platform, media type or file, so the artwork scan through it (MainForm) downloads nothing.

/// <summary>A connection to the download service: the platforms, each one's media types, and their files.</summary>
internal sealed class ServiceClient
{
	public ServiceClient(string endpointConfigurationName, string remoteAddress)
	{
	}

	public string[] GetPlatforms() => new string[0];

	public string[] GetMediaTypes(string platform) => new string[0];

	public string[] GetFiles(string platform, string mediaType) => new string[0];

	public void Close()
	{
	}
}

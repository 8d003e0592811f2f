// Stand-in for the online media catalogue's web-service client the download service makes (ServiceClient, built
// like a service reference: endpoint configuration and address, Close). The catalogue is an outside server that
// can't be had: this client reaches none, so it offers no platforms, media types or files, and the service's scan
// downloads nothing. Compiled into GameEx (004_GameEx/GameEx.csproj links it).

/// <summary>The media catalogue's client: its lists are empty while no catalogue answers.</summary>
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

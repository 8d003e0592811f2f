using System;
using System.Net;

/// <summary>
/// The web client DownloadClient's bulk upload uses: a WebClient whose requests wait up to the given
/// milliseconds.
/// </summary>
public sealed class TimedWebClient : WebClient
{
	private readonly int timeout;

	public TimedWebClient(int timeout)
	{
		this.timeout = timeout;
	}

	protected override WebRequest GetWebRequest(Uri address)
	{
		WebRequest request = base.GetWebRequest(address);
		request.Timeout = timeout;
		return request;
	}
}

public partial class MainForm
{
	/// <summary>Milliseconds since the system started (the callers subtract two readings).</summary>
	internal int cm() => Environment.TickCount;
}

/*
 * Posts form-encoded data asynchronously, then blocks until a flag turns true, returning the
 * stored string or throwing on failure.
 */
using System;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
	public string UploadFormData(TimedWebClient client, string url, string data)
	{
		// Resets shared state so a previous call's result or flags are not reused.
		bbl = "";
		bbm = false;
		bbn = false;
		if (client == null)
		{
			client = new TimedWebClient(600000);
			client.UploadProgressChanged += dt;
			client.UploadStringCompleted += du;
		}
		client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
		Uri uri = new Uri(url);
		try
		{
			client.UploadStringAsync(uri, data);
			// Polls every 5 ms; the loop ends only when bbm is set elsewhere.
			while (!bbm)
			{
				Thread.Sleep(5);
			}
		}
		catch (Exception)
		{
			// A failed start is recorded in bbn and raised below as a general exception.
			bbn = true;
		}
		if (bbn)
		{
			throw new Exception("Upload Exception");
		}

		return bbl;
	}
}

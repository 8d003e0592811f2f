/*
 * Adds UPnP devices that offer a ContentDirectory:1 service to mediaServers, skipping any whose
 * friendly name is already listed, and runs DoWork on its own foreground thread. StartWorker
 * resets the shared worker fields before starting RunWorker, which logs any exception and then
 * clears workerRunning.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


public partial class MainForm : System.Windows.Forms.Form
{

	private void RegisterMediaServer(int w, UPNPLib.IUPnPDevice device)
	{
		// Only the event code equal to deviceAddedCode is handled; any other code does nothing.
		if ((w == deviceAddedCode))
		{
			DeviceEntry xc;
			System.Collections.IEnumerator xr = null;
			// Any exception while wrapping or enumerating the device is swallowed, and the device
			// is then not registered.
			try
			{
				xc = new DeviceEntry((UPNPLib.UPnPDevice)device);
				try
				{
					for (xr = ((UPNPLib.IUPnPDevice)xc.Device).Services.GetEnumerator(); xr.MoveNext();) {
						{
							// The loop stops at the first ContentDirectory service whether or not
							// the device was added, so one device is added at most once per call.
							if ((StringCompare.Compare(((UPNPLib.IUPnPService)(UPNPLib.UPnPService)xr.Current).ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1", false) == 0)) {
								bool big = false;
								for (int i = 0; (i <= (mediaServers.Count - 1)); ++i) {
									if ((StringCompare.Compare(((UPNPLib.IUPnPDevice)((DeviceEntry)mediaServers[i]).Device).FriendlyName, ((UPNPLib.IUPnPDevice)xc.Device).FriendlyName, false) == 0)) {
										big = true;
										break;

									}
								}

								if (big) {
									break;
								}
								mediaServers.Add((object)xc);
								break;
							}
						}
					}

				}
				finally
				{
					if (xr is System.IDisposable) {
						(xr as System.IDisposable).Dispose();
					}
				}

			}
			catch (System.Exception)
			{
			}

		}

	}

	private void RefreshView(int w, string o)
	{
		Redraw();
	}

	private void MarkRefreshPending(int w)
	{
		refreshPending = true;
	}

	private void StartWorker(ref int os)
	{
		bool d = false;
		// A thread starts only if none exists, the last one is not running, or after
		// WaitForWorker(14) the running one is no longer alive.
		if (workerThread == null) {
			d = true;
		} else if (workerRunning) {
			WaitForWorker(14);
			if ((workerThread != null) && workerThread.IsAlive == false) {
				d = true;
			}

		} else {
			d = true;
		}

		if (d == true) {
			AppState.StatusText = "";
			workerScale = 0.2;
			workerWidth = AppState.DefaultWidth;
			workerHeight = AppState.DefaultHeight;
			workerTargetWidth = AppState.DefaultWidth;
			workerTargetHeight = AppState.DefaultHeight;
			workerCancelled = false;
			workerFinished = false;
			workerRunning = true;
			workerStarted = true;
			workerArgument = os;
			workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunWorker));
			// As a foreground thread it keeps the process alive until DoWork returns.
			workerThread.IsBackground = false;
			workerThread.Priority = System.Threading.ThreadPriority.Normal;
			CurrentTime();
			workerStartTime = CurrentTime();
			workerThread.Start();
		}

	}

	private void RunWorker()
	{
		try
		{
			DoWork(ref workerArgument);
		}
		catch (System.Exception ex)
		{
			try
			{
				Logger.Write(ex.Message);
				Logger.Write(ex.StackTrace);
			}
			catch (System.Exception)
			{
			}
		}
		// This is reached even after an exception, so StartWorker can start a new run.
		workerRunning = false;
	}

}

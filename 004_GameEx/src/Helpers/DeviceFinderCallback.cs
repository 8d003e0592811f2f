using System;
using UPNPLib;

/// <summary>
/// What MainForm's media-server finder reports to (MainForm.n): a device found goes to RegisterMediaServer, one gone
/// to RefreshView, the end of the search to MarkRefreshPending.
/// </summary>
internal sealed class DeviceFinderCallback : IUPnPDeviceFinderCallback
{
	private readonly Action<int, IUPnPDevice> deviceAdded;
	private readonly Action<int, string> deviceRemoved;
	private readonly Action<int> searchComplete;

	public DeviceFinderCallback(Action<int, IUPnPDevice> deviceAdded, Action<int, string> deviceRemoved, Action<int> searchComplete)
	{
		this.deviceAdded = deviceAdded;
		this.deviceRemoved = deviceRemoved;
		this.searchComplete = searchComplete;
	}

	public void DeviceAdded(int lFindData, UPnPDevice pDevice) => deviceAdded(lFindData, pDevice);

	public void DeviceRemoved(int lFindData, string bstrUDN) => deviceRemoved(lFindData, bstrUDN);

	public void SearchComplete(int lFindData) => searchComplete(lFindData);
}

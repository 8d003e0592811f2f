/// <summary>
/// A media server found on the network (MainForm.bhj): a the UPnP device, whose ContentDirectory service is browsed.
/// Build B and the device-added handler call it DeviceEntry (src/State/DeviceEntry.cs).
/// </summary>
internal class UpnpDeviceEntry
{
	public UPNPLib.UPnPDevice a;

	public UpnpDeviceEntry(UPNPLib.UPnPDevice device)
	{
		a = device;
	}
}

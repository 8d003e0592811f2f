/// <summary>UpnpDeviceEntry under the name build B and MainForm.RegisterMediaServer use; Device is its a.</summary>
internal class DeviceEntry : UpnpDeviceEntry
{
	public DeviceEntry(UPNPLib.UPnPDevice device) : base(device)
	{
	}

	public UPNPLib.UPnPDevice Device => a;
}

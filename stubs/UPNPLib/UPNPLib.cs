// Stand-in for the Windows UPnP COM library (UPNPLib), which can't be had here. Only the members the front-end
// calls. The device finder searches no network: it reports the devices a test has added (AddDevice) whose type is
// the one searched for, then that the search is complete.
using System.Collections;
using System.Collections.Generic;

namespace UPNPLib
{
    public interface IUPnPService
    {
        string ServiceTypeIdentifier { get; }
    }

    public interface UPnPService : IUPnPService
    {
    }

    public interface IUPnPServices : IEnumerable
    {
    }

    public interface IUPnPDevice
    {
        string FriendlyName { get; }
        IUPnPServices Services { get; }
        string IconURL(string encodingFormat, int sizeX, int sizeY, int bitDepth);
    }

    public interface UPnPDevice : IUPnPDevice
    {
    }

    /// <summary>What a finder reports to: the object handed to CreateAsyncFind.</summary>
    public interface IUPnPDeviceFinderCallback
    {
        void DeviceAdded(int lFindData, UPnPDevice pDevice);
        void DeviceRemoved(int lFindData, string bstrUDN);
        void SearchComplete(int lFindData);
    }

    public class UPnPDeviceFinderClass
    {
        private static readonly List<KeyValuePair<string, UPnPDevice>> devices = new List<KeyValuePair<string, UPnPDevice>>();
        private readonly List<KeyValuePair<string, object>> finds = new List<KeyValuePair<string, object>>();

        /// <summary>Puts a device of that type on the (pretend) network; none is there otherwise.</summary>
        public static void AddDevice(string typeUri, UPnPDevice device)
        {
            lock (devices)
                devices.Add(new KeyValuePair<string, UPnPDevice>(typeUri, device));
        }

        public int CreateAsyncFind(string bstrTypeURI, uint dwFlags, object pUnkDeviceFinderCallback)
        {
            finds.Add(new KeyValuePair<string, object>(bstrTypeURI, pUnkDeviceFinderCallback));
            return finds.Count;
        }

        public void StartAsyncFind(int lFindData)
        {
            KeyValuePair<string, object> find = finds[lFindData - 1];
            IUPnPDeviceFinderCallback callback = find.Value as IUPnPDeviceFinderCallback;
            if (callback == null)
                return;
            List<KeyValuePair<string, UPnPDevice>> present;
            lock (devices)
                present = new List<KeyValuePair<string, UPnPDevice>>(devices);
            foreach (KeyValuePair<string, UPnPDevice> device in present)
                if (device.Key == find.Key)
                    callback.DeviceAdded(lFindData, device.Value);
            callback.SearchComplete(lFindData);
        }
    }
}

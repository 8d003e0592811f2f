// Stand-in for the Windows UPnP COM library (UPNPLib), which can't be had here. Only the members the front-end
// calls. The device finder sends no multicast search: it reads the device descriptions whose addresses the
// UPNPLIB_DEVICES environment variable lists (URLs separated by ";"), and the devices a test has added (AddDevice),
// and reports those of the type searched for, then that the search is complete. A found device's services are those
// of its description; InvokeAction calls one of their actions over SOAP/HTTP at its control URL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace UPNPLib
{
    public interface IUPnPService
    {
        string ServiceTypeIdentifier { get; }

        /// <summary>Calls the action with the in arguments (object[] in the action's order); the out arguments are
        /// set to an object[] of the answer's values, in its order; returns the action's return value (null).</summary>
        object InvokeAction(string bstrActionName, object vInActionArgs, ref object pvOutActionArgs);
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

    /// <summary>A device read from its description (UPnP device architecture 1.0).</summary>
    internal sealed class DescribedDevice : UPnPDevice, IUPnPServices
    {
        private static readonly XNamespace Device = "urn:schemas-upnp-org:device-1-0";
        private readonly XElement device;
        private readonly Uri baseUrl;
        private readonly List<UPnPService> services = new List<UPnPService>();

        public DescribedDevice(string descriptionUrl)
        {
            using (var client = new WebClient())
            {
                XElement root = XElement.Parse(client.DownloadString(descriptionUrl));
                device = root.Element(Device + "device");
                string urlBase = (string)root.Element(Device + "URLBase");
                baseUrl = new Uri(string.IsNullOrEmpty(urlBase) ? descriptionUrl : urlBase);
            }
            foreach (XElement service in device.Descendants(Device + "service"))
                services.Add(new SoapService((string)service.Element(Device + "serviceType"), new Uri(baseUrl, (string)service.Element(Device + "controlURL"))));
        }

        public string DeviceType => (string)device.Element(Device + "deviceType");
        public string FriendlyName => (string)device.Element(Device + "friendlyName");
        public IUPnPServices Services => this;

        public string IconURL(string encodingFormat, int sizeX, int sizeY, int bitDepth)
        {
            XElement icon = device.Descendants(Device + "icon").FirstOrDefault(i => (string)i.Element(Device + "mimetype") == encodingFormat);
            if (icon == null)
                throw new ArgumentException("no icon of that format");
            return new Uri(baseUrl, (string)icon.Element(Device + "url")).ToString();
        }

        public IEnumerator GetEnumerator() => services.GetEnumerator();
    }

    /// <summary>A service of a described device: its actions are SOAP requests to its control URL.</summary>
    internal sealed class SoapService : UPnPService
    {
        private readonly Uri controlUrl;

        public SoapService(string serviceType, Uri controlUrl)
        {
            ServiceTypeIdentifier = serviceType;
            this.controlUrl = controlUrl;
        }

        public string ServiceTypeIdentifier { get; }

        // The in argument names of the actions the front-end calls.
        private static readonly Dictionary<string, string[]> Arguments = new Dictionary<string, string[]>
        {
            { "Browse", new[] { "ObjectID", "BrowseFlag", "Filter", "StartingIndex", "RequestedCount", "SortCriteria" } },
        };

        public object InvokeAction(string bstrActionName, object vInActionArgs, ref object pvOutActionArgs)
        {
            XNamespace envelope = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace service = ServiceTypeIdentifier;
            object[] values = (object[])vInActionArgs ?? new object[0];
            string[] names = Arguments.ContainsKey(bstrActionName) ? Arguments[bstrActionName] : values.Select((v, i) => "arg" + i).ToArray();
            var action = new XElement(service + bstrActionName, new XAttribute(XNamespace.Xmlns + "u", service),
                values.Select((value, i) => new XElement(names[i], Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture))));
            var request = new XDocument(new XElement(envelope + "Envelope", new XAttribute(XNamespace.Xmlns + "s", envelope),
                new XAttribute(envelope + "encodingStyle", "http://schemas.xmlsoap.org/soap/encoding/"), new XElement(envelope + "Body", action)));
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=\"utf-8\"";
                client.Headers["SOAPACTION"] = "\"" + ServiceTypeIdentifier + "#" + bstrActionName + "\"";
                client.Encoding = System.Text.Encoding.UTF8;
                XElement answer = XElement.Parse(client.UploadString(controlUrl, request.ToString()));
                XElement response = answer.Descendants(service + (bstrActionName + "Response")).First();
                pvOutActionArgs = response.Elements().Select(e => (object)e.Value).ToArray();
            }
            return null;
        }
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
            foreach (string url in (Environment.GetEnvironmentVariable("UPNPLIB_DEVICES") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    var described = new DescribedDevice(url.Trim());
                    present.Add(new KeyValuePair<string, UPnPDevice>(described.DeviceType, described));
                }
                catch (Exception)
                {
                    // A description that can't be fetched or read is a device that did not answer.
                }
            }
            foreach (KeyValuePair<string, UPnPDevice> device in present)
                if (device.Key == find.Key)
                    callback.DeviceAdded(lFindData, device.Value);
            callback.SearchComplete(lFindData);
        }
    }
}

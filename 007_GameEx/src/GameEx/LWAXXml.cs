/*
 * Lists and parses LED animation files. GetLWAXFileList returns the sorted bare file names in a
 * folder, or an empty array if the folder is missing. ReadLWAX loads one file whole into Frame
 * objects, each holding its delay and one DeviceFrame per board with a flag per output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameEx
{
    /// <summary>
    /// The LED animation files (*.lwax in Settings.Folders.LWAX). A file is XML: frames shown in
    /// order, each for Delay milliseconds, giving the outputs of each board as a string of 0/1,
    /// one character an output:
    /// &lt;lwax&gt;&lt;frame delay="100"&gt;&lt;device type="LEDWiz" id="1" state="1010..."/&gt;&lt;/frame&gt;&lt;/lwax&gt;
    /// </summary>
    class LWAXXml
    {
        public class DeviceFrame
        {
            public string Type;
            public int Id;
            public bool[] State;
        }

        public class Frame
        {
            public int Delay;
            public List<DeviceFrame> Devices = new List<DeviceFrame>();
        }

        public string[] GetLWAXFileList(string folder)
        {
            if (!Directory.Exists(folder))
                return new string[0];
            // Sorted, so playing every file goes through them in the same order each time.
            string[] files = Directory.GetFiles(folder, "*.lwax");
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            Array.Sort(files);
            return files;
        }

        public List<Frame> ReadLWAX(string fileName)
        {
            List<Frame> frames = new List<Frame>();
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file throws here. ReadLWAX does not catch it, so its caller
            // must.
            doc.Load(fileName);
            foreach (XmlElement frameNode in doc.SelectNodes("/lwax/frame"))
            {
                // A missing or non-numeric delay becomes 0 through StrToInt.
                Frame frame = new Frame { Delay = Convert.StrToInt(frameNode.GetAttribute("delay")) };
                foreach (XmlElement deviceNode in frameNode.SelectNodes("device"))
                {
                    string state = deviceNode.GetAttribute("state");
                    // Missing attributes come back from GetAttribute as empty strings, giving id 0
                    // and an empty state array.
                    DeviceFrame device = new DeviceFrame { Type = deviceNode.GetAttribute("type"), Id = Convert.StrToInt(deviceNode.GetAttribute("id")), State = new bool[state.Length] };
                    for (int i = 0; i < state.Length; i++)
                        device.State[i] = state[i] == '1';
                    frame.Devices.Add(device);
                }
                frames.Add(frame);
            }
            return frames;
        }
    }
}

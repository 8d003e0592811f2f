/*
 * Plays LED animation files frame by frame on a background thread, driving the LEDWiz and PACDrive
 * boards, and raises OnLEDAnimComplete when playback ends. PlayLWAX resolves one file from a name,
 * a random pick or "<Off>". PlayLWAXAll loops over every file. Both call StopLWAX first, so a new
 * animation replaces the running one. The thread reference and the volatile stop flag are the
 * state shared between the caller and the player thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace GameEx
{
    /// <summary>
    /// Plays LED animations (LWAXXml) on the boards on a thread of its own and reports the end.
    /// "&lt;Off&gt;" turns every light off, "&lt;Random&gt;" picks one of the files.
    /// </summary>
    class LEDAnim
    {
        public delegate void LEDAnimCompleteHandler(EventNode Event);
        public event LEDAnimCompleteHandler OnLEDAnimComplete;

        private Thread m_animThread;
        /// <summary>
        /// Volatile so the player thread sees a stop request at its next frame without any lock.
        /// </summary>
        private volatile bool m_stop;

        /// <summary>False when nothing was started (off, no file), so the caller completes the event itself.</summary>
        public bool PlayLWAX(EventNode Event, string value)
        {
            try
            {
                StopLWAX();
                if (value == "<Off>")
                {
                    Global.LEDWiz.SetLEDStateAll(false);
                    Global.PACDrive.SetLEDStateAll(false);
                    return false;
                }
                string[] files = Global.LWAXXml.GetLWAXFileList(Settings.Folders.LWAX);
                if (value == "<Random>")
                {
                    if (files.Length == 0)
                        return false;
                    // Random.Next(n) gives 0 to n-1, so with 3 files any of files[0] to files[2]
                    // can be chosen.
                    value = files[Global.Random.Next(files.Length)];
                }
                // The file list holds bare names, so each is combined with the animation folder
                // here.
                string fileName = Path.Combine(Settings.Folders.LWAX, value);
                if (!File.Exists(fileName))
                    return false;
                Start(Event, new string[] { fileName }, false);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("PlayLWAX", "LEDAnim", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>Plays every animation in turn, again and again, until StopLWAX (attract mode).</summary>
        public void PlayLWAXAll()
        {
            StopLWAX();
            List<string> files = new List<string>();
            foreach (string file in Global.LWAXXml.GetLWAXFileList(Settings.Folders.LWAX))
                files.Add(Path.Combine(Settings.Folders.LWAX, file));
            if (files.Count > 0)
                Start(null, files.ToArray(), true);
        }

        public void StopLWAX()
        {
            // Copied to a local so the null check and the Join act on the same thread even if
            // m_animThread is replaced meanwhile.
            Thread thread = m_animThread;
            if (thread == null)
                return;
            m_stop = true;
            // Skips the Join when called on the animation thread itself, e.g. from a completion
            // handler, because a thread joining itself would wait forever. The Join waits at most
            // 2 s. A frame with a longer delay can outlast it, and that thread then stops when it
            // next checks the flag.
            if (thread != Thread.CurrentThread)
                thread.Join(2000);
            m_animThread = null;
        }

        private void Start(EventNode Event, string[] files, bool loop)
        {
            // Cleared before the new thread starts. A flag left set by the previous stop would end
            // the new animation at its first frame.
            m_stop = false;
            // Marked as a background thread so a running animation does not keep the process alive
            // at exit.
            m_animThread = new Thread(() => Play(Event, files, loop)) { IsBackground = true, Name = "LEDAnim" };
            m_animThread.Start();
        }

        private void Play(EventNode Event, string[] files, bool loop)
        {
            try
            {
                do
                {
                    foreach (string file in files)
                    {
                        foreach (LWAXXml.Frame frame in Global.LWAXXml.ReadLWAX(file))
                        {
                            // Checked before every frame, so a stop can end playback part way
                            // through a file.
                            if (m_stop)
                                return;
                            foreach (LWAXXml.DeviceFrame device in frame.Devices)
                            {
                                if (device.Type == "LEDWiz")
                                    Global.LEDWiz.SetLEDState(device.Id - 1, Fit(device.State, 32));
                                else if (device.Type == "PACDrive")
                                    Global.PACDrive.SetLEDState(device.Id - 1, Fit(device.State, 16));
                            }
                            // A delay of at least 10 ms keeps a missing or zero delay, which
                            // parses as 0, from spinning the thread.
                            Thread.Sleep(Math.Max(10, frame.Delay));
                        }
                    }
                } while (loop && !m_stop);
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("Play", "LEDAnim", ex.Message, ex.StackTrace);
            }
            finally
            {
                // Runs on the animation thread after a normal end, a stop or an error. In looping
                // attract playback the Event passed is null.
                if (OnLEDAnimComplete != null)
                    OnLEDAnimComplete(Event);
            }
        }

        /// <summary>
        /// Pads with false or truncates to the given length. A state of "1010" fitted to 32 gives
        /// on, off, on, off, then 28 offs.
        /// </summary>
        private static bool[] Fit(bool[] state, int length)
        {
            bool[] fitted = new bool[length];
            Array.Copy(state, fitted, Math.Min(length, state.Length));
            return fitted;
        }
    }
}

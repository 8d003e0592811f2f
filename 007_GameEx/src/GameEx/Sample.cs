/*
 * Plays WAV samples on worker threads and reports the end of each one through OnSampleComplete.
 * PlaySound stores the EventNode and resolves the file in the samples folder, or a random file
 * from the random-samples folder for "<Random>". It then starts a thread that blocks in PlaySync
 * on the shared SoundPlayer. That thread's finally raises the completion event whether the clip
 * ends, fails or is stopped by StopSound.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Media;
using System.Threading;

namespace GameEx
{
    class Sample
    {
        private SoundPlayer m_player;
        private Thread m_sampleThread;

        public delegate void SampleCompleteHandler(EventNode Event);
        private SampleCompleteHandler OnSampleCompleteHandler;
        public event SampleCompleteHandler OnSampleComplete
        {
            add { OnSampleCompleteHandler += value; }
            remove { OnSampleCompleteHandler -= value; }
        }

        /// <summary>
        /// The worker thread reads this only when it finishes. A second PlaySound before the first
        /// clip ends therefore makes both completions report the newer EventNode.
        /// </summary>
        public EventNode Event;

        private bool m_enabled = true;
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        public Sample()
        {
            m_player = new SoundPlayer();
        }

        public bool PlaySound(EventNode Event, string Filename)
        {
            try
            {
                // A disabled player or an empty name returns false without raising
                // OnSampleComplete.
                if (m_enabled == false || String.IsNullOrEmpty(Filename))
                    return false;

                this.Event = Event;
                //Check if this is a random choice or not
                if (Filename == "<Random>")
                {
                    // An empty or missing folder gives an empty list. Indexing that list throws,
                    // and the catch below returns false.
                    string[] filelist = GetSampleFileList(Settings.Folders.RandomSamples);
                    Filename = filelist[Global.Random.Next(filelist.Length)];

                    // Each call replaces m_sampleThread, so StopSound reaches only the most
                    // recently started thread.
                    m_sampleThread = new Thread(new ParameterizedThreadStart(SampleThread));
                    m_sampleThread.Start(Path.Combine(Settings.Folders.RandomSamples, Filename));
                }
                else
                {
                    m_sampleThread = new Thread(new ParameterizedThreadStart(SampleThread));
                    m_sampleThread.Start(Path.Combine(Settings.Folders.Samples, Filename));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void StopSound()
        {
            if (m_sampleThread != null)
            {
                if (m_sampleThread.IsAlive)
                    m_sampleThread.Abort();
                // Where PlaySync waits in native code the abort lands only when the clip ends:
                // stopping the player ends it now.
                m_player.Stop();
                m_sampleThread = null;
            }
        }

        private void SampleThread(object obj)
        {
            try
            {
                string Filename = (string)obj;
                m_player.Stop();
                m_player.SoundLocation = Filename;
                m_player.Load();
                m_player.PlaySync();
            }
            catch (ThreadAbortException)
            {
                //Sound thread aborted
            }
            catch (Exception ex)
            {
                // A missing file or sound device ends the sample; it must not end the host
                LogFile.WriteEntry("SampleThread", "Sample", ex.Message, ex.StackTrace);
            }
            finally
            {
                // The finally also runs after Abort, so the completion event fires on this worker
                // thread for clips that were stopped as well as those that finished.
                if (OnSampleCompleteHandler != null)
                    OnSampleCompleteHandler(Event);
            }
        }

        /// <summary>
        /// Returns sorted file names only, without the folder. Any error, such as a missing folder,
        /// yields an empty array.
        /// </summary>
        public string[] GetSampleFileList(string folder)
        {
            List<String> filelist = new List<String>();
            try
            {
                DirectoryInfo folderinfo = new DirectoryInfo(folder);
                FileSystemInfo[] fileinfo = folderinfo.GetFiles("*.wav");

                foreach (FileSystemInfo file in fileinfo)
                    filelist.Add(file.Name);

                filelist.Sort();
            }
            catch
            {
            }
            return filelist.ToArray();
        }
    }
}

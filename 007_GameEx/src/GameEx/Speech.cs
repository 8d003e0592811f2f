/*
 * Speaks text through a SAPI voice on a worker thread and reports the end through
 * OnSpeechComplete. Speak stores the EventNode, picks from RandomText for "<Random>" and starts a
 * thread. That thread issues an asynchronous, purging Speak and then blocks on the voice's
 * completion handle. StopSpeech aborts that thread and purges the voice. The Rate, Volume and
 * Voice properties forward to the voice, reading 0 or null and ignoring writes when no voice could
 * be created.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using SpeechLib;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace GameEx
{
    class Speech
    {
        private SpVoice m_speech;
        private const int INFINITE = -1;
        private string[] m_randomText;
        private Thread m_speechThread;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern Int32 WaitForSingleObject(Int32 hHandle, Int32 dwMilliseconds);

        public delegate void SpeechCompleteHandler(EventNode Event);
        private SpeechCompleteHandler OnSpeechCompleteHandler;
        public event SpeechCompleteHandler OnSpeechComplete
        {
            add { OnSpeechCompleteHandler += value; }
            remove { OnSpeechCompleteHandler -= value; }
        }

        public EventNode Event;

        private bool m_enabled = true;
        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        public Speech()
        {
            try
            {
                m_speech = new SpVoiceClass();
            }
            catch
            {
                m_speech = null;
                // Enabled can still be set back to true; Speak then starts a thread that fails on
                // the null voice, logs it and reports the event complete.
                m_enabled = false;
            }
        }

        public Speech(string Voice, int Rate, int Volume)
        {
            try
            {
                m_speech = new SpVoiceClass();
                // SetVoice shows its own errors, so this catch only sees a failure to create the
                // voice or to set the rate or volume. Any of these discards the voice and disables
                // speaking.
                SetVoice(Voice);
                SetRate(Rate);
                SetVolume(Volume);
            }
            catch
            {
                m_speech = null;
                m_enabled = false;
            }
        }

        public bool Speak(EventNode Event, string Text)
        {
            try
            {
                // A disabled voice, empty text or a failed random pick (RandomText null or empty)
                // returns false and raises no completion event.
                if (m_enabled == false || String.IsNullOrEmpty(Text))
                    return false;

                //Check if this is a random choice or not
                if (Text == "<Random>")
                    Text = m_randomText[Global.Random.Next(m_randomText.Length)];

                // Event is set before the thread starts, so even a very short utterance reports it.
                this.Event = Event;
                // Each call starts a new thread and keeps only the newest one in m_speechThread
                // for StopSpeech.
                m_speechThread = new Thread(new ParameterizedThreadStart(SpeakThread));
                m_speechThread.Start(Text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void StopSpeech()
        {
            if (m_speechThread != null)
            {
                if (m_speechThread.IsAlive)
                    m_speechThread.Abort();
                // The abort lands only once the native wait returns: purging the voice ends the
                // speech, and with it the wait.
                if (m_speech != null)
                    m_speech.Speak(string.Empty, SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
                m_speechThread = null;
            }
        }

        public int Rate
        {
            get { return GetRate(); }
            set { SetRate(value); }
        }

        public int Volume
        {
            get { return GetVolume(); }
            set { SetVolume(value); }
        }

        public string Voice
        {
            get { return GetVoice(); }
            set { SetVoice(value); }
        }

        public string[] RandomText
        {
            get { return m_randomText; }
            set { m_randomText = value; }
        }

        private void SpeakThread(object obj)
        {
            try
            {
                string Text = (String)obj;

                // Async returns at once and the purge drops any speech still playing. This thread
                // therefore waits, with no timeout, on the handle returned by SpeakCompleteEvent.
                m_speech.Speak(Text, SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
                Int32 token = m_speech.SpeakCompleteEvent();
                WaitForSingleObject(token, INFINITE);
            }
            catch (ThreadAbortException)
            {
                //Speak thread aborted
            }
            catch (Exception ex)
            {
                // No speech engine or completion wait here (kernel32 is Windows only): the speech ends
                LogFile.WriteEntry("SpeakThread", "Speech", ex.Message, ex.StackTrace);
            }
            finally
            {
                // The finally also runs after Abort, so the completion event fires on this worker
                // thread for finished, failed and stopped speech alike. It reports the Event field
                // as it stands at that moment.
                if (OnSpeechCompleteHandler != null)
                    OnSpeechCompleteHandler(Event);
            }
        }

        public void OpenControlPanel()
        {
            try
            {
                string ProgramFiles = Environment.GetEnvironmentVariable("ProgramFiles");
                string CPLFile = Path.Combine(ProgramFiles, @"Common Files\Microsoft Shared\Speech\sapi.cpl");
                // The control panel path is quoted because it may contain spaces. Launch failures,
                // including an unset ProgramFiles variable, are ignored.
                Process.Start("rundll32.exe", @"shell32.dll,Control_RunDLL """ + CPLFile + @""",Speech");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns voice descriptions in enumeration order, and SetVoice relies on that order. If
        /// there is no voice, or an error occurs, it returns whatever entries were gathered so far,
        /// possibly none.
        /// </summary>
        public string[] GetVoices()
        {
            List<String> voicelist = new List<String>();

            if (m_speech == null)
                return voicelist.ToArray(); ;

            try
            {
                foreach (ISpeechObjectToken o in m_speech.GetVoices("", ""))
                    voicelist.Add(o.GetDescription(49));

                return voicelist.ToArray();
            }
            catch
            {
                return voicelist.ToArray();
            }
        }

        private void SetVoice(string voice)
        {
            if (m_speech == null)
                return;

            // Matches by description and then takes the token at the same index from a fresh
            // enumeration. With duplicate descriptions the last match wins, and an unknown name
            // leaves the voice unchanged. Errors are shown in a message box on the calling thread.
            string[] voices = GetVoices();
            try
            {
                for (int i = 0; i < voices.Length; i++)
                    if (voice == voices[i])
                        m_speech.Voice = m_speech.GetVoices("", "").Item(i);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);                
            }

        }

        private string GetVoice()
        {
            // Voice reads null, and Rate and Volume read 0, when no voice exists. The setters then
            // do nothing.
            if (m_speech == null) return null;
            return m_speech.Voice.GetDescription(49);
        }

        private void SetRate(int rate)
        {
            if (m_speech == null)
                return;
            m_speech.Rate = rate;
        }

        private int GetRate()
        {
            if (m_speech == null) return 0;
            return m_speech.Rate;
        }

        private void SetVolume(int volume)
        {
            if (m_speech == null)
                return;
            m_speech.Volume = volume;
        }

        private int GetVolume()
        {
            if (m_speech == null) return 0;
            return m_speech.Volume;
        }
    }
}

// Stand-in for the SAPI 5 speech interop (SpeechLib: SpVoice, SpVoiceClass, the voice tokens and the
// speak flags). SAPI is a Windows COM component and can't be had here. This stand-in hands the text
// to Debian's espeak-ng (voice, rate and volume mapped onto its -v, -s and -a options) and records
// every text it was asked to speak in Spoken. Async returns at once; purge stops the previous text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace SpeechLib
{
    [Flags]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2
    }

    public interface ISpeechObjectToken
    {
        string GetDescription(int Locale);
    }

    public interface ISpeechObjectTokens : IEnumerable
    {
        int Count { get; }
        ISpeechObjectToken Item(int Index);
    }

    public interface SpVoice
    {
        int Rate { get; set; }
        int Volume { get; set; }
        ISpeechObjectToken Voice { get; set; }
        int Speak(string Text, SpeechVoiceSpeakFlags Flags);
        int SpeakCompleteEvent();
        ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes);
    }

    public class SpVoiceClass : SpVoice
    {
        /// <summary>Every text any voice was asked to speak, in order.</summary>
        public static readonly List<string> Spoken = new List<string>();

        /// <summary>The espeak-ng program; ESPEAK_NG points elsewhere (for example a recorder).</summary>
        public static string Program = Environment.GetEnvironmentVariable("ESPEAK_NG") ?? "espeak-ng";

        private Process current;
        private readonly ManualResetEvent done = new ManualResetEvent(true);

        public int Rate { get; set; }
        public int Volume { get; set; } = 100;
        public ISpeechObjectToken Voice { get; set; } = new Token("en");

        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            lock (Spoken) Spoken.Add(Text);
            if ((Flags & SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak) != 0)
                Stop();
            else if (current != null)
                current.WaitForExit();
            var info = new ProcessStartInfo(Program)
            {
                // SAPI rate -10..10 around espeak-ng's 175 words a minute; volume 0..100 onto amplitude 0..200.
                Arguments = "-v \"" + Voice.GetDescription(0) + "\" -s " + (175 + Rate * 15) + " -a " + Volume * 2
                    + " \"" + Text.Replace("\"", "'") + "\"",
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            try
            {
                done.Reset();
                current = Process.Start(info);
                current.EnableRaisingEvents = true;
                current.Exited += (s, e) => done.Set();
                if (current.HasExited) done.Set();
            }
            catch (Exception ex)
            {
                done.Set();
                Trace.WriteLine("SpeechLib: " + Program + " could not speak: " + ex.Message);
                return 0;
            }
            if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
                current.WaitForExit();
            return 1;
        }

        public int SpeakCompleteEvent()
        {
            return unchecked((int)done.SafeWaitHandle.DangerousGetHandle().ToInt64());
        }

        public ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            var voices = new Tokens();
            try
            {
                var info = new ProcessStartInfo(Program, "--voices") { UseShellExecute = false, RedirectStandardOutput = true };
                using (var p = Process.Start(info))
                {
                    p.StandardOutput.ReadLine(); // heading
                    string line;
                    while ((line = p.StandardOutput.ReadLine()) != null)
                    {
                        string[] cols = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (cols.Length > 3) voices.Add(new Token(cols[1]));
                    }
                }
            }
            catch (Exception)
            {
            }
            return voices;
        }

        private void Stop()
        {
            try
            {
                if (current != null && !current.HasExited) current.Kill();
            }
            // The process may end between the check and the kill: Mono then reports it as not found.
            catch (Exception e) when (e is InvalidOperationException || e is System.ComponentModel.Win32Exception)
            {
            }
        }

        private class Token : ISpeechObjectToken
        {
            private readonly string name;
            public Token(string name) { this.name = name; }
            public string GetDescription(int Locale) { return name; }
        }

        private class Tokens : List<ISpeechObjectToken>, ISpeechObjectTokens
        {
            public ISpeechObjectToken Item(int Index) { return this[Index]; }
        }
    }
}

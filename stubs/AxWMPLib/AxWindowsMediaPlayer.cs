// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// WMPLib settings. The real player is a Windows-only COM component and can't be had here. This is
// a device stand-in: a plain Control (Mono's AxHost hangs when created) with the members the
// callers use. It plays nothing: a media plays on the clock and ends (wmppsMediaEnded) at the length
// its file's header states (a RIFF file's: a WAV's "fmt " and "data" chunks, an AVI's "avih"), a
// media without one plays until stopped. It records the media it was asked to play in URL, the files
// added to its library in mediaCollection, and each media and control it gets (URL, play, pause,
// stop, fastForward, fastReverse) as a line of the file the WMPLIB_RECORD environment variable names.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, WMPLib.IWMPPlayer4
    {
        private readonly WMPLib.IWMPSettings _settings = new WMPLib.WMPSettings();
        private readonly WMPLib.IWMPMediaCollection _mediaCollection = new WMPLib.WMPMediaCollection();

        public AxHost.State OcxState { get; set; }

        private string url = "";

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPLib.WMPControls(this);
        }

        /// <summary>The media asked for; "" stops playback.</summary>
        public string URL
        {
            get { return url; }
            set { url = value; playState = value == "" ? WMPLib.WMPPlayState.wmppsStopped : WMPLib.WMPPlayState.wmppsTransitioning; length = Length(value); Record("URL " + value); }
        }

        /// <summary>The length in seconds a RIFF file's header states, read as the BASS stand-in reads a WAV's; -1 for none.</summary>
        private static double Length(string file)
        {
            if (!System.IO.File.Exists(file)) return -1;
            using (var reader = new System.IO.BinaryReader(System.IO.File.OpenRead(file)))
            {
                if (reader.BaseStream.Length < 12 || System.Text.Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF") return -1;
                reader.ReadBytes(8);
                double bytesPerSecond = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string id = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(4));
                    long size = reader.ReadUInt32(), next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "LIST")
                        next = reader.BaseStream.Position + 4; // a list's chunks follow its type: the walk goes into them
                    else if (id == "avih")
                    {
                        // The main AVI header: microseconds per frame, then after three fields the frame count.
                        double perFrame = reader.ReadUInt32();
                        reader.ReadBytes(12);
                        return perFrame * reader.ReadUInt32() / 1e6;
                    }
                    else if (id == "fmt ")
                    {
                        reader.ReadBytes(8);
                        bytesPerSecond = reader.ReadInt32();
                    }
                    else if (id == "data")
                        return bytesPerSecond > 0 ? System.Math.Min(size, reader.BaseStream.Length - reader.BaseStream.Position) / bytesPerSecond : -1;
                    reader.BaseStream.Position = next;
                }
            }
            return -1;
        }

        /// <summary>Play, pause, stop, fast forward and rewind of the media.</summary>
        public WMPLib.IWMPControls Ctlcontrols { get; }

        private WMPLib.WMPPlayState state = WMPLib.WMPPlayState.wmppsUndefined;
        private double length = -1, played;
        private System.DateTime since;

        /// <summary>The state; a media with a length ends when it has played that long (pauses and scans don't count).</summary>
        public WMPLib.WMPPlayState playState
        {
            get
            {
                if (state == WMPLib.WMPPlayState.wmppsPlaying && length >= 0 && played + (System.DateTime.UtcNow - since).TotalSeconds >= length)
                    state = WMPLib.WMPPlayState.wmppsMediaEnded;
                return state;
            }
            internal set
            {
                // Stop and a new media start again from the beginning.
                played = value == WMPLib.WMPPlayState.wmppsStopped || value == WMPLib.WMPPlayState.wmppsTransitioning ? 0 : played + (playState == WMPLib.WMPPlayState.wmppsPlaying ? (System.DateTime.UtcNow - since).TotalSeconds : 0);
                since = System.DateTime.UtcNow;
                state = value;
            }
        }

        internal static void Record(string line)
        {
            string file = System.Environment.GetEnvironmentVariable("WMPLIB_RECORD");
            if (!string.IsNullOrEmpty(file))
                lock (typeof(AxWindowsMediaPlayer))
                    System.IO.File.AppendAllText(file, line + "\n");
        }

        public WMPLib.IWMPSettings settings
        {
            get { return _settings; }
        }

        /// <summary>"none" shows the video alone, without the player's buttons.</summary>
        public string uiMode { get; set; } = "full";

        public bool stretchToFit { get; set; }

        public bool enableContextMenu { get; set; } = true;

        /// <summary>The media library: the files added to it.</summary>
        public WMPLib.IWMPMediaCollection mediaCollection
        {
            get { return _mediaCollection; }
        }

        /// <summary>Closes the current media, as the real player does, so it holds no file.</summary>
        public void close()
        {
            URL = "";
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0, wmppsStopped = 1, wmppsPaused = 2, wmppsPlaying = 3, wmppsScanForward = 4, wmppsScanReverse = 5,
        wmppsTransitioning = 9, wmppsMediaEnded = 8
    }

    public interface IWMPControls
    {
        void play();
        void pause();
        void stop();
        void fastForward();
        void fastReverse();
    }

    /// <summary>The controls: each is recorded and sets the player's state.</summary>
    internal class WMPControls : IWMPControls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;

        public WMPControls(AxWMPLib.AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        private void Set(string name, WMPPlayState state)
        {
            AxWMPLib.AxWindowsMediaPlayer.Record(name);
            if (player.URL != "")
                player.playState = state;
        }

        public void play() => Set("play", WMPPlayState.wmppsPlaying);
        public void pause() => Set("pause", WMPPlayState.wmppsPaused);
        public void stop() => Set("stop", WMPPlayState.wmppsStopped);
        public void fastForward() => Set("fastForward", WMPPlayState.wmppsScanForward);
        public void fastReverse() => Set("fastReverse", WMPPlayState.wmppsScanReverse);
    }

    public interface IWMPSettings
    {
        int volume { get; set; }
        bool enableErrorDialogs { get; set; }
    }

    internal class WMPSettings : IWMPSettings
    {
        public int volume { get; set; } = 50;
        public bool enableErrorDialogs { get; set; } = true;
    }

    public interface IWMPPlayer4
    {
        IWMPMediaCollection mediaCollection { get; }
    }

    /// <summary>The player without a window (the jukebox's library, the CD ripper's new tracks).</summary>
    public class WindowsMediaPlayer : IWMPPlayer4
    {
        public IWMPMediaCollection mediaCollection { get; } = new WMPMediaCollection();
    }

    public interface IWMPMediaCollection
    {
        void add(string bstrURL);
    }

    /// <summary>The library is the list of the files added to it.</summary>
    internal class WMPMediaCollection : IWMPMediaCollection
    {
        private readonly System.Collections.Generic.List<string> _items = new System.Collections.Generic.List<string>();

        public void add(string bstrURL)
        {
            _items.Add(bstrURL);
        }
    }
}

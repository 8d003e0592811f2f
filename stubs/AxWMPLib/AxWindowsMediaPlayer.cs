// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// WMPLib settings. The real player is a Windows-only COM component and can't be had here. This is
// a device stand-in: a plain Control (Mono's AxHost hangs when created) with the members the
// callers use. It plays nothing; it records the media it was asked to play in URL, and the files
// added to its library in mediaCollection.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize, WMPLib.IWMPPlayer4
    {
        private readonly WMPLib.IWMPSettings _settings = new WMPLib.WMPSettings();
        private readonly WMPLib.IWMPMediaCollection _mediaCollection = new WMPLib.WMPMediaCollection();

        public AxHost.State OcxState { get; set; }

        /// <summary>The media asked for; "" stops playback.</summary>
        public string URL { get; set; } = "";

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

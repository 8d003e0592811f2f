// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// WMPLib settings. The real player is a Windows-only COM component and can't be had here. This is
// a device stand-in: a plain Control (Mono's AxHost hangs when created) with the members the
// callers use. It plays nothing; it records the media it was asked to play in URL.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WMPLib.IWMPSettings _settings = new WMPLib.WMPSettings();

        public AxHost.State OcxState { get; set; }

        /// <summary>The media asked for; "" stops playback.</summary>
        public string URL { get; set; } = "";

        public WMPLib.IWMPSettings settings
        {
            get { return _settings; }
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
    }

    internal class WMPSettings : IWMPSettings
    {
        public int volume { get; set; } = 50;
    }
}

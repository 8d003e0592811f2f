// Stand-in for the music player's COM interop library (iTunesLib), which can't be had here. Only the members the
// front-end's jukebox calls (MainForm.JukeboxPlaylist.cs). The player is not installed on this machine: creating its
// application object fails with "class not registered", as the COM library does where the player is missing.
using System.Collections;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    public enum ITTrackKind
    {
        ITTrackKindUnknown,
        ITTrackKindFile,
        ITTrackKindCD,
        ITTrackKindURL,
        ITTrackKindDevice,
        ITTrackKindSharedLibrary
    }

    public interface IITTrack
    {
        string Name { get; }
        string Artist { get; }
        string Album { get; }
        string Genre { get; }
        int TrackNumber { get; }
        ITTrackKind Kind { get; }
    }

    public interface IITFileOrCDTrack : IITTrack
    {
        string Location { get; }
    }

    public interface IITTrackCollection : IEnumerable
    {
        int Count { get; }
        IITTrack this[int index] { get; }
    }

    public interface IITPlaylist
    {
        string Name { get; }
        IITTrackCollection Tracks { get; }
    }

    public interface IITPlaylistCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface IITLibraryPlaylist : IITPlaylist
    {
    }

    public interface IITSource
    {
        IITPlaylistCollection Playlists { get; }
    }

    public interface IiTunes
    {
        IITLibraryPlaylist LibraryPlaylist { get; }
        IITSource LibrarySource { get; }
    }

    public class iTunesAppClass : IiTunes
    {
        public iTunesAppClass()
        {
            throw new COMException("Class not registered: the music player is not installed.", unchecked((int)0x80040154));
        }

        public IITLibraryPlaylist LibraryPlaylist => null;
        public IITSource LibrarySource => null;
    }
}

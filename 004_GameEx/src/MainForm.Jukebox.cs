// The jukebox's method that no file holds, written from its caller.
public partial class MainForm
{
    /// <summary>The jukebox's scan of a media server (MainForm.JukeboxPlaylist.cs): the children of its ContentDirectory's
    /// container (the root, "0"), browsed as bb browses the containers under it.</summary>
    private MediaObject[] be(string containerId) => bb(containerId);
}

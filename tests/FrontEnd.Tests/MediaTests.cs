/*
 * Writes ID3-tagged files and a shortcut file into the temp folder, reads them back through the
 * program's reader classes, and deletes them in a finally block. Frame builds single ID3v2 frames,
 * which the first test puts behind a tag header and ahead of an ID3v1 block. The second test
 * writes a shortcut with the builder's calls and checks that the reader returns the same strings.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class MediaTests
{
    /// <summary>
    /// Makes one ID3v2 text frame: the four-letter id, a big-endian size counting the encoding byte
    /// plus the text, two zero flag bytes, the encoding byte and the text. Only the two low size
    /// bytes are set, so the text must stay under 65535 bytes; "Band" gives 0,0,0,5.
    /// </summary>
    static byte[] Frame(string id, byte encoding, byte[] text)
    {
        byte[] size = { 0, 0, (byte)((text.Length + 1) >> 8), (byte)(text.Length + 1) };
        return Encoding.ASCII.GetBytes(id).Concat(size).Concat(new byte[] { 0, 0, encoding }).Concat(text).ToArray();
    }

    // The music scan (MainForm.MusicLibrary.cs ReadTrackTags, MainForm.JukeboxPlaylist.cs) fills title, artist and track with these formats:
    // ID3v2 frames first, ID3v1 for what they lack, the file name when there is no title.
    [Fact]
    public void TagReaderReadsTheScansFormatsFromId3Tags()
    {
        string folder = Path.Combine(Path.GetTempPath(), "media-tags-" + Process.GetCurrentProcess().Id);
        Directory.CreateDirectory(folder);
        try
        {
            // The title uses encoding 1, which is UTF-16 led by the FF FE byte order mark. The
            // artist uses encoding 3, which is UTF-8. No frame holds an album or a track, so those
            // can come only from the ID3v1 block.
            byte[] frames = Frame("TIT2", 1, new byte[] { 0xFF, 0xFE }.Concat(Encoding.Unicode.GetBytes("Café")).ToArray())
                .Concat(Frame("TPE1", 3, Encoding.UTF8.GetBytes("Band"))).ToArray();
            // Version 3, revision 0, no flags, then a size whose last byte alone holds the frames'
            // length; that works only while the length is under 128. Here the length is 21 + 15 =
            // 36, each frame being a 10-byte head, 1 encoding byte and 10 or 4 text bytes.
            byte[] header = Encoding.ASCII.GetBytes("ID3").Concat(new byte[] { 3, 0, 0, 0, 0, 0, (byte)frames.Length }).ToArray();
            // The ID3v1 block fills the file's last 128 bytes: "TAG", the title at 3 and the album
            // at 63. The artist is left zero, and byte 126 holds the track while byte 125 stays
            // zero.
            byte[] v1 = new byte[128];
            Encoding.ASCII.GetBytes("TAG").CopyTo(v1, 0);
            Encoding.ASCII.GetBytes("Old title").CopyTo(v1, 3);
            Encoding.ASCII.GetBytes("Album").CopyTo(v1, 63);
            v1[126] = 7;
            string tagged = Path.Combine(folder, "song.mp3");
            File.WriteAllBytes(tagged, header.Concat(frames).Concat(new byte[64]).Concat(v1).ToArray());
            string untagged = Path.Combine(folder, "plain.mp3");
            // These are 300 zero bytes, with no "ID3" at the start and no "TAG" in the last 128
            // bytes.
            File.WriteAllBytes(untagged, new byte[300]);

            // The v2 title beats v1's "Old title", and the artist comes from v2 even under IFV1.
            // The untagged file gets the format's fallback name and an empty artist.
            Assert.Equal("Café", TagReader.Read(tagged, null, "%UTF8(%IFV2(%TITL,%TITL,song))"));
            Assert.Equal("Band", TagReader.a(tagged, null, "%UTF8(%IFV1(%ARTI,%ARTI))"));
            Assert.Equal("Album", TagReader.Read(tagged, null, "%UTF8(%IFV1(%ALBM,%ALBM))"));
            Assert.Equal("7", TagReader.Read(tagged, null, "%UTF8(%IFV1(%TRCK,%TRCK))"));
            Assert.Equal("plain", TagReader.Read(untagged, null, "%UTF8(%IFV2(%TITL,%TITL,plain))"));
            Assert.Equal("", TagReader.Read(untagged, null, "%UTF8(%IFV1(%ARTI,%ARTI))"));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    // A Media Center entry's launcher shortcut (MainForm.RebuildAppList.cs) is written so that a launch reads it back.
    [Fact]
    public void ShortcutBuilderWritesALinkShortcutFileReads()
    {
        string path = Path.Combine(Path.GetTempPath(), "media-link-" + Process.GetCurrentProcess().Id + ".lnk");
        try
        {
            ShortcutBuilder shortcut = new ShortcutBuilder(path);
            shortcut.b("Pac-Man");
            shortcut.a("-game pacman");
            shortcut.d(@"C:\GameEx\GameEx.exe");
            shortcut.c(@"C:\GameEx");
            shortcut.a(ProcessWindowStyle.Maximized);
            shortcut.djq();
            // The reader is disposed before the finally block deletes the file.
            using (ShortcutFile read = new ShortcutFile(path))
            {
                Assert.Equal(@"C:\GameEx\GameEx.exe", read.d());
                Assert.Equal(@"C:\GameEx", read.c());
                Assert.Equal("-game pacman", read.a());
            }
        }
        finally
        {
            File.Delete(path);
        }
    }
}

using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class AddInListItemType
{
    public static object List;
    public static object Text;
    public const int Application = 2;
    public const int Video_Stream = 3;
    public const int ebook = 4;
    public const int Launch = 5;
    public const int Audio = 6;
    public const int Image = 7;
    public const int Video = 8;
    public const int Image_Playlist = 9;
    public const int Video_Playlist = 10;
    public const int Audio_Playlist = 11;
    public const int Silent = 12;
}


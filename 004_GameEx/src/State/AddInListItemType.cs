namespace GameEx
{
    /// <summary>
    /// What an add-in's list item is (MainForm.LoadScreen.cs): List is the add-in's own list; the item's type is kept
    /// as its number in the page's entry and cast back.
    /// </summary>
    internal enum AddInListItemType
    {
        List,
        Text,
        Application,
        Video_Stream,
        ebook,
        Launch,
        Audio,
        Image,
        Video,
        Image_Playlist,
        Video_Playlist,
        Audio_Playlist,
        Silent,
    }
}

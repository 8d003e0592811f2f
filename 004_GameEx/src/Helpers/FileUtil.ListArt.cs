/// <summary>
/// MainForm's artwork lookup of a list entry (MainForm.UpdateMediaDisplay.cs, in try/catch). Its twin, the left-out port's
/// ArtworkResolver.ResolveArtworkPath, works on the port's playlist items and state.
/// </summary>
internal sealed partial class FileUtil
{
    /// <summary>
    /// The art of a game of an emulator (the entry's emulator u, its name d, then its title e): unless imagesOnly, its
    /// video snap (VideoSnapPath, mp4, avi, flv; preview set); else the picture (png, jpg) of its folder: TitleSnapPath
    /// with useTitle, MarqueeArtPath with useMarquee, else SnapPath, each name found as FileUtil.al finds it ("Doom (USA)"
    /// finds Doom.png). The path goes (unless skipState) to BackgroundImages.cu, which the list draws beside the entries, and is returned;
    /// "" when there is none (the caller then falls back to the logos).
    /// </summary>
    public static string b(GameList.GameEntry entry, ref bool force, ref bool preview, ref bool keepPreview, ref bool videoOnly, ref bool artFlag, bool imagesOnly, bool skipState, int listType, bool useTitle, bool useWheel, bool useMarquee, bool forceThumbnails, bool useCustomArt)
    {
        string found = "";
        if (entry.u > 0 && entry.u <= StringUtil.bl(EmulatorRegistry.bf) && !(entry.p ?? "").StartsWith("-|-"))
        {
            EmulatorRegistry.Emulator emulator = EmulatorRegistry.bf[entry.u];
            string folder = useTitle ? emulator.TitleSnapPath : useMarquee ? emulator.MarqueeArtPath : emulator.SnapPath;
            foreach (string name in new[] { entry.d, entry.e })
            {
                if (string.IsNullOrEmpty(name) || found != "")
                    continue;
                foreach (string extension in imagesOnly || useTitle || useMarquee ? new string[0] : new[] { "mp4", "avi", "flv" })
                {
                    if (found == "" && !string.IsNullOrEmpty(emulator.VideoSnapPath) && (found = al(emulator.VideoSnapPath, name, extension)) != "")
                        preview = true;
                }
                foreach (string extension in new[] { "png", "jpg" })
                {
                    if (found == "" && !string.IsNullOrEmpty(folder))
                        found = al(folder, name, extension);
                }
            }
        }
        if (!skipState)
            BackgroundImages.cu = found;
        return found;
    }
}

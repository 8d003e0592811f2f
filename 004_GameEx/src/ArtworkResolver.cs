/*
 * Picks the image or video file to show for a playlist item by trying a long, ordered series of
 * candidate paths across theme, emulator-entry, cache and media folders, and returns the first
 * match or an empty string. ResolveArtworkPath sets up extension names and flags, then runs the
 * local FindArtwork search inside a loop that allows one retry under a rebuilt item name. The
 * local helpers capture its locals (result, isVideo, syncBusy, isTransparent, the folders and
 * entryIndex), so any successful probe writes straight into result. Unless skipState is set,
 * starting values are read from AppState/AppState2 and the outcome is written back there.
 * FormatShareInfo forwards with fixed arguments, and DownloadToFile runs on a background thread to
 * fetch a remote file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;

internal partial class ArtworkResolver
{
    /// <summary>
    /// Returns the chosen artwork path. It returns an empty string when nothing matches or when an
    /// exception escapes the search. Of the ref flags, only isItemPreview is ever written, and only
    /// to true, in the finally block. playItemVideo, noVideo, noPreview and noPreviewAlt are read
    /// once into locals. When useIndex is false, the emulator entry index starts from
    /// LauncherState.Height; otherwise it starts from index.
    /// </summary>
    public static string ResolveArtworkPath(PlaylistData.MediaItem item, ref bool playItemVideo, ref bool noVideo, ref bool noPreview, ref bool noPreviewAlt, ref bool isItemPreview, bool imagesOnly, bool skipState, int listType, bool useTitle, bool useWheel, bool useMarquee, bool forceThumbnails, bool useCustomArt, bool allowExtended, bool useIndex, int index, bool suppressSnap)
    {
        // Result codes of FindArtwork. Cleared makes the caller return at once, after applying any
        // entry fallback and publishing state. Resolved and Fallthrough both go on to the retry
        // check, and only Fallthrough also allows the videostream URL fallback.
        const int Fallthrough = 0, Resolved = 1, Cleared = 2;
        // Snapshots of the caller's flags. playItem asks for the item's own file as the video.
        // videoBlocked disables video probes in several stages, while previewBlocked and
        // previewBlockedAlt only gate the preview stage.
        bool playItem = playItemVideo;
        bool videoBlocked = noVideo;
        bool previewBlocked = noPreview;
        bool previewBlockedAlt = noPreviewAlt;
        // Set only when the item's own video file is chosen as its preview. The finally block
        // turns it into isItemPreview = true, so it is reported even if a later step returns.
        bool previewSet = false;
        // Default artwork taken from the emulator entry. It is used only when the search leaves
        // result empty, either at the Cleared exit or after the loop, and it carries its own video
        // flag in fallbackIsVideo.
        string fallbackPath = "";
        // retried limits the name-rebuilding loop to one extra pass. syncBusy, isVideo and
        // isSnapVideo describe the chosen file and are published to AppState/AppState2 unless
        // skipState is set.
        bool fallbackIsVideo = false, retried = false, syncBusy = false, isVideo = false, isSnapVideo = false;
        // Stays null for the ClipIndex 670 branch and for ClipIndex 25, 132 and 601 unless
        // FindArtwork later assigns it; otherwise it starts empty. It is published to AppState2.bl
        // only on the normal exit, not on the Cleared exit.
        string description = null;
        // isExtended is set by the music-list branch when the ArrayUtil.aq check matches
        // extendedExt; isTransparent marks a '_TRANS' variant.
        bool isExtended = false, isTransparent = false;
        try
        {
            // Extension names used by the probes below. The assignments that follow repoint most
            // of them, so the names no longer match their contents. Afterwards mkvExt, aviExt,
            // mpgExt, mpegExt and mngExt all hold '.mp4', while gifExt and apngExt hold '.png'. A
            // probe written as stem + aviExt therefore tests stem + '.mp4', and several probe
            // chains test the same name more than once.
            string mp4Ext = ".mp4";
            string mkvExt = ".mkv";
            string aviExt = ".avi";
            string mpgExt = ".mpg";
            string mpegExt = ".mpeg";
            string gifExt = ".gif";
            string mngExt = ".mng";
            string extendedExt = ".x";
            string apngExt = ".apng";
            // Copied into isVideo whenever a video file is found. In images-only mode it is false,
            // so a matching file still becomes the result but is not flagged as video.
            bool videoAllowed = true;
            bool loopFlag = true;
            apngExt = ".png";
            mkvExt = mp4Ext;
            aviExt = mp4Ext;
            mpgExt = mp4Ext;
            mpegExt = mp4Ext;
            mngExt = mp4Ext;
            loopFlag = false;
            gifExt = ".png";
            // Wheel artwork and images-only requests repoint every video extension, and
            // extendedExt, to '.png' and clear videoAllowed. For example, TryMediaFiles then
            // probes clip + '.png' where it would have probed clip + '.mp4', and a hit leaves
            // isVideo false. The bitwise | evaluates both flags. Forcing imagesOnly true makes
            // wheel requests skip the !imagesOnly-gated probes too.
            if (useWheel | imagesOnly)
            {
                mkvExt = ".png";
                mp4Ext = ".png";
                aviExt = ".png";
                mpegExt = ".png";
                mpgExt = ".png";
                mngExt = ".png";
                extendedExt = ".png";
                imagesOnly = true;
                videoAllowed = false;
                loopFlag = false;
            }
            // The path under construction. Every local helper writes it by capture, so the latest
            // successful probe before a return decides the answer.
            string result = "";
            string imageFolder = "";
            string videoFolder = "";
            // Folder for snap videos; it is filled only from the emulator entry's ak field in the
            // EMU artist switch.
            string snapFolder = "";
            // Index into LauncherState.Entries. FindArtwork may repoint it to item.Track, and the
            // change carries into the retry check because the local function shares this variable.
            int entryIndex = LauncherState.Height;
            if (useIndex)
            {
                entryIndex = index;
            }
            // When false, FindArtwork is skipped on the first pass; the retry step below sets it
            // back to true.
            bool lookUp = true;
            // Applies for ClipIndex 670 when ArrayUtil.ae of the current buffer row's Language
            // against 'http' equals 1. If the file named by that row's Description exists, result
            // is built from item.Description through ArrayUtil.ap. Otherwise, or if the check
            // throws, a background download starts and result stays empty for this call.
            if (AppState.ClipIndex == 670 && ArrayUtil.ae(PlaylistData.ItemBuffer[AppState.GridStep].Language, "http") == 1)
            {
                try
                {
                    if (FileLogHelper.FileExists(PlaylistData.ItemBuffer[AppState.GridStep].Description))
                    {
                        result = ArrayUtil.ap(item.Description, "\\", FileLogHelper.DirectorySeparator);
                    }
                    else
                    {
                        StartCastDownload();
                    }
                }
                catch (Exception)
                {
                    StartCastDownload();
                }
                lookUp = false;
            }
            else
            {
                retried = false;
                // When Converter.g() returns true the call runs as images-only. The extension
                // variables were already chosen above, so the video extensions keep '.mp4' and
                // only the !imagesOnly gates take effect.
                if (Converter.g())
                {
                    imagesOnly = true;
                }
                // ClipIndex 25, 132 and 601 skip the search on the first pass; every other value
                // starts description as an empty string.
                switch (AppState.ClipIndex)
                {
                    case 25:
                    case 132:
                    case 601:
                        lookUp = false;
                        break;
                    default:
                        description = "";
                        break;
                }
            }

            // Runs at most twice: one pass, then one optional retry after item.FullPath is rebuilt
            // from a folder name. Every exit is a break or the Cleared return.
            while (true)
            {
                if (lookUp)
                {
                    int outcome = FindArtwork();
                    // Cleared means the search ended without a match. result is reset, and only
                    // the entry fallback can still fill it. State is published here without
                    // AppState2.bl, so the stored description keeps its earlier value.
                    if (outcome == Cleared)
                    {
                        result = "";
                        if (!string.IsNullOrEmpty(fallbackPath))
                        {
                            result = fallbackPath;
                            isVideo = fallbackIsVideo;
                        }
                        if (!skipState)
                        {
                            AppState.IsSyncBusy = syncBusy;
                            AppState2.bk = isVideo;
                            AppState2.bdv = isSnapVideo;
                            AppState2.bp = isExtended;
                            AppState2.ch = result;
                            AppState2.bw = isTransparent;
                        }
                        return result;
                    }
                    // A stream item with nothing found uses its own address. FullPath is tried
                    // first, then Container. Each is accepted when ArrayUtil.ae of its
                    // ArrayUtil.ah value against 'http' or 'https:' equals 1, and | evaluates both
                    // tests.
                    if (outcome == Fallthrough && string.IsNullOrEmpty(result) & item.Genre == "videostream")
                    {
                        if (ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "http") == 1 | ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "https:") == 1)
                        {
                            result = item.FullPath;
                            isVideo = videoAllowed;
                        }
                        else if (ArrayUtil.ae(ArrayUtil.ah(item.Container), "http") == 1 | ArrayUtil.ae(ArrayUtil.ah(item.Container), "https:") == 1)
                        {
                            result = item.Container;
                            isVideo = videoAllowed;
                        }
                    }
                }
                // The retry applies to EMU-genre items and to the listed list types. && binds
                // tighter than ||, so the first clause reads (EMU genre and the '-|-Last-|-'
                // container).
                if (item.Genre == "[EMU]" && item.Container == "-|-Last-|-" || (listType == 20 || listType == 21 || listType == 2226 || listType == 2224 || listType == 2222 || listType == 2227 || listType == 228 || listType == 2228 || listType == 226 || listType == 224 || listType == 222 || listType == 227 || listType == 220 || listType == 2220 || listType == 1003 || listType == 1004 || listType == 1001 || item.Genre == "[EMU]"))
                {
                    // Retries only when all of these hold: nothing was found, the item isn't MAME,
                    // the entry has bx plus at least one of bz, ca and cb, and no retry has run
                    // yet. The non-short-circuit & evaluates every operand, including the
                    // LauncherState.Entries lookups. So entryIndex has to be in range even when
                    // retried is already true.
                    if (item.Genre != "[MAME]" && string.IsNullOrEmpty(result) & !string.IsNullOrEmpty(LauncherState.Entries[entryIndex].bx) & (!string.IsNullOrEmpty(LauncherState.Entries[entryIndex].bz) | !string.IsNullOrEmpty(LauncherState.Entries[entryIndex].ca) | !string.IsNullOrEmpty(LauncherState.Entries[entryIndex].cb)) & !retried)
                    {
                        retried = true;
                        // For list types 1001, 1003 and 1004 the new name comes from the pending
                        // item's Folder via ArrayUtil.ap. If the item is marked OTHERSYS or
                        // already carries that name, a retry would repeat the same search, so the
                        // loop stops.
                        if (listType == 1001 || listType == 1003 || listType == 1004)
                        {
                            if (item.Artist == "OTHERSYS" || Same(item.FullPath, ArrayUtil.ap(PlaylistData.PendingItem.Folder, ": ", " - ")))
                            {
                                break;
                            }
                            item.FullPath = ArrayUtil.ap(PlaylistData.PendingItem.Folder, ": ", " - ");
                        }
                        else
                        {
                            // Other list types derive the name from the item's own Folder. Rating
                            // and Container get the same value, so the later Rating and Container
                            // probes search that name as well.
                            item.FullPath = ArrayUtil.ap(item.Folder, ": ", " - ");
                        }
                        item.Rating = item.FullPath;
                        item.Container = item.FullPath;
                        lookUp = true;
                        continue;
                    }
                }
                break;
            }

            // The entry fallback is used only when the search left result empty; its video flag
            // replaces isVideo.
            if (!string.IsNullOrEmpty(fallbackPath) & string.IsNullOrEmpty(result))
            {
                result = fallbackPath;
                isVideo = fallbackIsVideo;
            }
            // Publishes the outcome unless skipState is set. FindArtwork reads the same fields
            // back at its start, so calls with skipState neither see nor change this shared state.
            if (!skipState)
            {
                AppState2.bl = description;
                AppState.IsSyncBusy = syncBusy;
                AppState2.bk = isVideo;
                AppState2.bdv = isSnapVideo;
                AppState2.bp = isExtended;
                AppState2.ch = result;
                AppState2.bw = isTransparent;
            }
            return result;

            // Starts at most one background download at a time: if ScanThread already exists it
            // does nothing. The buffer index, URL and target name are read before the thread
            // starts, so a later change to AppState.GridStep does not redirect a running download.
            // The target comes from Description passed through ArrayUtil.ap with '\' and
            // FileLogHelper.DirectorySeparator.
            void StartCastDownload()
            {
                if (ScanThread != null)
                {
                    return;
                }
                int castStep = AppState.GridStep;
                string castUrl = PlaylistData.ItemBuffer[castStep].Language;
                string castFile = ArrayUtil.ap(PlaylistData.ItemBuffer[castStep].Description, "\\", FileLogHelper.DirectorySeparator);
                ScanThread = new Thread(() => DownloadToFile(castUrl, castFile, castStep));
                ScanThread.Start();
                // The 3 ms sleep gives the new thread a chance to start before the caller
                // continues.
                Thread.Sleep(3);
            }

            // Ordinal string equality that treats null as empty, so null and "" compare equal.
            bool Same(string first, string second)
            {
                return (first ?? "") == (second ?? "");
            }

            // Containment test. Both paths are expanded with Path.GetFullPath. The folder gets a
            // trailing separator so that 'C:\A' does not also accept 'C:\AB\x', and case is
            // ignored. An invalid path makes GetFullPath throw, which counts as outside.
            bool InsideFolder(string path, string folder)
            {
                try
                {
                    string root = Path.GetFullPath(folder);
                    if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        root += Path.DirectorySeparatorChar;
                    }
                    return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // The basic probe used throughout. result is set to path only when the file exists and
            // allowed is true; otherwise it is left as it was. Callers chain Found calls with ||,
            // so the first existing candidate wins and the order of a chain is its priority. The
            // existence check runs even when allowed is false.
            bool Found(string path, bool allowed = true)
            {
                if (!FileExistsCheck(path) || !allowed)
                {
                    return false;
                }
                result = path;
                return true;
            }

            // Points both the image and the video search at one folder; a later UseFolder call
            // replaces an earlier one.
            void UseFolder(string folder)
            {
                imageFolder = folder;
                videoFolder = folder;
            }

            // Passes name through ArrayUtil.ap three times, pairing ':', '/' and '\' each with a
            // space, before it becomes a file name under the cover folders.
            string SafeName(string name)
            {
                return ArrayUtil.ap(ArrayUtil.ap(ArrayUtil.ap(name, ":", " "), "/", " "), "\\", " ");
            }

            // Builds a cached thumbnail path for a media file. When name's ArrayUtil.ag value
            // exceeds 70 it is passed through ArrayUtil.aq. When ArrayUtil.ab finds a '.' past
            // position 1 it goes through ArrayUtil.an, and then through ArrayUtil.ah. The file's
            // last-write time is appended as unpadded numbers: year Y, month 3, day 7, hour 9,
            // minute 5 append Y then '3795', then '.png', under MEDIA\THUMBS. A new write time
            // gives a new thumbnail name.
            string ThumbnailPathFor(string name, string file)
            {
                if (ArrayUtil.ag(name) > 70)
                {
                    name = ArrayUtil.aq(name, 70);
                }
                if (ArrayUtil.ab(name, ".") > 1)
                {
                    name = ArrayUtil.an(name, 1, ArrayUtil.ab(name, ".") - 1);
                }
                name = ArrayUtil.ah(name);
                DateTime written = new GameEx.SafeFileInfo(file).LastWriteTime;
                return AppState.DataPath + "\\MEDIA\\THUMBS\\" + name + written.Year + written.Month + written.Day + written.Hour + written.Minute + ".png";
            }

            // Recognises marker items whose FullPath/Container/Artist pair and Folder match one of
            // the listed EmulatorInfo.Record fields. Same lets a null Folder match a null or empty
            // field. A true result makes FindArtwork redirect to the first buffer item.
            bool IsSpecialEntry()
            {
                if (item.FullPath == "CP" && item.Container == "CP" && Same(item.Folder, EmulatorInfo.Record.il))
                {
                    return true;
                }
                if ((item.Container == "Commands" || item.Container == "Manual" || item.Artist == "GAMEMANUAL") && (Same(item.Folder, EmulatorInfo.Record.cm) || Same(item.Folder, EmulatorInfo.Record.cn)))
                {
                    return true;
                }
                if ((Same(item.Folder, EmulatorInfo.Record.jj) || Same(item.Folder, EmulatorInfo.Record.jk)) && (item.Artist == "MUSIC" || item.Artist == "TVAD"))
                {
                    return true;
                }
                if (item.FullPath == "HI" && item.Container == "HI" && Same(item.Folder, EmulatorInfo.Record.he))
                {
                    return true;
                }
                if (item.FullPath == "Fav" && item.Container == "Fav" && (Same(item.Folder, EmulatorInfo.Record.hq) || Same(item.Folder, EmulatorInfo.Record.hr)))
                {
                    return true;
                }
                return item.FullPath == "Other" && item.Container == "Other" && Same(item.Folder, EmulatorInfo.Record.ch);
            }

            // Probes one catalog stem in priority order. First comes an optional leading video
            // (mp4First), then apng/png/jpg images, then '_TRANS' videos, then plain videos, then
            // the mng variant. Video probes are disabled by imagesOnly. It returns true at the
            // first file found, with result holding it.
            bool TryCatalogArt(string stem, bool mp4First)
            {
                if (mp4First && Found(stem + mp4Ext, !imagesOnly))
                {
                    isVideo = videoAllowed;
                    return true;
                }
                if (Found(stem + apngExt) || Found(stem + ".png") || Found(stem + ".jpg"))
                {
                    return true;
                }
                if (Found(stem + "_TRANS" + aviExt, !imagesOnly))
                {
                    isVideo = videoAllowed;
                    isTransparent = true;
                    return true;
                }
                // When skipState is set, this branch still returns true with result filled but
                // leaves isVideo and isTransparent untouched, unlike the '_TRANS' branch above it.
                if (Found(stem + "_TRANS" + mngExt, !imagesOnly))
                {
                    if (!skipState)
                    {
                        isVideo = videoAllowed;
                        syncBusy = loopFlag;
                        isTransparent = true;
                    }
                    return true;
                }
                // With mp4First false, the mp4 name is tried here, after the images. For ClipIndex
                // 1, 3 and 5 a still image therefore beats a video.
                if (Found(stem + aviExt, !imagesOnly) || Found(stem + mpgExt, !imagesOnly) || Found(stem + mpegExt, !imagesOnly) || (!mp4First && Found(stem + mp4Ext, !imagesOnly)))
                {
                    isVideo = videoAllowed;
                    return true;
                }
                if (Found(stem + mngExt, !imagesOnly))
                {
                    if (!skipState)
                    {
                        isVideo = videoAllowed;
                        syncBusy = loopFlag;
                    }
                    return true;
                }
                return false;
            }

            // The same ladder as TryCatalogArt, but with videos tried before images and gif added.
            // With stateGuarded true, the mng branches set flags only when skipState is clear. The
            // default-theme call passes false, so there the flags are set regardless.
            bool TryThemeLogo(string stem, bool stateGuarded)
            {
                if (Found(stem + "_TRANS" + aviExt, !imagesOnly))
                {
                    isVideo = videoAllowed;
                    isTransparent = true;
                    return true;
                }
                if (Found(stem + "_TRANS" + mngExt, !imagesOnly))
                {
                    if (!stateGuarded || !skipState)
                    {
                        isVideo = videoAllowed;
                        syncBusy = loopFlag;
                        isTransparent = true;
                    }
                    return true;
                }
                if (Found(stem + aviExt, !imagesOnly) || Found(stem + mpgExt, !imagesOnly) || Found(stem + mpegExt, !imagesOnly))
                {
                    isVideo = videoAllowed;
                    return true;
                }
                if (Found(stem + mngExt, !imagesOnly))
                {
                    if (!stateGuarded || !skipState)
                    {
                        isVideo = videoAllowed;
                        syncBusy = loopFlag;
                    }
                    return true;
                }
                return Found(stem + gifExt) || Found(stem + apngExt) || Found(stem + ".png") || Found(stem + ".jpg");
            }

            // Probes name in videoFolder for video forms, then in imageFolder for images.
            // videoBlocked disables every video probe. flv, avs, mpg and mng are also disabled by
            // imagesOnly, but the mp4, mkv and avi slots are not. When the extensions were
            // remapped to '.png', images-only calls can therefore still find those names, and
            // videoAllowed keeps isVideo false.
            bool TryMediaFiles(string name)
            {
                string clip = videoFolder + "\\" + name;
                string image = imageFolder + "\\" + name;
                if (Found(clip + ".flv", !imagesOnly && !videoBlocked) || Found(clip + mp4Ext, !videoBlocked) || Found(clip + mkvExt, !videoBlocked) || Found(clip + ".avs", !imagesOnly && !videoBlocked) || Found(clip + aviExt, !videoBlocked) || Found(clip + mpgExt, !imagesOnly && !videoBlocked))
                {
                    isVideo = videoAllowed;
                    return true;
                }
                if (Found(clip + mngExt, !imagesOnly && !videoBlocked))
                {
                    isVideo = videoAllowed;
                    syncBusy = loopFlag;
                    return true;
                }
                return Found(image + gifExt) || Found(image + apngExt) || Found(image + ".png") || Found(image + ".jpg");
            }

            // Like TryMediaFiles, but it goes through ResolveArticlePathChecked with literal
            // extensions, so the extension remapping does not affect it. Each video probe is
            // disabled by imagesOnly or videoBlocked.
            bool TryArticle(string name)
            {
                if (Found(ResolveArticlePathChecked(videoFolder, name, "avi"), !imagesOnly && !videoBlocked) || Found(ResolveArticlePathChecked(videoFolder, name, "mpg"), !imagesOnly && !videoBlocked) || Found(ResolveArticlePathChecked(videoFolder, name, "flv"), !imagesOnly && !videoBlocked) || Found(ResolveArticlePathChecked(videoFolder, name, "mp4"), !imagesOnly && !videoBlocked) || Found(ResolveArticlePathChecked(videoFolder, name, "avs"), !imagesOnly && !videoBlocked))
                {
                    isVideo = videoAllowed;
                    return true;
                }
                return Found(ResolveArticlePathChecked(imageFolder, name, "apng")) || Found(ResolveArticlePathChecked(imageFolder, name, "png")) || Found(ResolveArticlePathChecked(imageFolder, name, "jpg"));
            }

            // Used after Converter.a supplies a path. The extension, passed through ArrayUtil.ah,
            // is compared with mp4Ext and aviExt (both '.mp4', or '.png' when remapped), and a
            // match sets isVideo to videoAllowed. An empty result leaves the flags alone.
            void MarkVideoByExtension()
            {
                if (!string.IsNullOrEmpty(result))
                {
                    string extension = ArrayUtil.ah(Path.GetExtension(result));
                    if (extension == mp4Ext || extension == aviExt)
                    {
                        isVideo = videoAllowed;
                    }
                }
            }

            // When ArrayUtil.ae reports '(' beyond position 1, FullPath is rebuilt from
            // ArrayUtil.an over positions 1 to one before it and passed through ArrayUtil.bkn. The
            // same is then done for '['. Converter.c runs last. Later probes and the retry check
            // in this call see the new name.
            void TrimTitle()
            {
                if (ArrayUtil.ae(item.FullPath, "(") > 1)
                {
                    item.FullPath = ArrayUtil.bkn(ArrayUtil.an(item.FullPath, 1, ArrayUtil.ae(item.FullPath, "(") - 1));
                }
                if (ArrayUtil.ae(item.FullPath, "[") > 1)
                {
                    item.FullPath = ArrayUtil.bkn(ArrayUtil.an(item.FullPath, 1, ArrayUtil.ae(item.FullPath, "[") - 1));
                }
                item.FullPath = Converter.c(item.FullPath);
            }

            // Decides whether snap videos may be searched. It blocks for the listed list types and
            // for 3200–3500. It also blocks when the first buffer item's FullPath comes out empty
            // from ArrayUtil.ap with ' ' and '', or when Geometry isn't initialized; ClipIndex
            // 2011 waives both of these. suppressSnap also blocks. The later checks can only add a
            // block, never remove one.
            bool SnapBlocked()
            {
                bool blocked;
                switch (listType)
                {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 25:
                    case 29:
                    case 60:
                    case 110:
                    case 111:
                    case 113:
                    case 117:
                    case 130:
                    case 131:
                    case 132:
                    case 133:
                    case 134:
                    case 135:
                    case 221:
                    case 225:
                    case 227:
                    case 229:
                    case 304:
                    case 399:
                    case 500:
                    case 501:
                    case 503:
                    case 504:
                    case 570:
                    case 571:
                    case 572:
                    case 573:
                    case 574:
                    case 575:
                    case 576:
                    case 601:
                    case 1001:
                    case 1002:
                    case 1003:
                    case 1004:
                    case 1005:
                    case 2010:
                    case 2014:
                    case 2020:
                    case 2221:
                    case 2225:
                    case 2227:
                        blocked = true;
                        break;
                    default:
                        blocked = listType >= 3200 & listType <= 3500;
                        break;
                }
                if (string.IsNullOrEmpty(ArrayUtil.ap(PlaylistData.ItemBuffer[1].FullPath, " ", "")) & !(AppState.ClipIndex == 2011))
                {
                    blocked = true;
                }
                if (!Geometry.IsInitialized & !(AppState.ClipIndex == 2011))
                {
                    blocked = true;
                }
                if (suppressSnap)
                {
                    blocked = true;
                }
                return blocked;
            }

            // The full search, returning Resolved, Cleared or Fallthrough. It first handles
            // special item kinds (redirects, text rows, addins, logo lists, catalog art,
            // downloads, folder rows), each returning early. Then comes the general path: choose
            // image and video folders from Container, emulator entry and flags, then try snaps,
            // clips, covers, previews, album art and folder probes in that order.
            int FindArtwork()
            {
                try
                {
                    // Starts from the last published state, so result and flags carry over between
                    // calls; with skipState the locals keep their initial values. result may
                    // therefore be non-empty before any probe runs, which matters for the
                    // IsNullOrEmpty(result) checks below.
                    if (!skipState)
                    {
                        syncBusy = AppState.IsSyncBusy;
                        isVideo = AppState2.bk;
                        isExtended = AppState2.bp;
                        result = AppState2.ch;
                        description = AppState2.bl;
                    }
                    // && binds tighter than ||. The item redirects when its Artist is
                    // 'gamebaseextra', or it is '||Rate||' with Folder matching Record.f, or
                    // IsSpecialEntry matches.
                    bool redirect = item.Artist == "gamebaseextra" || item.Artist == "||Rate||" && Same(item.Folder, EmulatorInfo.Record.f) || IsSpecialEntry();
                    // Text rows: some ClipIndex values leave them as they are, and some end the
                    // search with Resolved. The rest, outside 3200–3500, are redirected unless the
                    // whole condition holds: non-empty Rating, Bitrate 90002, Folder equal to the
                    // first buffer item's, grid step 1, entry p set, and ClipIndex 1001, 1003 or
                    // 1004.
                    if (ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "||text||") > 0 || ArrayUtil.ah(item.FullPath) == "---text---")
                    {
                        switch (AppState.ClipIndex)
                        {
                            case 12:
                            case 29:
                            case 229:
                            case 4000:
                            case 4001:
                            case 4002:
                                break;
                            case 8:
                            case 10:
                            case 20:
                            case 81:
                            case 82:
                            case 83:
                            case 84:
                            case 85:
                            case 110:
                            case 112:
                            case 220:
                            case 222:
                            case 224:
                            case 226:
                            case 228:
                            case 300:
                            case 304:
                            case 2220:
                            case 2222:
                            case 2224:
                            case 2226:
                            case 2228:
                                return Resolved;
                            default:
                                if (AppState.ClipIndex < 3200 || AppState.ClipIndex > 3500)
                                {
                                    if (!(!string.IsNullOrEmpty(item.Rating) & item.Bitrate == 90002 & !string.IsNullOrEmpty(item.Folder) & Same(item.Folder, PlaylistData.ItemBuffer[1].Folder) & AppState.GridStep == 1 & LauncherState.Entries[entryIndex].p & (AppState.ClipIndex == 1001 || AppState.ClipIndex == 1003 || AppState.ClipIndex == 1004)))
                                    {
                                        redirect = true;
                                    }
                                }
                                else
                                {
                                    return Resolved;
                                }
                                break;
                        }
                    }
                    // A redirect swaps item for the first buffer item. item is the method's
                    // parameter captured by this local function, so the swap lasts for the rest of
                    // the call, including the retry check and the videostream fallback.
                    if (redirect)
                    {
                        PlaylistData.MediaItem original = item;
                        item = PlaylistData.ItemBuffer[1];
                        redirect = IsSpecialEntry();
                        // & binds tighter than ||. An original containing '||text|' counts
                        // regardless of ClipIndex, while '---TEXT---' counts only for ClipIndex
                        // 1001, 1003 and 1004. Text originals keep the redirect even when the
                        // replacement item isn't special.
                        bool originalIsText = ArrayUtil.ae(ArrayUtil.ah(original.FullPath), "||text|") > 0 || original.FullPath == "---TEXT---" & (AppState.ClipIndex == 1001 || AppState.ClipIndex == 1003 || AppState.ClipIndex == 1004);
                        if (originalIsText)
                        {
                            redirect = true;
                        }
                        // The same ClipIndex-based text rule is applied to the replacement item,
                        // with a slightly different set of values that leave it alone.
                        if (ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "||text|") > 0 || item.FullPath == "---TEXT---")
                        {
                            switch (AppState.ClipIndex)
                            {
                                case 8:
                                case 10:
                                case 11:
                                case 12:
                                case 20:
                                case 81:
                                case 82:
                                case 83:
                                case 84:
                                case 85:
                                case 110:
                                case 112:
                                case 220:
                                case 222:
                                case 224:
                                case 226:
                                case 228:
                                case 229:
                                case 300:
                                case 304:
                                case 2220:
                                case 2222:
                                case 2224:
                                case 2226:
                                case 2228:
                                    break;
                                default:
                                    if (AppState.ClipIndex < 3200 || AppState.ClipIndex > 3500)
                                    {
                                        redirect = true;
                                    }
                                    break;
                            }
                        }
                        // For ClipIndex 1001, 1003 and 1004, a redirect moves to the entry named
                        // by the replacement item's Track and carries on. Otherwise a redirect
                        // ends with Resolved and whatever result was loaded from state, unless
                        // custom art is requested or the original was text.
                        if (redirect & (AppState.ClipIndex == 1001 || AppState.ClipIndex == 1003 || AppState.ClipIndex == 1004))
                        {
                            entryIndex = item.Track;
                        }
                        else if (redirect & !useCustomArt & !originalIsText)
                        {
                            return Resolved;
                        }
                    }
                    // Taken after any redirect, so the published description belongs to the item
                    // actually searched.
                    description = item.Description;
                    // Addin items give a direct path in FullPath. It is used when its ArrayUtil.ag
                    // value exceeds 4 and the file exists, and it is flagged as video for avi,
                    // mp4, mpg or mpeg. An addin without such a file falls through to the checks
                    // below.
                    if (item.Container == "-|-Addin-|-")
                    {
                        if (ArrayUtil.ag(item.FullPath) > 4 && FileExistsCheck(item.FullPath))
                        {
                            result = item.FullPath;
                            string addinExtension = ArrayUtil.ap(ArrayUtil.ah(Path.GetExtension(result)), ".", "");
                            if (addinExtension == "avi" || addinExtension == "mp4" || addinExtension == "mpg" || addinExtension == "mpeg")
                            {
                                isVideo = videoAllowed;
                            }
                            return Resolved;
                        }
                    }
                    else if (listType == 4000 | listType == 4001 | listType == 4002)
                    {
                        if (ArrayUtil.ag(item.Rating) > 4)
                        {
                            if (ArrayUtil.ae(ArrayUtil.ah(item.Rating), "http") == 1)
                            {
                                result = AppState.DataPath + "\\MEDIA\\ADDINCACHE\\PREVIEWLOGOS\\" + ReplaceInvalidChars(item.Rating, "");
                                if (item.Track == 1)
                                {
                                    result += mp4Ext;
                                }
                                else
                                {
                                    result += ".png";
                                }
                            }
                            else
                            {
                                result = item.Rating;
                            }
                            if (item.Track == 1)
                            {
                                isVideo = videoAllowed;
                            }
                        }
                        else
                        {
                            result = "";
                        }
                        // A Rating with neither '/' nor the directory separator is treated as a
                        // logo name. result is reset and looked up in the current theme's LOGOS
                        // folder, then in the default theme's, first as given and then with each
                        // extension. For Rating 'arcade' the first probes are LOGOS\arcade and
                        // LOGOS\arcade.mp4. IsVideoFile then decides the video flag.
                        if (!string.IsNullOrEmpty(item.Rating) && ArrayUtil.ae(item.Rating, "/") <= 0 & ArrayUtil.ae(item.Rating, FileLogHelper.DirectorySeparator) <= 0)
                        {
                            result = "";
                            isVideo = false;
                            string themeLogo = AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + item.Rating;
                            string defaultLogo = AppState.DataPath + "\\THEMES\\Default - Default\\MEDIA\\LOGOS\\" + item.Rating;
                            bool logoFound = Found(themeLogo) || Found(themeLogo + mp4Ext, !imagesOnly) || Found(themeLogo + aviExt, !imagesOnly) || Found(themeLogo + mpgExt) || Found(themeLogo + mpegExt) || Found(themeLogo + gifExt) || Found(themeLogo + apngExt) || Found(themeLogo + ".png")
                                || Found(defaultLogo) || Found(defaultLogo + mp4Ext, !imagesOnly) || Found(defaultLogo + aviExt, !imagesOnly) || Found(defaultLogo + mpgExt) || Found(defaultLogo + mpegExt) || Found(defaultLogo + gifExt) || Found(defaultLogo + apngExt) || Found(defaultLogo + ".png");
                            if (logoFound && IsVideoFile(result))
                            {
                                isVideo = videoAllowed;
                            }
                        }
                        return Resolved;
                    }
                    // ClipIndex 29 shows a rating logo. The order is theme rate.apng, theme
                    // rate.png, then default-theme rate.apng. Finally the default-theme rate.png
                    // path is set without checking that it exists.
                    if (AppState.ClipIndex == 29)
                    {
                        if (!Found(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\rate.apng") && !Found(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\rate.png") && !Found(AppState.DataPath + "\\THEMES\\Default - Default\\MEDIA\\LOGOS\\rate.apng"))
                        {
                            result = AppState.DataPath + "\\THEMES\\Default - Default\\MEDIA\\LOGOS\\rate.png";
                        }
                        return Resolved;
                    }
                    // ClipIndex 229 looks for a logo named by the entry's an value in the theme
                    // LOGOS folder: videos first (skipped in images-only mode), then mng, then
                    // jpg, gif, apng and png. An empty an value returns Resolved with result
                    // unchanged.
                    if (AppState.ClipIndex == 229)
                    {
                        string logoStem = AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + LauncherState.Entries[entryIndex].an;
                        if (!string.IsNullOrEmpty(LauncherState.Entries[entryIndex].an))
                        {
                            if (Found(logoStem + aviExt, !imagesOnly) || Found(logoStem + mp4Ext, !imagesOnly))
                            {
                                isVideo = videoAllowed;
                            }
                            else if (Found(logoStem + mngExt))
                            {
                                isVideo = videoAllowed;
                                syncBusy = loopFlag;
                            }
                            else if (!Found(logoStem + ".jpg") && !Found(logoStem + gifExt) && !Found(logoStem + apngExt))
                            {
                                Found(logoStem + ".png");
                            }
                        }
                        return Resolved;
                    }
                    // ClipIndex 1, 3 and 5 take catalog art from the AppState2.cx folder for items
                    // with a Folder and Track 0. A Folder containing '/' is first tried whole,
                    // through StripInvalidCharsB and ArrayUtil.bkn. It is then tried by the first
                    // element of ArrayUtil.at with '/'. A Folder without '/' gets only that second
                    // try.
                    if (AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5)
                    {
                        if (!string.IsNullOrEmpty(item.Folder) && item.Track == 0 && !string.IsNullOrEmpty(AppState2.cx))
                        {
                            string catalogName = item.Folder;
                            if (ArrayUtil.ae(catalogName, "/") > 0)
                            {
                                catalogName = ArrayUtil.bkn(StripInvalidCharsB(ArrayUtil.bkn(item.Folder)));
                                if (TryCatalogArt(AppState2.cx + "\\" + catalogName, false))
                                {
                                    return Resolved;
                                }
                            }
                            catalogName = ArrayUtil.bkn(StripInvalidCharsB(ArrayUtil.bkn(ArrayUtil.at(item.Folder, "/")[0])));
                            if (TryCatalogArt(AppState2.cx + "\\" + catalogName, false))
                            {
                                return Resolved;
                            }
                        }
                    }
                    // Items with Genre '90349' and '||||=' in Container return the fixed path
                    // 'C:\DATABASESNAP' with no existence check, but only while result is still
                    // empty.
                    if (string.IsNullOrEmpty(result) & item.Genre == "90349" & ArrayUtil.ae(item.Container, "||||=") > 0)
                    {
                        result = "C:\\DATABASESNAP";
                        return Resolved;
                    }
                    // Nothing else applies to ClipIndex 1, 3 and 5, so an unmatched catalog item
                    // ends as Cleared.
                    if (AppState.ClipIndex == 1 || AppState.ClipIndex == 3 || AppState.ClipIndex == 5)
                    {
                        return Cleared;
                    }
                    // Records that the entry's dj folder was tried; this decides which of the two
                    // '90348' checks below can fire.
                    bool searchedEntryArt = false;
                    // These ClipIndex values look for per-entry catalog art in the entry's dj
                    // folder, with video tried first. The name comes from Folder, except for 130,
                    // 131, 133 and 134, which use Container.
                    if (AppState.ClipIndex == 130 || AppState.ClipIndex == 131 || AppState.ClipIndex == 133 || AppState.ClipIndex == 134 || AppState.ClipIndex == 2221 || AppState.ClipIndex == 2223 || AppState.ClipIndex == 2225 || AppState.ClipIndex == 221 || AppState.ClipIndex == 223 || AppState.ClipIndex == 227 || AppState.ClipIndex == 2227 || AppState.ClipIndex == 225)
                    {
                        if (!string.IsNullOrEmpty(item.Folder) && !string.IsNullOrEmpty(LauncherState.Entries[entryIndex].dj))
                        {
                            string entryName = ArrayUtil.bkn(StripInvalidCharsB(ArrayUtil.bkn(item.Folder)));
                            if (AppState.ClipIndex == 130 || AppState.ClipIndex == 131 || AppState.ClipIndex == 133 || AppState.ClipIndex == 134)
                            {
                                entryName = ArrayUtil.bkn(StripInvalidCharsB(ArrayUtil.bkn(item.Container)));
                            }
                            if (TryCatalogArt(LauncherState.Entries[entryIndex].dj + "\\" + entryName, true))
                            {
                                return Resolved;
                            }
                            searchedEntryArt = true;
                        }
                    }
                    // Genre '90348' with '||||=' in Container returns the fixed path. It does so
                    // unconditionally when the entry folder wasn't searched, and only with an
                    // empty result when it was.
                    if (!searchedEntryArt & item.Genre == "90348" & ArrayUtil.ae(item.Container, "||||=") > 0)
                    {
                        result = "C:\\DATABASESNAP";
                        return Resolved;
                    }
                    if (item.Genre == "90348" & ArrayUtil.ae(item.Container, "||||=") > 0 & string.IsNullOrEmpty(result))
                    {
                        result = "C:\\DATABASESNAP";
                        return Resolved;
                    }
                    // Covers list types 570, 571, 572 and 576 when Genre contains '.jpg' past
                    // position 1. Genre is then a remote image name, cached under a fixed MEDIA
                    // subfolder after ArrayUtil.ap with '/' and '-'. InsideFolder rejects any name
                    // whose full path lands outside that folder.
                    if ((listType == 570 || listType == 571 || listType == 572 || listType == 576) & ArrayUtil.ae(item.Genre, ".jpg") > 1)
                    {
                        string netflixFolder = AppState.DataPath + "\\MEDIA\\NETFLIX\\";
                        result = netflixFolder + ArrayUtil.ap(item.Genre, "/", "-");
                        if (!InsideFolder(result, netflixFolder))
                        {
                            result = "";
                        }
                        // The image is fetched only when it isn't cached yet, and result keeps the
                        // path only if the file opens as a Bitmap. Any failure leaves result empty
                        // so the search continues. The title fields are cleared in every case.
                        WebClient client = new WebClient();
                        if (!string.IsNullOrEmpty(result) && !FileExistsCheck(result))
                        {
                            try
                            {
                                client.DownloadFile("http://cdn-0.nflximg.com/images/" + item.Genre, result);
                                try
                                {
                                    Bitmap check = new Bitmap(result);
                                    ResourceReleaser.ReleaseBitmap(ref check);
                                }
                                catch (Exception)
                                {
                                    result = "";
                                }
                            }
                            catch (Exception)
                            {
                                result = "";
                            }
                        }
                        client.Dispose();
                        AppState.CurrentTitle = "";
                        AppState.DisplayName = "";
                        if (!string.IsNullOrEmpty(result))
                        {
                            return Resolved;
                        }
                    }
                    // Category list rows try the theme's LOGOS folder first, then the default
                    // theme's. Resolved is returned either way, leaving result as it was if
                    // neither has a file.
                    if (ArrayUtil.ah(item.FullPath) == "||catlist||" && !string.IsNullOrEmpty(item.Container))
                    {
                        if (TryThemeLogo(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + item.Container, true))
                        {
                            return Resolved;
                        }
                        TryThemeLogo(AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\LOGOS\\" + item.Container, false);
                        return Resolved;
                    }
                    // News items carry a full file path in Genre; it is used if it exists,
                    // otherwise the search ends as Cleared.
                    if (item.Rating == "-|-NEWS-|-" & ArrayUtil.ae(item.Genre, ":\\") > 0)
                    {
                        if (Found(item.Genre))
                        {
                            return Resolved;
                        }
                        return Cleared;
                    }
                    // Custom list logos come from the theme LOGOS folder by item Folder. The order
                    // is plain videos, then mng, then '_TRANS' forms, then still images including
                    // '.jpeg'. Here plain videos outrank transparent ones, the reverse of the logo
                    // loop further down. No match ends as Cleared.
                    if (item.Container == "-|-CUSTOMMAMELIST-|-")
                    {
                        string listStem = AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\" + item.Folder;
                        if (Found(listStem + aviExt, !imagesOnly) || Found(listStem + mpgExt, !imagesOnly) || Found(listStem + mpegExt, !imagesOnly))
                        {
                            isVideo = videoAllowed;
                            return Resolved;
                        }
                        if (Found(listStem + mngExt, !imagesOnly))
                        {
                            isVideo = videoAllowed;
                            syncBusy = loopFlag;
                            return Resolved;
                        }
                        if (Found(listStem + "_TRANS" + aviExt, !imagesOnly))
                        {
                            isVideo = videoAllowed;
                            isTransparent = true;
                            return Resolved;
                        }
                        if (Found(listStem + "_TRANS" + mngExt, !imagesOnly))
                        {
                            isVideo = videoAllowed;
                            isTransparent = true;
                            syncBusy = loopFlag;
                            return Resolved;
                        }
                        if (Found(listStem + gifExt) || Found(listStem + apngExt) || Found(listStem + ".png") || Found(listStem + ".jpg") || Found(listStem + ".jpeg"))
                        {
                            return Resolved;
                        }
                        return Cleared;
                    }
                    // The general path. Precedence makes this (non-blank Folder and (FullPath not
                    // matching ArrayUtil.bn with '|*', or ClipIndex 12)) or the '||typejke||'
                    // marker. Items outside it leave FindArtwork with Fallthrough.
                    if (!string.IsNullOrEmpty(ArrayUtil.ap(item.Folder, " ", "")) && (!ArrayUtil.bn(item.FullPath, "|*") || AppState.ClipIndex == 12) || item.FullPath == "||typejke||")
                    {
                        // Picks the media folder from the item's Container. Unknown containers use
                        // AppState2.cv, except '||typejke||' items, which keep empty folders. The
                        // steps after the switch may override this choice.
                        switch (ArrayUtil.ah(item.Container))
                        {
                            case "cabinet":
                                UseFolder(AppState2.da);
                                break;
                            case "title":
                                UseFolder(AppState.NameSuffix);
                                break;
                            case "panel":
                                UseFolder(AppState.ThemeName);
                                break;
                            case "marquee":
                                UseFolder(AppState2.cu);
                                break;
                            case "cabinet3d":
                                UseFolder(AppState2.db);
                                break;
                            case "flyer":
                                UseFolder(AppState2.cz);
                                break;
                            case "pcb":
                                UseFolder(AppState.FileFilter);
                                break;
                            case "artwork":
                                UseFolder(AppState.OutputFormat);
                                break;
                            case "fav":
                            case "other":
                            case "juke":
                            case "dvd":
                                UseFolder("");
                                break;
                            default:
                                if (item.FullPath != "||typejke||")
                                {
                                    UseFolder(AppState2.cv);
                                }
                                break;
                        }
                        // Custom art from q.v applies to items with Bitrate between 1 and 89999
                        // when useCustomArt is set.
                        if (item.Bitrate > 0 & item.Bitrate < 90000 & useCustomArt & !string.IsNullOrEmpty(q.v))
                        {
                            UseFolder(q.v);
                        }
                        // useTitle is checked first. Once it has replaced AppState2.cv, the
                        // useWheel check no longer matches, so title wins when both are set,
                        // unless AppState.NameSuffix equals AppState2.cv. Container-specific
                        // folders are never replaced here.
                        if (item.FullPath != "||typejke||" & Same(imageFolder, AppState2.cv) & useTitle)
                        {
                            UseFolder(AppState.NameSuffix);
                        }
                        if (item.FullPath != "||typejke||" & Same(imageFolder, AppState2.cv) & useWheel)
                        {
                            UseFolder(AppState.FolderPath);
                        }
                        // Containers matching ArrayUtil.bn with '-|-*' use the theme LOGOS folder,
                        // except the two last-game markers. The wheel override for list types
                        // 3200–3500 and 8, and the list type 120 override, come after it and win.
                        if (ArrayUtil.bn(ArrayUtil.ah(item.Container), "-|-*") && item.Container != "-|-Last-|-" && item.Container != "-|-LASTGAME-|-")
                        {
                            UseFolder(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS");
                        }
                        if (useWheel)
                        {
                            if (listType >= 3200 & listType <= 3500 || listType == 8)
                            {
                                UseFolder(AppState.DataPath + ScreenLayout.ThemeMediaPath + "WHEELLOGOS");
                            }
                        }
                        if (listType == 120)
                        {
                            UseFolder(item.FullPath);
                        }
                        // Applies only when the custom art folder survived all the overrides. If
                        // q.v is itself an existing image file, it is the answer.
                        if (Same(imageFolder, q.v) & item.Bitrate > 0 & item.Bitrate < 90000 & useCustomArt & !string.IsNullOrEmpty(q.v))
                        {
                            UseFolder(q.v);
                            if (FileExistsCheck(q.v) && IsImageFile(q.v))
                            {
                                result = q.v;
                                return Resolved;
                            }
                        }
                        // Emulator and DAPHNE items, and Bitrate 90002 items, may name their
                        // emulator entry in Track. Values from 1 up to
                        // ArrayUtil.bd(LauncherState.Entries) are accepted; others keep the
                        // current entryIndex.
                        if (item.Genre == "[EMU]" | item.Genre == "[DAPHNE]")
                        {
                            if (item.Track > 0 & item.Track <= ArrayUtil.bd(LauncherState.Entries))
                            {
                                entryIndex = item.Track;
                            }
                        }
                        else if (item.Bitrate == 90002 & item.Track > 0 & item.Track <= ArrayUtil.bd(LauncherState.Entries))
                        {
                            entryIndex = item.Track;
                        }
                        // Applies to folders for which ArrayUtil.ae reports '[\] ' at position 1.
                        // A Rating under MEDIA\people is used directly. An http Rating is cached
                        // under MEDIA\UPNP as StripInvalidCharsB(FullPath) plus '.jpg'. Otherwise
                        // the order is folder.apng, folder.png, folder.jpg inside FullPath, then
                        // the theme's folder logo, then the default theme's folder.png path.
                        if (ArrayUtil.ae(item.Folder, "[\\] ") == 1)
                        {
                            if (ArrayUtil.ae(ArrayUtil.ah(item.Rating), ArrayUtil.ah(AppState.DataPath + "\\MEDIA\\people")) > 0)
                            {
                                result = item.Rating;
                                UseFolder(result);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    return Resolved;
                                }
                            }
                            if (ArrayUtil.ae(ArrayUtil.ah(item.Rating), "http") == 1)
                            {
                                // result holds the cache path whatever the download outcome, since
                                // download errors are ignored.
                                string cachedPath = AppState.DataPath + "\\MEDIA\\UPNP\\" + StripInvalidCharsB(item.FullPath) + ".jpg";
                                result = cachedPath;
                                if (!FileLogHelper.FileExists(cachedPath))
                                {
                                    WebClient client = new WebClient();
                                    try
                                    {
                                        client.DownloadFile(item.Rating, cachedPath);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    client.Dispose();
                                }
                            }
                            else if (!Found(item.FullPath + "\\folder.apng") && !Found(item.FullPath + "\\folder.png") && !Found(item.FullPath + "\\folder.jpg"))
                            {
                                UseFolder(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS");
                                if (!Found(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\folder.apng") && !Found(AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS\\folder.png"))
                                {
                                    result = AppState.DataPath + "\\THEMES\\Default - Default\\MEDIA\\LOGOS\\folder.png";
                                }
                            }
                            UseFolder(result);
                            if (!string.IsNullOrEmpty(result))
                            {
                                return Resolved;
                            }
                        }
                        // Emulator-list handling. && binds tighter than ||, so the first clause is
                        // EMU genre with the '-|-Last-|-' container outside wheel mode. The rest
                        // covers the listed list types and any EMU item. MAME items skip the entry
                        // lookup.
                        if (item.Genre == "[EMU]" && item.Container == "-|-Last-|-" && !useWheel || (listType == 20 || listType == 21 || listType == 2226 || listType == 2224 || listType == 2222 || listType == 2227 || listType == 228 || listType == 2228 || listType == 226 || listType == 224 || listType == 222 || listType == 227 || listType == 220 || listType == 2220 || listType == 1003 || listType == 1004 || listType == 1001 || item.Genre == "[EMU]"))
                        {
                            if (item.Genre != "[MAME]")
                            {
                                // The Artist picks which entry folder to use, with a null Artist
                                // treated as ''. 'gamebase' items return their Container as the
                                // path.
                                switch (item.Artist ?? "")
                                {
                                    case "gamebase":
                                        result = item.Container;
                                        return Resolved;
                                    case "":
                                        // With no artist, the entry supplies fallback artwork (ay,
                                        // with video flag az), image folder aw, video folder ax
                                        // (aw when ax is empty) and snap folder ak. When the
                                        // entry's k flag is set, Converter.a supplies the path
                                        // directly and the extension decides the video flag.
                                        fallbackPath = LauncherState.Entries[entryIndex].ay;
                                        fallbackIsVideo = LauncherState.Entries[entryIndex].az;
                                        imageFolder = LauncherState.Entries[entryIndex].aw;
                                        videoFolder = LauncherState.Entries[entryIndex].ax;
                                        if (string.IsNullOrEmpty(videoFolder))
                                        {
                                            videoFolder = imageFolder;
                                        }
                                        snapFolder = LauncherState.Entries[entryIndex].ak;
                                        if (LauncherState.Entries[entryIndex].k)
                                        {
                                            string folderKey = item.Folder;
                                            // For items whose Folder matches Record.hf or hg, the
                                            // pending item's Folder is passed to Converter.a
                                            // instead.
                                            if (Same(folderKey, EmulatorInfo.Record.hf) | Same(folderKey, EmulatorInfo.Record.hg))
                                            {
                                                folderKey = PlaylistData.PendingItem.Folder;
                                            }
                                            result = Converter.a(entryIndex, item.FullPath, folderKey);
                                            MarkVideoByExtension();
                                            return Resolved;
                                        }
                                        break;
                                    case "TITLE":
                                        UseFolder(LauncherState.Entries[entryIndex].co);
                                        break;
                                    case "BOX":
                                        UseFolder(LauncherState.Entries[entryIndex].cj);
                                        break;
                                    case "MARQUEE":
                                        UseFolder(LauncherState.Entries[entryIndex].ck);
                                        break;
                                    case "CART":
                                        UseFolder(LauncherState.Entries[entryIndex].cl);
                                        break;
                                    case "CUSTOMART1":
                                        UseFolder(LauncherState.Entries[entryIndex].ba);
                                        break;
                                    case "CUSTOMART2":
                                        UseFolder(LauncherState.Entries[entryIndex].bb);
                                        break;
                                    case "CUSTOMART3":
                                        UseFolder(LauncherState.Entries[entryIndex].bc);
                                        break;
                                    case "CUSTOMART4":
                                        UseFolder(LauncherState.Entries[entryIndex].bd);
                                        break;
                                    case "CUSTOMART5":
                                        UseFolder(LauncherState.Entries[entryIndex].be);
                                        break;
                                    case "CONTROLS":
                                        UseFolder(LauncherState.Entries[entryIndex].t);
                                        break;
                                    case "INSTRUCTIONS":
                                        UseFolder(LauncherState.Entries[entryIndex].u);
                                        break;
                                    // Any other Artist loads the same entry folders as the empty
                                    // case, but passes item.Folder to Converter.a without the
                                    // hf/hg substitution.
                                    default:
                                        imageFolder = LauncherState.Entries[entryIndex].aw;
                                        fallbackPath = LauncherState.Entries[entryIndex].ay;
                                        fallbackIsVideo = LauncherState.Entries[entryIndex].az;
                                        videoFolder = LauncherState.Entries[entryIndex].ax;
                                        snapFolder = LauncherState.Entries[entryIndex].ak;
                                        if (string.IsNullOrEmpty(videoFolder))
                                        {
                                            videoFolder = LauncherState.Entries[entryIndex].aw;
                                        }
                                        if (LauncherState.Entries[entryIndex].k)
                                        {
                                            result = Converter.a(entryIndex, item.FullPath, item.Folder);
                                            MarkVideoByExtension();
                                            return Resolved;
                                        }
                                        break;
                                }
                                // Entry-level custom art (r set, k clear) points both folders at q
                                // and drops the fallback. If q is itself an existing image file,
                                // it is returned.
                                if (useCustomArt & LauncherState.Entries[entryIndex].r & !LauncherState.Entries[entryIndex].k)
                                {
                                    UseFolder(LauncherState.Entries[entryIndex].q);
                                    fallbackPath = "";
                                    if (FileExistsCheck(LauncherState.Entries[entryIndex].q) && IsImageFile(LauncherState.Entries[entryIndex].q))
                                    {
                                        result = LauncherState.Entries[entryIndex].q;
                                        return Resolved;
                                    }
                                }
                                // Title, wheel and marquee requests swap in the entry's co, cp and
                                // ck folders in that order. With several flags set, the last one
                                // wins: marquee over wheel over title.
                                if (useTitle)
                                {
                                    UseFolder(LauncherState.Entries[entryIndex].co);
                                }
                                if (useWheel)
                                {
                                    UseFolder(LauncherState.Entries[entryIndex].cp);
                                }
                                if (useMarquee)
                                {
                                    UseFolder(LauncherState.Entries[entryIndex].ck);
                                }
                            }
                        }
                        // playItem uses the item's own file as the video unless images-only. The
                        // search continues, but the snap, clip and cover stages below require no
                        // video or no playItem, so this result usually stands.
                        if (playItem && !imagesOnly)
                        {
                            result = item.FullPath;
                            isVideo = videoAllowed;
                        }
                        // Arcade-style lists (list types 9 and 1002, or DAPHNE genre) take folders
                        // from LauncherState by Artist. Title and wheel override in that order,
                        // and the video folder follows the image folder.
                        bool arcadeList = listType == 9 || listType == 1002 || item.Genre == "[DAPHNE]";
                        if (arcadeList)
                        {
                            switch (item.Artist)
                            {
                                case "TITLE":
                                    imageFolder = LauncherState.Rom;
                                    break;
                                case "CABINET":
                                    imageFolder = LauncherState.Theme;
                                    break;
                                case "FLYER":
                                    imageFolder = LauncherState.Profile;
                                    break;
                                case "MARQUEE":
                                    imageFolder = LauncherState.Driver;
                                    break;
                                case "PANEL":
                                    imageFolder = LauncherState.Platform;
                                    break;
                                default:
                                    imageFolder = LauncherState.Version;
                                    break;
                            }
                            if (useTitle)
                            {
                                imageFolder = LauncherState.Rom;
                            }
                            if (useWheel)
                            {
                                imageFolder = LauncherState.Cabinet;
                            }
                            videoFolder = imageFolder;
                            // Custom art from AppState.ArtworkFolder: if it is an existing image
                            // file it is returned; otherwise both folders point at it and the
                            // entry fallback is dropped.
                            if (useCustomArt & !string.IsNullOrEmpty(AppState.ArtworkFolder))
                            {
                                UseFolder(AppState.ArtworkFolder);
                                if (FileExistsCheck(AppState.ArtworkFolder) && IsImageFile(AppState.ArtworkFolder))
                                {
                                    result = AppState.ArtworkFolder;
                                    return Resolved;
                                }
                                fallbackPath = "";
                            }
                        }
                        // Snap videos from AppState2.by, tried only for the default AppState2.cv
                        // folder. They also require that video is wanted and that no title, wheel
                        // or play-item request is active. LauncherState.Status gets the
                        // '||'-joined item details even when AppState2.bo suppresses the probes.
                        // FullPath is tried before Codec.
                        if (!videoBlocked && !string.IsNullOrEmpty(AppState2.by) && Same(imageFolder, AppState2.cv) && !playItem && !useWheel && !useTitle && !imagesOnly)
                        {
                            if (!SnapBlocked())
                            {
                                LauncherState.Status = item.FullPath + "||" + AppState.NameSuffix + "||" + AppState.FolderPath + "||mame||" + item.Codec + "||" + item.Tag;
                                if (!AppState2.bo)
                                {
                                    if (Found(AppState2.by + "\\" + item.FullPath + mp4Ext, !useWheel && !useTitle))
                                    {
                                        isVideo = videoAllowed;
                                        isSnapVideo = true;
                                    }
                                    else if (Found(AppState2.by + "\\" + item.Codec + mp4Ext, !imagesOnly))
                                    {
                                        isVideo = videoAllowed;
                                        isSnapVideo = true;
                                    }
                                }
                            }
                        }
                        // DAPHNE-style snaps from AppState2.bz, tried when the folder is the
                        // default LauncherState.Version one; Status uses the '||daphne||' form.
                        if (arcadeList)
                        {
                            if ((!videoBlocked && !string.IsNullOrEmpty(AppState2.bz) && Same(imageFolder, LauncherState.Version) && !playItem) & !useWheel & !imagesOnly & !useTitle && !imagesOnly)
                            {
                                if (!SnapBlocked())
                                {
                                    LauncherState.Status = item.FullPath + "||" + LauncherState.Rom + "||" + LauncherState.Cabinet + "||daphne||||";
                                    if (!AppState2.bo && Found(AppState2.bz + "\\" + item.FullPath + mp4Ext, !imagesOnly))
                                    {
                                        isVideo = videoAllowed;
                                        isSnapVideo = true;
                                    }
                                }
                            }
                        }
                        // Clip videos from AppState2.bx, tried for the default folder when no snap
                        // video was found. FullPath is probed in flv, mp4, avs and avi forms, then
                        // mng, then the same forms under Codec.
                        if (!videoBlocked && !string.IsNullOrEmpty(AppState2.bx) && Same(imageFolder, AppState2.cv) && !playItem && !isSnapVideo && !imagesOnly)
                        {
                            string clipStem = AppState2.bx + "\\";
                            if (Found(clipStem + item.FullPath + ".flv", !imagesOnly) || Found(clipStem + item.FullPath + mp4Ext, !imagesOnly) || Found(clipStem + item.FullPath + ".avs", !imagesOnly) || Found(clipStem + item.FullPath + aviExt, !imagesOnly))
                            {
                                isVideo = videoAllowed;
                            }
                            else if (Found(clipStem + item.FullPath + mngExt, !imagesOnly))
                            {
                                isVideo = videoAllowed;
                                syncBusy = loopFlag;
                            }
                            else if (!string.IsNullOrEmpty(item.Codec))
                            {
                                if (Found(clipStem + item.Codec + ".flv", !imagesOnly) || Found(clipStem + item.Codec + mp4Ext, !imagesOnly) || Found(clipStem + item.Codec + ".avs", !imagesOnly) || Found(clipStem + item.Codec + aviExt, !imagesOnly))
                                {
                                    isVideo = videoAllowed;
                                }
                                else if (Found(clipStem + item.Codec + mngExt, !imagesOnly))
                                {
                                    isVideo = videoAllowed;
                                    syncBusy = loopFlag;
                                }
                            }
                        }
                        // ClipIndex 399 items whose Description names an existing file use it as a
                        // still image.
                        if (AppState.ClipIndex == 399 & !string.IsNullOrEmpty(item.Description) && FileExistsCheck(item.Description))
                        {
                            result = item.Description;
                            isVideo = false;
                            return Resolved;
                        }
                        // Cover and preview stage, entered when no video was found or video is
                        // blocked. bigImages comes from the first buffer item's Language, and
                        // isHttp marks a web item.
                        if (!isVideo || videoBlocked)
                        {
                            bool bigImages = PlaylistData.ItemBuffer[0].Language == "BIGIMAGES";
                            bool isHttp = ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "http") == 1;
                            bool lookupCover = true;
                            if (!bigImages && listType != 40 && listType != 110 && listType != 114 && listType != 399 && listType != 121 && listType != 2012 && listType != 2013 && !(listType == 410 & (MediaExtensions.ScanRunning || forceThumbnails)) && !(listType == 1005 & (MediaExtensions.ScanRunning || forceThumbnails)) && !(listType == 1005 & (!MediaExtensions.ScanRunning && !forceThumbnails) & item.Container == "BOX") && !isHttp)
                            {
                                lookupCover = ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "https://") == 1;
                            }
                            if (lookupCover & !(listType == 11) & !(listType == 12) & item.Container != "upnppicture" & item.Genre != "videostream")
                            {
                                // Precedence: (scanning disabled and not forced) or any of
                                // images-only, title, wheel, big images, a non-video file or a web
                                // item. In these cases a stored cover is searched before any
                                // preview.
                                if (!MediaExtensions.ScanEnabled && !forceThumbnails || (imagesOnly || useTitle || useWheel || bigImages || !IsVideoFile(item.FullPath) || isHttp))
                                {
                                    if (string.IsNullOrEmpty(result) || !FileExistsCheck(result))
                                    {
                                        if (listType != 410 && listType != 1005)
                                        {
                                            // listedExtension marks files whose ExtensionHasher
                                            // value, wrapped in ';', occurs in
                                            // AppState.LastWarning. For them only an existing
                                            // MEDIA\VIDEOS\<name>.png is accepted, and the other
                                            // cover folders are not searched.
                                            bool listedExtension = false;
                                            if (!isHttp & !(ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "https:/") == 1) && ArrayUtil.ae(AppState.LastWarning, ";" + ArrayUtil.ah(ExtensionHasher(item.FullPath) + ";")) > 0)
                                            {
                                                listedExtension = true;
                                            }
                                            string dvdFolder = AppState.DataPath + "\\MEDIA\\DVD\\";
                                            string upnpFolder = AppState.DataPath + "\\MEDIA\\UPNP\\";
                                            // A non-empty Genre points the DVD probes at the UPNP
                                            // folder as well.
                                            if (!string.IsNullOrEmpty(item.Genre))
                                            {
                                                dvdFolder = AppState.DataPath + "\\MEDIA\\UPNP\\";
                                            }
                                            string coverName;
                                            // Web items are named after their Folder, or after the
                                            // pending item's Folder for the listed Record folders.
                                            // Local files are named after their file name without
                                            // extension. Both go through SafeName.
                                            if (isHttp)
                                            {
                                                if (Same(item.Folder, EmulatorInfo.Record.ik) | Same(item.Folder, EmulatorInfo.Record.ii) | Same(item.Folder, EmulatorInfo.Record.kf) | Same(item.Folder, EmulatorInfo.Record.kg) | Same(item.Folder, EmulatorInfo.Record.kh) | Same(item.Folder, EmulatorInfo.Record.dg))
                                                {
                                                    coverName = SafeName(PlaylistData.PendingItem.Folder);
                                                }
                                                else
                                                {
                                                    coverName = SafeName(item.Folder);
                                                }
                                            }
                                            else
                                            {
                                                coverName = SafeName(Path.GetFileNameWithoutExtension(item.FullPath));
                                            }
                                            result = AppState.DataPath + "\\MEDIA\\VIDEOS\\" + coverName + ".png";
                                            if (listedExtension && !FileLogHelper.FileExists(result))
                                            {
                                                result = "";
                                            }
                                            try
                                            {
                                                // Searches when the VIDEOS png is missing, the item
                                                // is a BOX, or a DVD jpg exists. Order: DVD jpg, DVD
                                                // png, UPNP jpg, UPNP png, BOXART jpg, BOXART png,
                                                // VIDEOS jpg, then a cached thumbnail of the source
                                                // file. Example: a BOX item whose FullPath exists
                                                // and has no DVD art skips the inner search and
                                                // keeps FullPath.
                                                if ((!FileLogHelper.FileExists(result) | item.Container == "BOX" | FileExistsCheck(dvdFolder + coverName + ".jpg")) & !listedExtension)
                                                {
                                                    result = "";
                                                    if (item.Container == "BOX")
                                                    {
                                                        result = item.FullPath;
                                                    }
                                                    if (!FileLogHelper.FileExists(result) | FileExistsCheck(dvdFolder + coverName + ".jpg") | FileExistsCheck(dvdFolder + coverName + ".png"))
                                                    {
                                                        if (FileLogHelper.FileExists(dvdFolder + coverName + ".jpg"))
                                                        {
                                                            result = dvdFolder + coverName + ".jpg";
                                                        }
                                                        else if (FileLogHelper.FileExists(dvdFolder + coverName + ".png"))
                                                        {
                                                            result = dvdFolder + coverName + ".png";
                                                        }
                                                        else if (FileLogHelper.FileExists(upnpFolder + coverName + ".jpg"))
                                                        {
                                                            result = upnpFolder + coverName + ".jpg";
                                                        }
                                                        else if (FileLogHelper.FileExists(upnpFolder + coverName + ".png"))
                                                        {
                                                            result = upnpFolder + coverName + ".png";
                                                        }
                                                        else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + coverName + ".jpg"))
                                                        {
                                                            result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + coverName + ".jpg";
                                                        }
                                                        else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + coverName + ".png"))
                                                        {
                                                            result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + coverName + ".png";
                                                        }
                                                        else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\" + coverName + ".jpg"))
                                                        {
                                                            result = AppState.DataPath + "\\MEDIA\\VIDEOS\\" + coverName + ".jpg";
                                                        }
                                                        else if (item.Container != "BOX")
                                                        {
                                                            if (FileLogHelper.FileExists(item.FullPath))
                                                            {
                                                                string thumbPath = ThumbnailPathFor(coverName, item.FullPath);
                                                                // The thumbnail is used only if it already exists;
                                                                // nothing here creates it.
                                                                result = FileLogHelper.FileExists(thumbPath) ? thumbPath : "";
                                                            }
                                                            else
                                                            {
                                                                result = "";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            result = "";
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                result = "";
                                            }
                                        }
                                    }
                                }
                                // Preview stage. It runs when no usable cover was found (or big
                                // images with clips allowed) and scanning is enabled, forced, or
                                // the item is a BOX. No video or preview block may be set, and the
                                // call must not be images-only. BOX items simply use their own
                                // path.
                                if ((((string.IsNullOrEmpty(result) || bigImages & AppState.IsClipAllowed & !isHttp || !FileExistsCheck(result) & !isHttp) && (MediaExtensions.ScanEnabled || forceThumbnails || item.Container == "BOX")) & !(videoBlocked | previewBlocked | previewBlockedAlt) && !imagesOnly) & (!bigImages || AppState.IsClipAllowed))
                                {
                                    if (item.Container == "BOX")
                                    {
                                        result = item.FullPath;
                                    }
                                    else if ((!(listType == 410) & !(listType == 1005) & MediaExtensions.ScanEnabled || (listType == 410 | listType == 1005) & MediaExtensions.ScanRunning) | forceThumbnails | listType == 110 & MediaExtensions.ScanEnabled)
                                    {
                                        bool playable = true;
                                        if (IsVideoFile(item.FullPath) || listType == 110 & FileExistsCheck(item.FullPath) || isHttp)
                                        {
                                            // Size check, done only when thumbnails aren't forced
                                            // and no scan runs. Files over 7 GB are refused unless
                                            // they are .mp4 up to 12 GB or .mkv up to 20 GB. So a
                                            // 9 GB .avi is refused and a 9 GB .mp4 accepted, while
                                            // a 15 GB .mp4 is refused and a 15 GB .mkv accepted.
                                            // Web items and any error also refuse.
                                            if (!forceThumbnails & !MediaExtensions.ScanRunning)
                                            {
                                                try
                                                {
                                                    if (!isHttp & ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "http:") <= 1 & ArrayUtil.ae(ArrayUtil.ah(item.FullPath), "https:") <= 1)
                                                    {
                                                        GameEx.SafeFileInfo info = new GameEx.SafeFileInfo(item.FullPath);
                                                        // Length in bytes divided three times by 1024 gives
                                                        // the size in units of 1024³ bytes.
                                                        double sizeGb = info.Length / 1024d / 1024d / 1024d;
                                                        if (sizeGb > 7d)
                                                        {
                                                            string sizeExtension = ArrayUtil.ah(Path.GetExtension(item.FullPath));
                                                            if (sizeExtension == ".mp4")
                                                            {
                                                                if (sizeGb > 12d)
                                                                {
                                                                    playable = false;
                                                                }
                                                            }
                                                            else if (sizeExtension == ".mkv")
                                                            {
                                                                if (sizeGb > 20d)
                                                                {
                                                                    playable = false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                playable = false;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        playable = false;
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    playable = false;
                                                }
                                            }
                                            // A playable file becomes its own video preview,
                                            // recorded in previewSet. Otherwise DVD jpg, DVD png
                                            // or VIDEOS jpg art is used, and with none of these
                                            // the search ends Resolved with an empty result.
                                            if (playable)
                                            {
                                                result = item.FullPath;
                                                isVideo = videoAllowed;
                                                previewSet = true;
                                            }
                                            else
                                            {
                                                string plainName = SafeName(Path.GetFileNameWithoutExtension(item.FullPath));
                                                if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\DVD\\" + plainName + ".jpg"))
                                                {
                                                    result = AppState.DataPath + "\\MEDIA\\DVD\\" + plainName + ".jpg";
                                                }
                                                else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\DVD\\" + plainName + ".png"))
                                                {
                                                    result = AppState.DataPath + "\\MEDIA\\DVD\\" + plainName + ".png";
                                                }
                                                else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\" + plainName + ".jpg"))
                                                {
                                                    result = AppState.DataPath + "\\MEDIA\\VIDEOS\\" + plainName + ".jpg";
                                                }
                                                else
                                                {
                                                    result = "";
                                                    return Resolved;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A result for which ArrayUtil.ae finds 'http' at position 1 is
                            // discarded, so a web address isn't handed on as a file.
                            if (ArrayUtil.ae(ArrayUtil.ah(result), "http") == 1)
                            {
                                result = "";
                            }
                            // List types 121, 2012 and 2013 search folder art only when nothing
                            // was found yet; 410 and 1005 skip this search.
                            bool checkFolders = true;
                            if (listType == 121 || listType == 2013 || listType == 2012)
                            {
                                checkFolders = string.IsNullOrEmpty(result);
                            }
                            if (checkFolders & !(listType == 410) & !(listType == 1005))
                            {
                                // Music and folder lists clear the video flag, then look in the
                                // directory held by Rating for folder.jpg, folder.png, album.jpg,
                                // album.png, folder.jpeg and album.jpeg.
                                if (listType == 10 || listType == 121 || listType == 2012 || listType == 2013 || listType == 11 || listType == 12 || listType == 14 || listType == 15 || listType == 16 || listType == 17 || listType == 18)
                                {
                                    bool hasFolderArt = false;
                                    isVideo = false;
                                    if (Found(item.Rating + "\\folder.jpg") || Found(item.Rating + "\\folder.png") || Found(item.Rating + "\\album.jpg") || Found(item.Rating + "\\album.png") || Found(item.Rating + "\\folder.jpeg") || Found(item.Rating + "\\album.jpeg"))
                                    {
                                        hasFolderArt = true;
                                    }
                                    // In list types 121, 2012 and 2013, audio files keep the
                                    // folder art. A file whose ArrayUtil.aq value with 2 equals
                                    // extendedExt is flagged isExtended; any other file drops the
                                    // folder art.
                                    if (listType == 121 || listType == 2012 || listType == 2013)
                                    {
                                        switch (ArrayUtil.aq(ArrayUtil.ah(item.FullPath), 4))
                                        {
                                            case ".m4a":
                                            case ".mp1":
                                            case ".mp2":
                                            case ".mp3":
                                            case ".ogg":
                                            case ".wma":
                                            case ".wav":
                                            case "flac":
                                                break;
                                            default:
                                                if (ArrayUtil.aq(ArrayUtil.ah(item.FullPath), 2) == extendedExt)
                                                {
                                                    isExtended = true;
                                                }
                                                else
                                                {
                                                    result = "";
                                                    hasFolderArt = false;
                                                }
                                                break;
                                        }
                                    }
                                    // These adjustments run in order, and the last one that
                                    // applies wins. ClipIndex 11 and the ClipIndex 12 text row
                                    // turn folder art off, and a ClipIndex 12 item with no
                                    // Extension turns it on. For other ClipIndex values it goes
                                    // off when the current buffer row has a Thumbnail but no
                                    // Extension, and on when the item has neither.
                                    if (AppState.ClipIndex == 11 || AppState.ClipIndex == 12 & AppState.Progress == 1 & item.FullPath == "||TEXT||")
                                    {
                                        hasFolderArt = false;
                                    }
                                    if ((AppState.ClipIndex != 11 && !(AppState.ClipIndex == 12 & AppState.Progress == 1 & item.FullPath == "||TEXT||")) & string.IsNullOrEmpty(item.Extension) & AppState.ClipIndex == 12)
                                    {
                                        hasFolderArt = true;
                                    }
                                    if (!(AppState.ClipIndex == 12) & string.IsNullOrEmpty(PlaylistData.ItemBuffer[AppState.GridStep].Extension) & !string.IsNullOrEmpty(PlaylistData.ItemBuffer[AppState.GridStep].Thumbnail))
                                    {
                                        hasFolderArt = false;
                                    }
                                    if (string.IsNullOrEmpty(item.Thumbnail + item.Extension) & !(AppState.ClipIndex == 12))
                                    {
                                        hasFolderArt = true;
                                    }
                                    // Without folder art, cached album covers under MEDIA\ALBUMS
                                    // are tried in this order: Thumbnail_Extension jpg/png,
                                    // Thumbnail_Container jpg/png (ClipIndex 12 only), Thumbnail
                                    // jpg, Folder jpg (when Thumbnail is empty), Thumbnail png,
                                    // then Folder png.
                                    if (!hasFolderArt & !(listType == 410) & !(listType == 1005))
                                    {
                                        if (!TryAlbum(item.Thumbnail + "_" + item.Extension, ".jpg", true)
                                            && !TryAlbum(item.Thumbnail + "_" + item.Extension, ".png", true)
                                            && !TryAlbum(item.Thumbnail + "_" + item.Container, ".jpg", AppState.ClipIndex == 12)
                                            && !TryAlbum(item.Thumbnail + "_" + item.Container, ".png", AppState.ClipIndex == 12)
                                            && !TryAlbum(item.Thumbnail, ".jpg", true)
                                            && !TryAlbum(item.Folder, ".jpg", string.IsNullOrEmpty(item.Thumbnail))
                                            && !TryAlbum(item.Thumbnail, ".png", true))
                                        {
                                            TryAlbum(item.Folder, ".png", string.IsNullOrEmpty(item.Thumbnail));
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(result))
                                {
                                    return Resolved;
                                }
                            }
                            // List types 410 and 1005 with nothing found look for cover art by
                            // item Folder in DVD and BOXART, then (1005 only) by the pending
                            // item's Folder. Last comes a cached thumbnail named from FullPath
                            // after ArrayUtil.ap with '\', '/', ':' and ' '. This applies with no
                            // active scan and no forced thumbnails, or for .iso and non-video
                            // files.
                            if (listType == 410 & string.IsNullOrEmpty(result) || listType == 1005 & string.IsNullOrEmpty(result))
                            {
                                if (!MediaExtensions.ScanRunning && !forceThumbnails || (ArrayUtil.ah(Path.GetExtension(item.FullPath)) == ".iso" || !IsVideoFile(item.FullPath)))
                                {
                                    if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\DVD\\" + item.Folder + ".jpg"))
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\DVD\\" + item.Folder + ".jpg";
                                    }
                                    else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + item.Folder + ".jpg"))
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + item.Folder + ".jpg";
                                    }
                                    else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + item.Folder + ".png"))
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + item.Folder + ".png";
                                    }
                                    else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\DVD\\" + PlaylistData.PendingItem.Folder + ".jpg") & listType == 1005)
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\DVD\\" + PlaylistData.PendingItem.Folder + ".jpg";
                                    }
                                    else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + PlaylistData.PendingItem.Folder + ".jpg") & listType == 1005)
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + PlaylistData.PendingItem.Folder + ".jpg";
                                    }
                                    else if (FileLogHelper.FileExists(AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + PlaylistData.PendingItem.Folder + ".png") & listType == 1005)
                                    {
                                        result = AppState.DataPath + "\\MEDIA\\VIDEOS\\BOXART\\" + PlaylistData.PendingItem.Folder + ".png";
                                    }
                                    else
                                    {
                                        string thumbName = ArrayUtil.ap(ArrayUtil.ap(ArrayUtil.ap(ArrayUtil.ap(item.FullPath, "\\", ""), "/", ""), ":", ""), " ", "");
                                        if (FileExistsCheck(item.FullPath))
                                        {
                                            string thumbPath = ThumbnailPathFor(thumbName, item.FullPath);
                                            result = FileExistsCheck(thumbPath) ? thumbPath : "";
                                        }
                                        else
                                        {
                                            result = "";
                                        }
                                    }
                                }
                            }
                            // Picture lists, except '[\] ' folders. List type 120 returns
                            // imageFolder, which was set to the item's FullPath earlier. The
                            // others return FullPath when its ArrayUtil.aq value with 4 is a
                            // picture suffix or the item is a UPnP picture.
                            if (listType == 120 || listType == 121 || listType == 2012 || listType == 2013)
                            {
                                if (ArrayUtil.ae(item.Folder, "[\\] ") != 1)
                                {
                                    if (listType == 120)
                                    {
                                        result = imageFolder;
                                    }
                                    else
                                    {
                                        string pictureTail = ArrayUtil.aq(ArrayUtil.ah(item.FullPath), 4);
                                        if (pictureTail == ".png" || pictureTail == "jpeg" || pictureTail == ".bmp" || pictureTail == ".jpg" || pictureTail == ".bmp" || pictureTail == gifExt)
                                        {
                                            result = item.FullPath;
                                        }
                                        else if (item.Container == "upnppicture")
                                        {
                                            result = item.FullPath;
                                        }
                                    }
                                    // Remote pictures go to a fixed TempPicture name in the temp
                                    // folder, after any older copies are deleted. The file is
                                    // first downloaded as .jpg; if that doesn't open as a Bitmap,
                                    // it is downloaded again as .png and checked the same way. If
                                    // neither opens, result stays empty.
                                    if (item.Container == "upnppicture")
                                    {
                                        WebClient client = new WebClient();
                                        try
                                        {
                                            if (FileExistsCheck(GetTempDirectory() + "\\TempPicture.png"))
                                            {
                                                FileLogHelper.DeleteFile(GetTempDirectory() + "\\TempPicture.png");
                                            }
                                            if (FileExistsCheck(GetTempDirectory() + "\\TempPicture.jpg"))
                                            {
                                                FileLogHelper.DeleteFile(GetTempDirectory() + "\\TempPicture.jpg");
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        try
                                        {
                                            client.DownloadFile(item.FullPath, GetTempDirectory() + "\\TempPicture.jpg");
                                            try
                                            {
                                                Bitmap picture = new Bitmap(GetTempDirectory() + "\\TempPicture.jpg");
                                                ResourceReleaser.ReleaseBitmap(ref picture);
                                                result = GetTempDirectory() + "\\TempPicture.jpg";
                                            }
                                            catch (Exception)
                                            {
                                                client.DownloadFile(item.FullPath, GetTempDirectory() + "\\TempPicture.png");
                                                try
                                                {
                                                    Bitmap picture = new Bitmap(GetTempDirectory() + "\\TempPicture.png");
                                                    ResourceReleaser.ReleaseBitmap(ref picture);
                                                    result = GetTempDirectory() + "\\TempPicture.png";
                                                }
                                                catch (Exception)
                                                {
                                                    result = "";
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            result = "";
                                        }
                                        client.Dispose();
                                        AppState.CurrentTitle = "";
                                        AppState.DisplayName = "";
                                        if (!string.IsNullOrEmpty(result))
                                        {
                                            return Resolved;
                                        }
                                    }
                                }
                            }
                            // List type 550 clears both folders so the folder search below is
                            // skipped. It then accepts FullPath if it is an existing image, or
                            // else Container with gif, apng, png or jpg.
                            if (listType == 550)
                            {
                                imageFolder = "";
                                videoFolder = "";
                                result = "";
                                if (IsImageFile(item.FullPath) && FileExistsCheck(item.FullPath))
                                {
                                    result = item.FullPath;
                                }
                                if (!string.IsNullOrEmpty(item.Container) & string.IsNullOrEmpty(result))
                                {
                                    if (!Found(item.Container + gifExt) && !Found(item.Container + apngExt) && !Found(item.Container + ".png") && !Found(item.Container + ".jpg"))
                                    {
                                        result = "";
                                    }
                                }
                            }
                            // Folder search, run only with an image folder whose ArrayUtil.aq
                            // value with 4 (after ArrayUtil.ah) isn't '.zip', and only when
                            // nothing was found yet.
                            if (!string.IsNullOrEmpty(imageFolder) & string.IsNullOrEmpty(result) && ArrayUtil.ah(ArrayUtil.aq(imageFolder, 4)) != ".zip")
                            {
                                // Logo lists use the '-|-' container form, except for the Bitrate
                                // 90002 row that matches the first buffer item.
                                bool logoList = ArrayUtil.bn(ArrayUtil.ah(item.Container), "-|-*") & !(!string.IsNullOrEmpty(item.Rating) & item.Bitrate == 90002 & !string.IsNullOrEmpty(item.Folder) & Same(item.Folder, PlaylistData.ItemBuffer[1].Folder));
                                if (logoList)
                                {
                                    string defaultLogos = AppState.DataPath + "\\themes\\Default - Default\\media\\LOGOS";
                                    // Probes the current logo folder in this order: '_TRANS'
                                    // videos, '_TRANS' mng, plain videos, mng, then images. On a
                                    // miss it moves toward the default theme. Theme LOGOS goes to
                                    // default LOGOS, theme WHEELLOGOS to default WHEELLOGOS, and
                                    // default WHEELLOGOS to default LOGOS. Any other folder stops
                                    // the loop.
                                    while (true)
                                    {
                                        string clip = videoFolder + "\\" + item.FullPath;
                                        string image = imageFolder + "\\" + item.FullPath;
                                        if (Found(clip + "_TRANS" + aviExt, !videoBlocked))
                                        {
                                            isVideo = videoAllowed;
                                            isTransparent = true;
                                        }
                                        else if (Found(clip + "_TRANS" + mngExt, !imagesOnly && !videoBlocked))
                                        {
                                            isVideo = videoAllowed;
                                            syncBusy = loopFlag;
                                            isTransparent = true;
                                        }
                                        else if (Found(clip + ".flv", !imagesOnly && !videoBlocked) || Found(clip + mp4Ext, !videoBlocked) || Found(clip + mkvExt, !videoBlocked) || Found(clip + ".avs", !imagesOnly && !videoBlocked) || Found(clip + aviExt, !videoBlocked) || Found(clip + mpgExt, !imagesOnly && !videoBlocked) || Found(clip + mpegExt, !imagesOnly && !videoBlocked))
                                        {
                                            isVideo = videoAllowed;
                                        }
                                        else if (Found(clip + mngExt, !imagesOnly && !videoBlocked))
                                        {
                                            isVideo = videoAllowed;
                                            syncBusy = loopFlag;
                                        }
                                        else if (!Found(image + gifExt) && !Found(image + apngExt) && !Found(image + ".png"))
                                        {
                                            Found(image + ".jpg");
                                        }
                                        if (!string.IsNullOrEmpty(result))
                                        {
                                            return Resolved;
                                        }
                                        if (string.IsNullOrEmpty(result) && Same(imageFolder, AppState.DataPath + ScreenLayout.ThemeMediaPath + "LOGOS") && !Same(ArrayUtil.ah(ScreenLayout.ThemeMediaPath), ArrayUtil.ah("\\themes\\Default - Default\\media")) && !Same(ArrayUtil.ah(imageFolder), ArrayUtil.ah(defaultLogos)))
                                        {
                                            UseFolder(AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\LOGOS");
                                        }
                                        else if (string.IsNullOrEmpty(result) && Same(imageFolder, AppState.DataPath + ScreenLayout.ThemeMediaPath + "WHEELLOGOS") && !Same(ArrayUtil.ah(ScreenLayout.ThemeMediaPath), ArrayUtil.ah("\\themes\\Default - Default\\media")) && !Same(ArrayUtil.ah(imageFolder), ArrayUtil.ah(defaultLogos)))
                                        {
                                            UseFolder(AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\WHEELLOGOS");
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(result) || !Same(ArrayUtil.ah(imageFolder), ArrayUtil.ah(AppState.DataPath + "\\themes\\Default - Default\\media\\WHEELLOGOS")) || Same(ArrayUtil.ah(imageFolder), ArrayUtil.ah(defaultLogos)))
                                            {
                                                break;
                                            }
                                            UseFolder(AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\LOGOS");
                                        }
                                    }
                                    // Wheel requests for emulator or last-game containers
                                    // (ArrayUtil.bo with '-|-emu*' or '-|-last*') fall back in
                                    // order to emus.apng and emus.png in the theme WHEELLOGOS
                                    // folder, then the same in the default theme. The last path is
                                    // used without checking it.
                                    if (string.IsNullOrEmpty(result) & useWheel & (ArrayUtil.bo(ArrayUtil.ah(item.Container), "-|-emu*") | ArrayUtil.bo(ArrayUtil.ah(item.Container), "-|-last*")))
                                    {
                                        result = AppState.DataPath + ScreenLayout.ThemeMediaPath + "WHEELLOGOS\\emus.apng";
                                        if (!FileExistsCheck(result))
                                        {
                                            result = AppState.DataPath + ScreenLayout.ThemeMediaPath + "WHEELLOGOS\\emus.png";
                                            if (!FileExistsCheck(result))
                                            {
                                                result = AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\WHEELLOGOS\\emus.apng";
                                                if (!FileExistsCheck(result))
                                                {
                                                    result = AppState.DataPath + "\\themes\\Default - Default\\MEDIA\\WHEELLOGOS\\emus.png";
                                                }
                                            }
                                        }
                                        return Resolved;
                                    }
                                }
                                else if (item.Artist == "CONTROLS" && FileExistsCheck(imageFolder))
                                {
                                    result = imageFolder;
                                }
                                else if (item.Artist == "INSTRUCTIONS" && FileExistsCheck(imageFolder))
                                {
                                    result = imageFolder;
                                }
                                else
                                {
                                    // General name-based search. Outside ClipIndex 1001, 1003 and
                                    // 1004, emulator-type items whose entry has p set get their
                                    // title trimmed first. A text row that meets the Bitrate 90002
                                    // condition takes its name from Rating and is trimmed too.
                                    if (entryIndex >= 0 & entryIndex <= ArrayUtil.bd(LauncherState.Entries))
                                    {
                                        if (((item.Genre == "[EMU]" || PlaylistData.ItemStates[AppState.ClipIndex].a || AppState.ClipIndex == 20 || AppState.ClipIndex == 21) && (!string.IsNullOrEmpty(item.FullPath) && string.IsNullOrEmpty(result)) && item.Genre != "[MAME]") & LauncherState.Entries[entryIndex].p & !(AppState.ClipIndex == 1001) & !(AppState.ClipIndex == 1003) & !(AppState.ClipIndex == 1004))
                                        {
                                            TrimTitle();
                                        }
                                        if (ArrayUtil.bn(ArrayUtil.ah(item.FullPath), "||text|*") || item.FullPath == "---TEXT---")
                                        {
                                            if (!string.IsNullOrEmpty(item.Rating) & item.Bitrate == 90002 & !string.IsNullOrEmpty(item.Folder) & Same(item.Folder, PlaylistData.ItemBuffer[1].Folder) & AppState.GridStep == 1 & LauncherState.Entries[entryIndex].p & (AppState.ClipIndex == 1001 || AppState.ClipIndex == 1003 || AppState.ClipIndex == 1004))
                                            {
                                                item.FullPath = item.Rating;
                                                TrimTitle();
                                            }
                                        }
                                    }
                                    // Snap video from the entry's snap folder, tried when video is
                                    // wanted and no title or wheel request is active. Status is
                                    // set from the entry's co, cp and an values. The plain mp4
                                    // name comes first; the article-form path is tried only when
                                    // AppState.IsHighlighted is set.
                                    if ((!imagesOnly && !videoBlocked) & !useTitle & !useWheel & !string.IsNullOrEmpty(snapFolder))
                                    {
                                        if (!SnapBlocked())
                                        {
                                            LauncherState.Status = item.FullPath + "||" + LauncherState.Entries[entryIndex].co + "||" + LauncherState.Entries[entryIndex].cp + "||" + LauncherState.Entries[entryIndex].an + "||||" + item.Tag;
                                            if (!AppState2.bo)
                                            {
                                                if (Found(snapFolder + "\\" + item.FullPath + mp4Ext, !videoBlocked))
                                                {
                                                    isVideo = videoAllowed;
                                                    isSnapVideo = true;
                                                    return Resolved;
                                                }
                                                if (AppState.IsHighlighted && Found(ResolveArticlePathChecked(snapFolder, item.FullPath, "mp4"), !imagesOnly && !videoBlocked))
                                                {
                                                    isVideo = videoAllowed;
                                                    isSnapVideo = true;
                                                    return Resolved;
                                                }
                                            }
                                        }
                                    }
                                    // Media files by FullPath, then by Rating, each falling back
                                    // to the article form for highlighted emulator-type rows.
                                    // TryMediaFiles always runs, and TryArticle runs only after it
                                    // fails. The Rating pass is skipped once result is set.
                                    if (!TryMediaFiles(item.FullPath) && AppState.IsHighlighted)
                                    {
                                        if (item.Genre == "[EMU]" || PlaylistData.ItemStates[AppState.ClipIndex].a || AppState.ClipIndex == 20 || AppState.ClipIndex == 1001 || AppState.ClipIndex == 1003 || AppState.ClipIndex == 1004 || AppState.ClipIndex == 40 || AppState.ClipIndex == 0 || AppState.ClipIndex == 21)
                                        {
                                            if (!string.IsNullOrEmpty(item.FullPath) && string.IsNullOrEmpty(result) && item.Genre != "[MAME]")
                                            {
                                                TryArticle(item.FullPath);
                                            }
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(item.Rating) && string.IsNullOrEmpty(result))
                                    {
                                        if (!TryMediaFiles(item.Rating) && AppState.IsHighlighted)
                                        {
                                            if (item.Genre == "[EMU]" || PlaylistData.ItemStates[AppState.ClipIndex].a || AppState.ClipIndex == 20 || AppState.ClipIndex == 0 || AppState.ClipIndex == 40 || AppState.ClipIndex == 21)
                                            {
                                                TryArticle(item.Rating);
                                            }
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(result))
                                {
                                    return Resolved;
                                }
                                // Outside the emulator list types, and always for MAME, a Codec
                                // name is tried as apng, png, then jpg in the image folder.
                                if (listType != 20 && listType != 21 && listType != 1001 && listType != 1003 && listType != 1004 || item.Genre == "[MAME]")
                                {
                                    if (!string.IsNullOrEmpty(item.Codec))
                                    {
                                        if (!Found(imageFolder + "\\" + item.Codec + apngExt) && !Found(imageFolder + "\\" + item.Codec + ".png"))
                                        {
                                            Found(imageFolder + "\\" + item.Codec + ".jpg");
                                        }
                                    }
                                }
                                // Last resort for emulator lists: the item's Container name goes
                                // through TryMediaFiles and, for highlighted rows, TryArticle.
                                if (string.IsNullOrEmpty(result) && item.Genre != "[MAME]")
                                {
                                    if (listType == 20 || listType == 21 || listType == 222 || listType == 227 || listType == 224 || listType == 226 || listType == 2222 || listType == 2227 || listType == 2228 || listType == 228 || listType == 2224 || listType == 2226 || listType == 220 || listType == 2220 || listType == 1003 || listType == 1004 || listType == 1001 || item.Genre == "[EMU]")
                                    {
                                        if (!string.IsNullOrEmpty(item.Container))
                                        {
                                            if (!TryMediaFiles(item.Container) && AppState.IsHighlighted)
                                            {
                                                if (item.Genre == "[EMU]" || PlaylistData.ItemStates[AppState.ClipIndex].a || AppState.ClipIndex == 20 || AppState.ClipIndex == 0 || AppState.ClipIndex == 40 || AppState.ClipIndex == 21)
                                                {
                                                    TryArticle(item.Container);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged with message and stack trace and clears result. The
                    // method then returns Fallthrough, so the caller still applies the
                    // videostream, retry and fallback steps.
                    FileLogHelper.WriteLogLines(ex.Message);
                    FileLogHelper.WriteLogLines(ex.StackTrace);
                    result = "";
                }
                // Reached when no early return fired. result may still hold a path from a probe
                // that didn't return, such as the snap or clip videos.
                return Fallthrough;
            }

            // Album cover probe under MEDIA\ALBUMS, naming the file with Converter.ckz(key) plus
            // extension. The & evaluates the existence check even when allowed is false, and
            // result is set only when both hold.
            bool TryAlbum(string key, string extension, bool allowed)
            {
                string path = AppState.DataPath + "\\MEDIA\\ALBUMS\\" + Converter.ckz(key) + extension;
                if (!(FileLogHelper.FileExists(path) & allowed))
                {
                    return false;
                }
                result = path;
                return true;
            }
        }
        catch (Exception)
        {
            // An exception outside FindArtwork returns an empty string without publishing state;
            // the finally block still reports a preview.
            return "";
        }
        finally
        {
            if (previewSet)
            {
                // isItemPreview is only ever set to true here, never reset, so a caller that needs
                // a fresh answer has to clear it first.
                isItemPreview = true;
            }
        }
    }

    /// <summary>
    /// Forwards to ResolveArtworkPath with useMarquee, useIndex and suppressSnap false and index 0,
    /// so the emulator entry comes from LauncherState.Height. The five ref flags map in order to
    /// playItemVideo, noVideo, noPreview, noPreviewAlt and isItemPreview. option3 and option4
    /// become useTitle and useWheel, option5 forceThumbnails, option6 useCustomArt and option7
    /// allowExtended.
    /// </summary>
    public static string FormatShareInfo(PlaylistData.MediaItem item, ref bool found1, ref bool found2, ref bool found3, ref bool found4, ref bool found5, bool option1, bool option2, int mode, bool option3, bool option4, bool option5, bool option6, bool option7)
    {
        return ResolveArtworkPath(item, ref found1, ref found2, ref found3, ref found4, ref found5, option1, option2, mode, option3, option4, false, option5, option6, option7, false, 0, false);
    }

    /// <summary>
    /// Background download started by the cast branch. An existing target file ends it at once, and
    /// an error during that check is ignored. Success and failure both clear
    /// AppState2.PendingDownload, set AppState.ZoomLevel to -1 and clear the buffer row's Target. A
    /// failed download also tries to delete the partial file.
    /// </summary>
    public static void DownloadToFile(string url, string fileName, int itemIndex)
    {
        WebClient client;
        try
        {
            if (FileLogHelper.FileExists(fileName))
            {
                return;
            }
        }
        catch (Exception)
        {
        }
        client = new WebClient();
        try
        {
            client.DownloadFile(url, fileName);
            AppState2.PendingDownload = "";
            AppState.ZoomLevel = -1;
            PlaylistData.ItemBuffer[itemIndex].Target = "";
        }
        catch (Exception)
        {
            try
            {
                FileLogHelper.DeleteFile(fileName);
            }
            catch (Exception)
            {
            }
            AppState2.PendingDownload = "";
            AppState.ZoomLevel = -1;
            PlaylistData.ItemBuffer[itemIndex].Target = "";
        }
        // The client is disposed after either outcome.
        client.Dispose();
        client = null;
    }
}

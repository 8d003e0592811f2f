using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

// The online jobs' common parts, the theme picker (views 550, 551, 8788) and the auto update.
public partial class MainForm
{
    /// <summary>
    /// The address a download or upload goes to: the code's own, or, where GameEx.ini's [Online] section names the
    /// address's host (e.g. <c>www.ralverix.example=http://127.0.0.1:8123</c>), that address with the path and query.
    /// </summary>
    internal static string OnlineAddress(string url)
    {
        Uri uri;
        if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            return url;
        }
        string address = AppState.be.a("Online", uri.Host, "");
        return StringCompare.a(address, "", false) == 0 ? url : address.TrimEnd('/') + uri.PathAndQuery;
    }

    /// <summary>Downloads url into the file path, its folder made where missing (a theme's snap, a news image, a store's box art).</summary>
    private void vz(string url, string path)
    {
        path = StringUtil.@as(path, @"\", Logger.cba);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var client = new WebClient())
        {
            client.DownloadFile(OnlineAddress(url), path);
        }
    }

    /// <summary>
    /// The videos of a web page (a store page, a trailer's page) downloaded into folder: the page's .mp4/.webm/.flv
    /// links, each a file there; true when one landed.
    /// </summary>
    private bool wa(string url, string folder)
    {
        int saved = 0;
        foreach (Match link in Regex.Matches(wb(url), "https?://[^\"'\\s<>]+?\\.(?:mp4|webm|flv)", RegexOptions.IgnoreCase))
        {
            vz(link.Value, folder + Logger.cba + saved++ + Path.GetExtension(link.Value));
        }
        return saved > 0;
    }

    /// <summary>
    /// The start's update check (ato): with AutoUpdate on, the update's DATA\AutoUpdate\Config.ini is fetched from
    /// [Online] UpdateURL (the code names no address: none set, nothing is asked); the start and RunLoop read it.
    /// </summary>
    private void FetchUpdateConfig()
    {
        string address = AppState.be.a("Online", "UpdateURL", "");
        if (!BoolParser.dgx(AppState.be.dfz("AutoUpdate", "True")) || StringCompare.a(address, "", false) == 0)
        {
            return;
        }
        try
        {
            fn(AppState.car + @"\DATA\AutoUpdate");
            // Fetched beside it and put in its place at once: the start may be reading the one there.
            string config = StringUtil.@as(AppState.car + @"\DATA\AutoUpdate\Config.ini", @"\", Logger.cba);
            vz(address.TrimEnd('/') + "/Config.ini", config + ".new");
            if (File.Exists(config))
                File.Replace(config + ".new", config, null);
            else
                File.Move(config + ".new", config);
        }
        catch (Exception ex)
        {
            FileHelper.h("Update check failed: " + ex.Message);
        }
    }

    /// <summary>
    /// The auto update (the start with an update waiting, or its dialog confirmed): the archive Config.ini's
    /// [SETTINGS] URL names is downloaded, unpacked with 7za into DATA\AutoUpdate\Files and handed over: its
    /// [SETTINGS] Run program is started and the front end closes. A failed update is logged and not asked again.
    /// </summary>
    private void aq(bool atStart)
    {
        string folder = StringUtil.@as(AppState.car + @"\DATA\AutoUpdate\", @"\", Logger.cba);
        var config = new IniFile2(folder + "Config.ini");
        try
        {
            ll();
            AppState.qr = Resources.DefaultStrings.fn;
            vz(config.a("SETTINGS", "URL", ""), folder + "Update.7z");
            string sevenZip = Logger.dho(AppState.car + @"\7za.exe") ? AppState.car + @"\7za.exe" : "7za";
            using (Process unpack = Process.Start(new ProcessStartInfo(sevenZip, "x -y \"-o" + folder + "Files\" \"" + folder + "Update.7z\"") { UseShellExecute = false, CreateNoWindow = true }))
                unpack.WaitForExit();
            string run = folder + "Files" + Logger.cba + config.a("SETTINGS", "Run", "");
            FileHelper.h("Update unpacked, starting " + run);
            Process.Start(new ProcessStartInfo(run) { WorkingDirectory = AppState.car, UseShellExecute = true });
            base.Close();
        }
        catch (Exception ex)
        {
            FileHelper.h("Auto Update failed: " + ex.Message);
            config.b("SETTINGS", "Update", "False");
            config.dft();
            if (atStart)
                base.Close(); // the start stopped for the update: the next start runs without it
        }
        lo();
    }
}

// The upload's handlers (UploadFormData's TimedWebClient).
public partial class MainForm
{
    /// <summary>The upload's progress, shown as the download's is: "sent MB / total MB".</summary>
    private void dt(object sender, UploadProgressChangedEventArgs e)
    {
        AppState.qs = Math.Round(e.BytesSent / 1048576d, 1) + "MB / " + Math.Round(e.TotalBytesToSend / 1048576d, 1) + "MB";
    }

    /// <summary>The upload ended: its reply (bbl), or the failure (bbn) UploadFormData throws; bbm lets it return.</summary>
    private void du(object sender, UploadStringCompletedEventArgs e)
    {
        if (e.Error != null || e.Cancelled)
            bbn = true;
        else
            bbl = e.Result;
        bbm = true;
    }
}

// MCE export (view 2000, -|-MCEEXPORT-|-).
public partial class MainForm
{
    /// <summary>View 2000's export of the lists to Media Center: RebuildAppList, build B's readable name.</summary>
    private void pi() => RebuildAppList();
}

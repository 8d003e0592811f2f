/*
 * Checks that adding a system profile with a DownloadId fetches the matching emulator from the
 * repository. A local HttpListener on a background thread serves both the repository XML and a zip
 * built in memory. The wizard downloads and unpacks the zip into the [EMUPATH] folder and records
 * its version and folder in RepositoryList.ini.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>The repository list and an emulator download, served by a listener on this machine.</summary>
public class DownloadTests
{
    [Fact]
    public void AddingAProfileDownloadsItsEmulatorFromTheRepositoryAndUnpacksIt()
    {
        using (WizardRun run = new WizardRun())
        using (HttpListener listener = new HttpListener())
        {
            // Binds to port 0 to learn a free port, then releases it for the HttpListener prefix.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(site);
            listener.Start();

            // leaveOpen keeps the stream readable after the archive is disposed; disposing first
            // finishes the zip, so ToArray gets a complete file.
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry("fceux.exe").Open()))
                writer.Write("emulator");
            // Download id 42 matches the profile's DownloadId, and the file URL points back to
            // this listener.
            string list = "<repository><download name=\"FCEUX\" id=\"42\" author=\"someone\" category=\"Emulators\"><description>NES</description>"
                + "<version>2.6</version><file id=\"7\" size=\"100\" url=\"" + site + "fceux.zip\"/></download></repository>";
            // Background, so the serving loop can't keep the test process alive.
            new Thread(() => Serve(listener, zip.ToArray(), list)) { IsBackground = true }.Start();

            string profiles = Path.Combine(run.Folder, "CONFIG", "EMULATORS", "IMPORT-EXPORT");
            Directory.CreateDirectory(profiles);
            // [EMUPATH] is taken from EmuPath1, giving emus/fceux as the unpack folder.
            File.WriteAllLines(Path.Combine(profiles, "NES.ini"), new[] { "[NES]", "TitleText=NES", "DownloadId=42", "WorkingPath=[EMUPATH]/fceux" });
            string emus = Path.Combine(run.Folder, "emus");
            run.WriteIni("SetupWizard", "EmuPath1", emus);
            // Turns off the default-path prompt so the scripted steps aren't interrupted.
            run.WriteIni("SetupWizard", "DefaultPathPrompt", "False");
            run.WriteIni("SetupWizard", "RepositoryUrl", site + "RepositoryList.xml");

            run.Window(new[] { "wait:1500", "System Profile#0", "yes:Download", "button:Add" }, "-sections=Emulators");

            Assert.Equal("emulator", File.ReadAllText(Path.Combine(emus, "fceux", "fceux.exe")));
            Assert.Equal("2.6", run.Ini("42", "Version", "RepositoryList.ini"));
            Assert.Equal(Path.Combine(emus, "fceux"), run.Ini("42", "Folder", "RepositoryList.ini"));
        }
    }

    static void Serve(HttpListener listener, byte[] zip, string list)
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            // GetContext throws once the listener is closed by its using block, which ends the
            // thread.
            try { context = listener.GetContext(); } catch { return; }
            // Any path ending in .zip gets the archive; every other request gets the repository
            // list.
            byte[] body = context.Request.Url.AbsolutePath.EndsWith(".zip") ? zip : System.Text.Encoding.UTF8.GetBytes(list);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}

using System;
using System.Linq;
using System.Text.RegularExpressions;

// Streaming and upload: the upload thread RunLoop starts for a GameExOnline user, and UploadMedia's helpers.
public partial class MainForm
{
    /// <summary>
    /// The upload thread (ValidateEmulators, with a GameExOnline user and password, after PrepareUpload): the hardware
    /// it gathered (memory, processor, screens, adapters), the machine id, stream quality and privacy go as a form to
    /// the online service through UploadFormData (its handlers dt, du), in the form and at the address of the service's
    /// one post that shows them (the rating's "s=&lt;machine id&gt;&amp;..."); the reply or the failure is logged.
    /// </summary>
    private void UploadWorker()
    {
        EmulatorRegistry.HardwareInfo hardware = EmulatorRegistry.Hardware;
        string data = "s=" + EmulatorRegistry.SystemId + "&hardware=1&memory=" + hardware.MemoryMb + "&processor=" + StringUtil.x(hardware.Processor ?? "") +
            "&screens=" + hardware.ScreenCount + "&adapters=" + StringUtil.x(string.Join("|", hardware.GraphicsAdapters ?? new string[0])) +
            "&quality=" + EmulatorRegistry.StreamQuality + "&privacy=" + EmulatorRegistry.Privacy;
        try
        {
            FileHelper.h("Online upload: " + UploadFormData(null, OnlineAddress("https://online.example/pinballxpublish3.aspx"), data));
        }
        catch (Exception ex)
        {
            FileHelper.h("Online upload failed: " + ex.Message);
        }
    }

    /// <summary>UploadMedia's PDF page count: the file's page objects (/Type /Page); 0 when it can't be read.</summary>
    private int ea(string pdf)
    {
        try
        {
            return Regex.Matches(System.IO.File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591)), @"/Type\s*/Page\b").Count;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>The folder UploadMedia looks in for Ghostscript (gs\gs\bin): Program Files (x86), GetProgramFilesX86Path.</summary>
    private string qx() => GetProgramFilesX86Path();

    /// <summary>UploadMedia's ffmpeg title, fit for its quoted -metadata argument: no quotes, backslashes or control characters.</summary>
    private string uq(string title) => new string(title.Where(c => c >= ' ' && c != '"' && c != '\\').ToArray());
}

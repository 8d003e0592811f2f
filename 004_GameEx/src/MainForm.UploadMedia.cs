/*
 * Sends one media item to the stream publishing endpoint as form posts, by one of four paths
 * chosen by EmulatorRegistry.bvw. Comic images are taken from the Unzipped7-Zip folder, resized
 * and posted. PDF pages are rendered by gswin32c and posted as their files appear. A picture is
 * resized and posted once. Anything else is probed by ffmpeg for size, aspect and frame rate, then
 * encoded while the growing output, or its HLS segments and playlist, is posted in pieces.
 * EmulatorRegistry.bvy is both the give-up result and a stop signal, checked before each page or
 * chunk with AppState.lv, AppState.n and an hour check.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;

public partial class MainForm : Form
{
    /// <summary>
    /// Blocks its caller until the stream ends or is given up, because every post is a synchronous
    /// UploadString and every wait is a Thread.Sleep poll. It returns nothing; a failed or stopped
    /// upload shows only as EmulatorRegistry.bvy set to true. Some early returns leave bvy as it
    /// was: a PDF with no counted pages, a logo sized to zero width, and old output cleanup that
    /// throws.
    /// </summary>
    private void UploadMedia()
    {
        // Stays 0 unless the source is fetched over HTTP, where it takes the reply's
        // ContentLength. That property is -1 when the header is absent, which also counts as small
        // in the size test below.
        long contentLength = 0L;
        long bytesDownloaded = 0L;
        // Start time for the stop test. The DateInterval.Hour comparison of this value with
        // StringUtil.bt() ends the upload once it exceeds 5 in either direction, because of the
        // Math.Abs.
        DateTime startTime = StringUtil.bt();
        Stream stream = null;
        string response = "";
        // Never changes from 0, so every len= field sent below reads len=0.
        long totalLength = 0L;
        string postData;
        long chunkSize;
        int bytesRead = 3000;
        // Offset into the encoder's output file that has already been posted. It only grows, by
        // each read's byte count, and the chunk loops compare it with the file's current length.
        int position = 0;
        byte[] buffer;
        // mediaInfo slots: 0 is the sample aspect ratio (default 1.0, from "[SAR a:b]"). Slot 1 is
        // the frame rate, which stays 0 until a " fps," or " tbr," value is read. Slot 2 becomes 1
        // when dts or ac3 audio is seen. Slots 3 and 4 hold the parsed width and height.
        double[] mediaInfo = new double[5];
        mediaInfo[0] = 1.0;
        mediaInfo[1] = 0.0;
        mediaInfo[2] = 0.0;
        // One WebClient serves every post of a run. Its Content-Type is set to form encoding
        // before each post and again after each failed attempt.
        System.Net.WebClient webClient = new System.Net.WebClient();
        // Runs before the branch choice, so every path reads bvv as Launcher.dih returns it
        // whenever the StringUtil.af test for "plugin" gives 1.
        if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "plugin") == 1)
        {
            EmulatorRegistry.bvv = Launcher.dih(EmulatorRegistry.bvv);
        }
        // Kinds other than comic, pdf and picture, including webm, ts and flv, take the ffmpeg
        // path at the end.
        if (StringCompare.a(EmulatorRegistry.bvw, "comic", false) == 0)
        {
            FileHelper.d("COMIC: " + EmulatorRegistry.bvv);
            // The folder is ensured both before and after FileUtil.ac. That way it exists when
            // FileUtil.bf writes into it, whatever ac leaves behind.
            if (!FileHelper.b(FileUtil.ab() + "Unzipped7-Zip"))
            {
                StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
            }
            FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
            if (!FileHelper.b(FileUtil.ab() + "Unzipped7-Zip"))
            {
                StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
            }
            FileUtil.bf(EmulatorRegistry.bvv, FileUtil.ab() + "Unzipped7-Zip");
            // Only names matching *.jpg, *.jpeg or *.png are listed. Any other file in the folder
            // is never posted.
            string[] images = FileUtil.ba(FileUtil.ab() + "Unzipped7-Zip", "*.*", "*.jpg;*.jpeg;*.png", true, false);
            // The code treats StringUtil.bl plus one as the element count, as the log line after
            // the sort shows. A result below zero therefore means no images, and the comic is
            // given up with bvy set before anything is posted.
            if (StringUtil.bl(images) < 0)
            {
                EmulatorRegistry.bvy = true;
                return;
            }
            // Pages are posted in this sorted order, which compares names as text. So page10.jpg
            // comes before page2.jpg, and unpadded numbers go out in that text order.
            Array.Sort(images);
            FileHelper.d(string.Format("COMIC: {0} images", StringUtil.bl(images) + 1));
            // The page-count header is built from the count's decimal text, one byte per character
            // position through StringUtil.s. With 24 images the text is "24" and the buffer holds
            // two bytes.
            string pageCountText = (StringUtil.bl(images) + 1).ToString();
            buffer = new byte[StringUtil.ai(pageCountText) - 1 + 1];
            int pageCountLength = StringUtil.ai(pageCountText);
            for (int index = 1; index <= pageCountLength; index++)
            {
                buffer[index - 1] = (byte)StringUtil.s(StringUtil.aq(pageCountText, index, 1));
            }
            // Every file already in gxonlinesegmented goes through FileHelper.dhl before pages are
            // written there under gxtmpN.png names.
            if (!FileHelper.b(FileUtil.ab() + "gxonlinesegmented"))
            {
                StringUtil.h(FileUtil.ab() + "gxonlinesegmented");
            }
            string[] segmentFiles = FileHelper.a(FileUtil.ab() + "gxonlinesegmented", "*.*");
            for (int fileIndex = 0; fileIndex < segmentFiles.Length; fileIndex++)
            {
                FileHelper.dhl(segmentFiles[fileIndex]);
            }
            // The first post carries the page-count header as gxtmp.pages, with firstdata=1, len=0
            // and an empty filetype, before any page is sent. The PDF path opens with a header
            // post of the same form.
            postData = "s=" + EmulatorRegistry.j + "&status=encode";
            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
            postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
            postData += "&filename=gxtmp.pages";
            postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=";
            int retries = 0;
            response = "";
            // The while test never ends this loop on its own, because response is emptied after
            // each miss. The loop ends through the break when the af test finds "||" in the reply,
            // or through the give-up. A thrown exception leaves response empty, so it counts as a
            // miss. Each miss resets the header and waits 500 ms. The 11th miss sets bvy and
            // returns, so an unreachable endpoint costs 11 posts and about 5 s of sleep. Every
            // later post repeats this pattern.
            while (StringCompare.a(response, "", false) == 0)
            {
                try
                {
                    response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                }
                catch (Exception)
                {
                }
                if (StringUtil.af(response, "||") > 0)
                {
                    break;
                }
                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                retries++;
                response = "";
                if (retries > 10)
                {
                    EmulatorRegistry.bvy = true;
                    return;
                }
                Thread.Sleep(500);
            }
            // Any exception from here on, such as an image that Bitmap cannot open, ends the comic
            // with bvy set. Pages already accepted stay posted.
            try
            {
                int imageCount = StringUtil.bl(images) + 1;
                // Pages are numbered from 1 for the file names while images is indexed from 0,
                // hence images[page - 1].
                for (int page = 1; page <= imageCount; page++)
                {
                    // Stop test made before each page: AppState.lv, AppState.n, bvy set elsewhere,
                    // or the hour check passing 5. The same four conditions guard every later
                    // page, segment and chunk.
                    if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                    {
                        EmulatorRegistry.bvy = true;
                        return;
                    }
                    Bitmap bitmap = new Bitmap(images[page - 1]);
                    // Fits the image to 1920x1080 keeping its shape, and enlarges small images
                    // too. For 3000x4000 the scale is 0.64, but the 2560 height is too tall, so
                    // the scale becomes 1080/4000 = 0.27 and the page is 810x1080. For 800x600 the
                    // scale is 2.4, the 1440 height is too tall, so the scale becomes 1.8 and the
                    // page is 1440x1080.
                    double scale = 1920.0 / (double)bitmap.Width;
                    if ((double)bitmap.Height * scale > 1080.0)
                    {
                        scale = 1080.0 / (double)bitmap.Height;
                    }
                    // Convert.ToInt32 rounds to nearest with halves going to even, so a computed
                    // 1079.5 becomes 1080 and 1078.5 becomes 1078.
                    Bitmap resized = new Bitmap(Convert.ToInt32((double)bitmap.Width * scale), Convert.ToInt32((double)bitmap.Height * scale));
                    Graphics graphics = Graphics.FromImage(resized);
                    // All quality settings are raised before the single DrawImage call, since they
                    // only affect drawing done after they are set.
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    graphics.DrawImage(bitmap, new Rectangle(0, 0, Convert.ToInt32((double)bitmap.Width * scale), Convert.ToInt32((double)bitmap.Height * scale)));
                    ((Image)bitmap).Dispose();
                    // The source is released before the resized copy is saved. The save writes
                    // JPEG data under a .png name. The read-back below and the posted filename
                    // both use that same .png name, so all three must change together.
                    bitmap = null;
                    ((Image)resized).Save(FileUtil.ab() + "gxonlinesegmented\\gxtmp" + page + ".png", ImageFormat.Jpeg);
                    graphics.Dispose();
                    ((Image)resized).Dispose();
                    resized = null;
                    // The file is read whole into a buffer of its exact length (Length - 1 + 1).
                    // FileShare.ReadWrite lets the open succeed even if another handle to the file
                    // is still held.
                    stream = File.Open(FileUtil.ab() + "gxonlinesegmented\\gxtmp" + page + ".png", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                    bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                    stream.Close();
                    // When the read returns no bytes, the post carries only s and status, with no
                    // streamdata or filename fields.
                    postData = "s=" + EmulatorRegistry.j + "&status=encode";
                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    if (bytesRead > 0)
                    {
                        postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                        postData = postData + "&filename=gxtmp" + page + ".png";
                    }
                    retries = 0;
                    response = "";
                    while (StringCompare.a(response, "", false) == 0)
                    {
                        try
                        {
                            response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                        }
                        catch (Exception)
                        {
                        }
                        if (StringUtil.af(response, "||") > 0)
                        {
                            break;
                        }
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        retries++;
                        response = "";
                        if (retries > 10)
                        {
                            EmulatorRegistry.bvy = true;
                            return;
                        }
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception)
            {
                // Setting bvy here ends the comic after whatever pages were already accepted; no
                // further page is attempted.
                EmulatorRegistry.bvy = true;
            }
        }
        else if (StringCompare.a(EmulatorRegistry.bvw, "pdf", false) == 0)
        {
            // ea counts matches of /Type /Page in the file read as Latin-1 text. The \b after Page
            // keeps "/Type /Pages" entries out of the count. A count of 0, from an unreadable file
            // or no matches, skips the whole PDF path and leaves bvy untouched.
            int pageCount = ea(EmulatorRegistry.bvv);
            if (pageCount != 0)
            {
                FileHelper.d("PDF: " + EmulatorRegistry.bvx + "/" + pageCount);
                // The count is written as a line of text to gxtmp.pages in the FileUtil.ab()
                // folder. It is then read back whole, posted as the header and passed to dhl.
                // Unlike the comic header, these bytes are the writer's text with its line ending.
                StreamWriter writer = FileHelper.a(FileUtil.ab() + "gxtmp.pages");
                writer.WriteLine(pageCount.ToString());
                writer.Close();
                writer.Dispose();
                // The renderer runs hidden, without the shell, with AppState.car as its working
                // folder. Once started it works while the header and pages are posted.
                Process renderer = new Process();
                renderer.StartInfo.CreateNoWindow = true;
                renderer.StartInfo.UseShellExecute = false;
                renderer.StartInfo.RedirectStandardOutput = true;
                renderer.StartInfo.WorkingDirectory = AppState.car;
                // gxonlinesegmented is ensured and emptied here, then emptied again just before
                // the renderer starts. So every gxtmpN.png the page loop waits for comes from this
                // render.
                if (!FileHelper.b(FileUtil.ab() + "gxonlinesegmented"))
                {
                    StringUtil.h(FileUtil.ab() + "gxonlinesegmented");
                }
                string[] oldPages = FileHelper.a(FileUtil.ab() + "gxonlinesegmented", "*.*");
                for (int fileIndex = 0; fileIndex < oldPages.Length; fileIndex++)
                {
                    FileHelper.dhl(oldPages[fileIndex]);
                }
                // qx gives the Program Files (x86) folder, so the renderer must be at
                // gs\gs\bin\gswin32c.exe beneath it. If that file is absent, Start throws, and the
                // catch turns the throw into bvy.
                renderer.StartInfo.FileName = Path.Combine(qx(), "gs\\gs\\bin\\gswin32c.exe");
                // Renders pages 1 to pageCount as 24-bit PNG at 160 dpi with anti-aliased text and
                // graphics. The -o pattern with %d names the files gxtmp1.png, gxtmp2.png and so
                // on, matching the 1-based page loop. A letter page of 8.5 by 11 inches comes out
                // at 1360x1760 pixels.
                renderer.StartInfo.Arguments = "-dNOPAUSE -dQUIET -dGraphicsAlphaBits=4 -dTextAlphaBits=4 -dFirstPage=1 -dLastPage=" + pageCount + " -sDEVICE=png16m -r160x160 -o \"" + FileUtil.ab() + "gxonlinesegmented\\gxtmp%d.png\" \"" + EmulatorRegistry.bvv + "\"";
                try
                {
                    string[] stalePages = FileHelper.a(FileUtil.ab() + "gxonlinesegmented", "*.*");
                    for (int fileIndex = 0; fileIndex < stalePages.Length; fileIndex++)
                    {
                        FileHelper.dhl(stalePages[fileIndex]);
                    }
                    // From here the renderer works in parallel. The header post goes first, then
                    // the page loop polls for each output file in order.
                    renderer.Start();
                    stream = File.Open(FileUtil.ab() + "gxtmp.pages", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                    bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                    stream.Close();
                    FileHelper.dhl(FileUtil.ab() + "gxtmp.pages");
                    postData = "s=" + EmulatorRegistry.j + "&status=encode";
                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    if (bytesRead > 0)
                    {
                        postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                        postData += "&filename=gxtmp.pages";
                    }
                    postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=";
                    int retries = 0;
                    response = "";
                    while (StringCompare.a(response, "", false) == 0)
                    {
                        try
                        {
                            response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                        }
                        catch (Exception)
                        {
                        }
                        if (StringUtil.af(response, "||") > 0)
                        {
                            break;
                        }
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        retries++;
                        response = "";
                        // Giving up on the header also stops the renderer. Kill sits in its own
                        // try because the process may already have exited.
                        if (retries > 10)
                        {
                            try
                            {
                                renderer.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            EmulatorRegistry.bvy = true;
                            return;
                        }
                        Thread.Sleep(500);
                    }
                    // Pages are taken strictly in order: page N is not looked at until page N-1
                    // has been posted, however far the renderer has got.
                    for (int page = 1; page <= pageCount; page++)
                    {
                        // Polls every 50 ms while dhm returns false for the page file. On a stop,
                        // the wait ends with the renderer killed and bvy set. It also ends that
                        // way when the renderer has exited and the file is still absent: if ea
                        // counted 10 pages but only 9 files appear, the wait for gxtmp10.png ends
                        // here.
                        while (!FileHelper.dhm(FileUtil.ab() + "gxonlinesegmented\\gxtmp" + page + ".png"))
                        {
                            if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L || (renderer.HasExited && !FileHelper.dhm(FileUtil.ab() + "gxonlinesegmented\\gxtmp" + page + ".png")))
                            {
                                try
                                {
                                    renderer.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                return;
                            }
                            Thread.Sleep(50);
                        }
                        // The stop test is repeated once the file is present, because the wait
                        // loop skips its own test when the file already exists at the first check.
                        if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                        {
                            try
                            {
                                renderer.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            EmulatorRegistry.bvy = true;
                            return;
                        }
                        // The poll only sees that the file exists, not that the renderer has
                        // finished writing it. The fixed 500 ms pause gives the write time before
                        // the whole file is read.
                        Thread.Sleep(500);
                        stream = File.Open(FileUtil.ab() + "gxonlinesegmented\\gxtmp" + page + ".png", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                        bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                        stream.Close();
                        postData = "s=" + EmulatorRegistry.j + "&status=encode";
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        if (bytesRead > 0)
                        {
                            postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                            postData = postData + "&filename=gxtmp" + page + ".png";
                        }
                        retries = 0;
                        response = "";
                        while (StringCompare.a(response, "", false) == 0)
                        {
                            try
                            {
                                response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                            }
                            catch (Exception)
                            {
                            }
                            if (StringUtil.af(response, "||") > 0)
                            {
                                break;
                            }
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            retries++;
                            response = "";
                            if (retries > 10)
                            {
                                try
                                {
                                    renderer.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                return;
                            }
                            Thread.Sleep(500);
                        }
                    }
                }
                catch (Exception)
                {
                    // An exception anywhere in the render-and-post sequence sets bvy; the renderer
                    // is still killed just after.
                    EmulatorRegistry.bvy = true;
                }
                // Reached on every way out of the try except the early returns, and those kill the
                // renderer themselves. Kill throws for a renderer that has already exited, and
                // that throw is ignored.
                try
                {
                    renderer.Kill();
                }
                catch (Exception)
                {
                }
            }
        }
        else if (StringCompare.a(EmulatorRegistry.bvw, "picture", false) == 0)
        {
            // Picture path: one image is resized exactly as comic pages are and saved as gxtmp.jpg
            // in the FileUtil.ab() folder. It is read back, passed to dhl, and sent in a single
            // post that also carries firstdata=1.
            try
            {
                Bitmap bitmap = new Bitmap(EmulatorRegistry.bvv);
                double scale = 1920.0 / (double)bitmap.Width;
                if ((double)bitmap.Height * scale > 1080.0)
                {
                    scale = 1080.0 / (double)bitmap.Height;
                }
                Bitmap resized = new Bitmap(Convert.ToInt32((double)bitmap.Width * scale), Convert.ToInt32((double)bitmap.Height * scale));
                Graphics graphics = Graphics.FromImage(resized);
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                graphics.DrawImage(bitmap, new Rectangle(0, 0, Convert.ToInt32((double)bitmap.Width * scale), Convert.ToInt32((double)bitmap.Height * scale)));
                ((Image)bitmap).Dispose();
                bitmap = null;
                ((Image)resized).Save(FileUtil.ab() + "gxtmp.jpg", ImageFormat.Jpeg);
                graphics.Dispose();
                ((Image)resized).Dispose();
                resized = null;
                stream = File.Open(FileUtil.ab() + "gxtmp.jpg", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                stream.Close();
                FileHelper.dhl(FileUtil.ab() + "gxtmp.jpg");
                int retries = 0;
                response = "";
                postData = "s=" + EmulatorRegistry.j + "&status=encode";
                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                if (bytesRead > 0)
                {
                    postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                    postData += "&filename=gxtmp.jpg";
                }
                postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=";
                while (StringCompare.a(response, "", false) == 0)
                {
                    try
                    {
                        response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                    }
                    catch (Exception)
                    {
                    }
                    if (StringUtil.af(response, "||") > 0)
                    {
                        break;
                    }
                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    retries++;
                    response = "";
                    // Here the give-up breaks instead of returning. Nothing follows in this path,
                    // so the result is the same: bvy is set and the method ends.
                    if (retries > 10)
                    {
                        EmulatorRegistry.bvy = true;
                        break;
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                EmulatorRegistry.bvy = true;
            }
        }
        else
        {
            // probeProcess reads the source's stream details. It is reused below to probe the logo
            // clip for sources without a video size.
            Process probeProcess = new Process();
            // For http sources bvv is adjusted before anything reads it. A fixed fragment string
            // is appended when the af test for "?" is above 1, then StringUtil.@as runs with a
            // space and "%20". Both operands of the single & are always evaluated. The same two
            // steps are applied to any link taken from a short reply below.
            if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http") > 0 & (StringUtil.af(EmulatorRegistry.bvv, "?") > 1))
            {
                EmulatorRegistry.bvv += "#XsZZfQ__WiiPFD.anx";
            }
            if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http") > 0)
            {
                EmulatorRegistry.bvv = StringUtil.@as(EmulatorRegistry.bvv, " ", "%20");
            }
            // An http source is first fetched with a plain GET. A reply whose ContentLength is
            // under 307200 (300 x 1024) is handled as a text page that may name the media link.
            // Because ContentLength is -1 without a header, an unsized reply also takes that path.
            if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http") > 0)
            {
                System.Net.WebResponse webResponse = null;
                try
                {
                    // The user agent is set only when the request is an HttpWebRequest;
                    // WebRequest.Create returns other request types for other schemes.
                    System.Net.WebRequest webRequest = System.Net.WebRequest.Create(EmulatorRegistry.bvv);
                    if (webRequest is System.Net.HttpWebRequest)
                    {
                        ((System.Net.HttpWebRequest)webRequest).UserAgent = "GameEx";
                    }
                    webResponse = webRequest.GetResponse();
                    if (webResponse is System.Net.HttpWebResponse)
                    {
                        _ = ((System.Net.HttpWebResponse)webResponse).LastModified;
                        contentLength = ((System.Net.HttpWebResponse)webResponse).ContentLength;
                    }
                    if (contentLength < 307200L)
                    {
                        Stream responseStream = webResponse.GetResponseStream();
                        BinaryReader binaryReader = new BinaryReader(responseStream);
                        // The reply is copied to TempVideo.txt in the FileUtil.ab() folder and
                        // then read back as text.
                        Stream tempStream = File.Create(FileUtil.ab() + "TempVideo.txt");
                        // contentLength is set to 2049, which is below 307200, so the second size
                        // test after the copy always passes.
                        contentLength = 2049L;
                        // bytesDownloaded starts at 0, so the test 0 + 1 < 1024 admits exactly one
                        // pass. After that pass it is 65536 and the loop stops, so at most 65536
                        // bytes of the reply are kept.
                        while (bytesDownloaded + 1L < 1024L)
                        {
                            byte[] chunk = binaryReader.ReadBytes(65536);
                            bytesDownloaded += 65536L;
                            tempStream.Write(chunk, 0, StringUtil.bl(chunk) + 1);
                        }
                        tempStream.Flush();
                        tempStream.Close();
                        tempStream.Dispose();
                        string tempPath = FileUtil.ab() + "TempVideo.txt";
                        if (contentLength < 307200L)
                        {
                            StreamReader streamReader = FileHelper.dhn(tempPath);
                            response = streamReader.ReadToEnd();
                            streamReader.Close();
                            streamReader.Dispose();
                            response = StringUtil.@as(response, StringUtil.cds, StringUtil.cdp);
                            int linkStart = StringUtil.af(StringUtil.aj(response), "http://");
                            if (linkStart > 0)
                            {
                                // The link ends just before the next StringUtil.cdp found after
                                // its start. When that search gives 1 or less, the link runs to
                                // the end of the reply.
                                int linkEnd = StringUtil.ae(linkStart, response, StringUtil.cdp);
                                if (linkEnd <= 1)
                                {
                                    linkEnd = StringUtil.ai(response);
                                }
                                else
                                {
                                    linkEnd--;
                                }
                                // bvv is replaced by the link, so the probe and encoder below read
                                // that link instead of the page that named it.
                                EmulatorRegistry.bvv = StringUtil.aq(response, linkStart, linkEnd - linkStart);
                                if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http") > 0 & (StringUtil.af(EmulatorRegistry.bvv, "?") > 1))
                                {
                                    EmulatorRegistry.bvv += "#XsZZfQ__WiiPFD.anx";
                                }
                                if (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http") > 0)
                                {
                                    EmulatorRegistry.bvv = StringUtil.@as(EmulatorRegistry.bvv, " ", "%20");
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // A failed request, read or parse is swallowed above, and bvv keeps the value
                    // it had before the fetch. The response is closed in every case.
                    if (webResponse != null)
                    {
                        webResponse.Close();
                    }
                }
            }
            // bvv goes inside double quotes on the ffmpeg command lines below. So when the af test
            // finds a quote in it, StringUtil.@as runs first with the quote and "%22".
            if (StringUtil.af(EmulatorRegistry.bvv, "\"") > 0)
            {
                EmulatorRegistry.bvv = StringUtil.@as(EmulatorRegistry.bvv, "\"", "%22");
            }
            probeProcess.StartInfo.FileName = "ffmpeg.exe";
            probeProcess.StartInfo.WorkingDirectory = AppState.car;
            // The probe copies up to 3 seconds (-t 3) into tmp.mp4, overwriting it (-y). Only the
            // stream listing ffmpeg writes to standard error is used.
            probeProcess.StartInfo.Arguments = "-i \"" + EmulatorRegistry.bvv + "\" -t 3 -y \"" + FileUtil.ab() + "tmp.mp4\"";
            // For the exact source "gdigrab", the input becomes "-f gdigrab -i desktop", ffmpeg's
            // Windows screen capture, so the probe reads the desktop's size.
            if (StringCompare.a(EmulatorRegistry.bvv, "gdigrab", false) == 0)
            {
                probeProcess.StartInfo.Arguments = StringUtil.@as(probeProcess.StartInfo.Arguments, "-i \"" + EmulatorRegistry.bvv + "\"", "-f " + EmulatorRegistry.bvv + " -i desktop");
            }
            probeProcess.StartInfo.UseShellExecute = false;
            probeProcess.StartInfo.RedirectStandardOutput = true;
            probeProcess.StartInfo.CreateNoWindow = true;
            probeProcess.StartInfo.RedirectStandardError = true;
            FileHelper.d(probeProcess.StartInfo.FileName + " " + probeProcess.StartInfo.Arguments);
            // width and height stay 0 when no size is read. A zero width sends the encoder down
            // its audio-only settings.
            bool skipIntro = false;
            int width = 0;
            int height = 0;
            // When the af test for "|" in bvv is above zero, no probe runs. Width then stays 0 and
            // the source is encoded with the audio-only settings.
            if (StringUtil.af(EmulatorRegistry.bvv, "|") <= 0)
            {
                string probeOutput = "";
                try
                {
                    // Standard error is read to its end before WaitForExit, since waiting first
                    // can block once ffmpeg fills the pipe. A failure to start or read leaves
                    // probeOutput empty, which is handled as no video.
                    probeProcess.Start();
                    try
                    {
                        probeOutput = probeProcess.StandardError.ReadToEnd();
                        probeProcess.WaitForExit();
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
                if (StringUtil.af(StringUtil.aj(probeOutput), "mpegts ") > 0 && (StringUtil.af(StringUtil.aj(EmulatorRegistry.bvv), "http://") == 1))
                {
                    skipIntro = true;
                }
                // Each "x" after "video: " is tried as a size separator. The four int.Parse calls
                // demand digits two places on either side; a miss throws, is caught, and the next
                // "x" is tried. The width is the digits back to the preceding space, up to 6
                // places. The height is the digits forward to a space or comma, also up to 6
                // places. For "Video: h264 (High), yuv420p, 1280x720, 25 fps," this gives 1280 by
                // 720.
                if (StringUtil.af(StringUtil.aj(probeOutput), "video: ") > 1)
                {
                    int sizePosition = StringUtil.af(StringUtil.aj(probeOutput), "video: ") + 1;
                    sizePosition = StringUtil.ae(sizePosition, StringUtil.aj(probeOutput), "x");
                    bool sizeFound = false;
                    while (sizePosition > 0)
                    {
                        if (sizePosition > 7)
                        {
                            try
                            {
                                int.Parse(StringUtil.aq(probeOutput, sizePosition - 1, 1));
                                int.Parse(StringUtil.aq(probeOutput, sizePosition + 1, 1));
                                int.Parse(StringUtil.aq(probeOutput, sizePosition - 2, 1));
                                int.Parse(StringUtil.aq(probeOutput, sizePosition + 2, 1));
                                int firstStart = sizePosition;
                                int lastStart = sizePosition - 6;
                                for (int start = firstStart; start >= lastStart; start += -1)
                                {
                                    if (StringCompare.a(StringUtil.aq(probeOutput, start, 1), " ", false) == 0)
                                    {
                                        // start is moved past the space before the width is cut,
                                        // so "1280" is taken without its leading blank; sizeFound
                                        // then ends every enclosing scan.
                                        start++;
                                        width = int.Parse(StringUtil.aq(probeOutput, start, sizePosition - start));
                                        int firstEnd = sizePosition;
                                        int lastEnd = sizePosition + 6;
                                        for (int end = firstEnd; end <= lastEnd; end++)
                                        {
                                            if (StringCompare.a(StringUtil.aq(probeOutput, end, 1), " ", false) == 0 || StringCompare.a(StringUtil.aq(probeOutput, end, 1), ",", false) == 0)
                                            {
                                                sizePosition++;
                                                height = int.Parse(StringUtil.aq(probeOutput, sizePosition, end - sizePosition));
                                                sizeFound = true;
                                                break;
                                            }
                                        }
                                        if (sizeFound)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            if (sizeFound)
                            {
                                break;
                            }
                            sizePosition = StringUtil.ae(sizePosition + 1, StringUtil.aj(probeOutput), "x");
                        }
                    }
                }
                // A width without a height is dropped, so a half-parsed size counts as no video.
                if (height == 0)
                {
                    width = 0;
                }
                mediaInfo[3] = width;
                mediaInfo[4] = height;
                // Sample aspect ratio: the value after "[SAR " up to the next space is used. For
                // example, 8:9 becomes 8/9 = 0.889 in slot 0. The "0" prefixes let an empty side
                // read as 0 instead of throwing.
                if (StringUtil.af(probeOutput, "[SAR ") > 3)
                {
                    int sarStart = StringUtil.af(probeOutput, "[SAR ") + 1;
                    sarStart = StringUtil.ae(sarStart, probeOutput, " ");
                    if (sarStart >= 1)
                    {
                        sarStart++;
                        while (StringCompare.a(StringUtil.aq(probeOutput, sarStart, 1), " ", false) == 0)
                        {
                            sarStart++;
                        }
                        int sarEnd = StringUtil.ae(sarStart, probeOutput, " ");
                        if (sarEnd > sarStart)
                        {
                            string sar = StringUtil.aq(probeOutput, sarStart, sarEnd - sarStart);
                            if (StringUtil.af(sar, ":") > 0)
                            {
                                string[] sarParts = StringUtil.ax(sar, ":");
                                mediaInfo[0] = Convert.ToDouble("0" + sarParts[0]) / Convert.ToDouble("0" + sarParts[1]);
                            }
                        }
                    }
                }
                // Frame rate: the code walks back from " fps," over spaces, then back to the
                // previous space, and takes the number in between, so "29.97 fps," gives 29.97.
                // Without " fps," the same walk is made before " tbr,". A value that fails to
                // convert leaves slot 1 unchanged.
                if (StringUtil.af(probeOutput, " fps,") > 3)
                {
                    int rateStart = StringUtil.af(probeOutput, " fps,") - 1;
                    while (StringCompare.a(StringUtil.aq(probeOutput, rateStart, 1), " ", false) == 0)
                    {
                        rateStart--;
                    }
                    int rateEnd = rateStart + 1;
                    while (StringCompare.a(StringUtil.aq(probeOutput, rateStart, 1), " ", false) != 0)
                    {
                        rateStart--;
                    }
                    rateStart++;
                    try
                    {
                        double frameRate = Convert.ToDouble(StringUtil.aq(probeOutput, rateStart, rateEnd - rateStart));
                        mediaInfo[1] = frameRate;
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (StringUtil.af(probeOutput, " tbr,") > 3)
                {
                    int rateStart = StringUtil.af(probeOutput, " tbr,") - 1;
                    while (StringCompare.a(StringUtil.aq(probeOutput, rateStart, 1), " ", false) == 0)
                    {
                        rateStart--;
                    }
                    int rateEnd = rateStart + 1;
                    while (StringCompare.a(StringUtil.aq(probeOutput, rateStart, 1), " ", false) != 0)
                    {
                        rateStart--;
                    }
                    rateStart++;
                    try
                    {
                        double frameRate = Convert.ToDouble(StringUtil.aq(probeOutput, rateStart, rateEnd - rateStart));
                        mediaInfo[1] = frameRate;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Slot 2 is set to 1 when the listing shows dts or ac3 audio.
                if (StringUtil.af(StringUtil.aj(probeOutput), "audio: dts") > 0 || StringUtil.af(StringUtil.aj(probeOutput), "audio: ac3") > 0)
                {
                    mediaInfo[2] = 1.0;
                }
            }
            Process encoderProcess = new Process();
            encoderProcess.StartInfo.FileName = "ffmpeg.exe";
            encoderProcess.StartInfo.WorkingDirectory = AppState.car;
            // The default keyframe interval is 60 frames, two seconds at the 30 fps the encoder is
            // held to when no size or rate is known.
            int keyframeInterval = 60;
            string frameRateOption = "";
            if (width > 0)
            {
                // Height is divided by the sample aspect ratio before scaling. A 720x480 frame
                // with SAR 8:9 becomes 720x540, and the 640 fit then gives 640x480.
                if (mediaInfo[0] != 0.0)
                {
                    height = Convert.ToInt32((double)height / mediaInfo[0]);
                }
                // Fits within 640x480 keeping the shape. For 1920x1080 the scale is 640/1920 =
                // 0.333 and the height 360, giving 640x360. For 1000x1000 the scale is 0.64, the
                // 640 height is too tall, so the scale becomes 0.48 and the size 480x480.
                double scale = 640.0 / (double)width;
                if ((double)height * scale > 480.0)
                {
                    scale = 480.0 / (double)height;
                }
                // Desktop capture fits 1280x720 instead. A 1920x1080 screen gives 1280x720. A
                // 1280x1024 screen gives a scale of 1.0, the 1024 height is too tall, so the scale
                // becomes 720/1024 = 0.703 and the size 900x720. The 720.1 bound leaves slack for
                // rounding in the 16:9 case.
                if (StringCompare.a(EmulatorRegistry.bvv, "gdigrab", false) == 0)
                {
                    scale = 1280.0 / (double)width;
                    if ((double)height * scale > 720.1)
                    {
                        scale = 720.0 / (double)height;
                    }
                }
                width = Convert.ToInt32((double)width * scale);
                height = Convert.ToInt32((double)height * scale);
                // Both sides are stepped down to even numbers, which yuv420p needs for its halved
                // chroma planes. An odd 427 gives 213.5 against a rounded 214, so it drops to 426.
                while (Convert.ToInt32((double)width / 2.0) != (double)width / 2.0)
                {
                    width--;
                }
                while (Convert.ToInt32((double)height / 2.0) != (double)height / 2.0)
                {
                    height--;
                }
                // The keyframe interval is two seconds of frames at the probed rate: 25 fps gives
                // 50, and 23.976 rounds to 24 and gives 48. Rates above 30, such as 59.94, are
                // capped with -r 30 and an interval of 60.
                keyframeInterval = Convert.ToInt32(mediaInfo[1]) * 2;
                if (mediaInfo[1] > 30.0)
                {
                    frameRateOption = " -r 30";
                    keyframeInterval = 60;
                }
            }
            else
            {
                // Without a video size, the output is held to 30 fps with a 60-frame interval.
                frameRateOption = " -r 30";
                keyframeInterval = 60;
            }
            FileHelper.d(EmulatorRegistry.bvv + " " + width + "x" + height + " " + mediaInfo[1].ToString());
            // Output name by kind: gxtmp.webm for webm, the gxonlinesegmented\gxtmp prefix for ts,
            // and gxtmp.mp4 for everything else, flv included.
            string outputPath = FileUtil.ab() + "gxtmp.mp4";
            if (StringCompare.a(EmulatorRegistry.bvw, "webm", false) == 0)
            {
                outputPath = FileUtil.ab() + "gxtmp.webm";
            }
            if (StringCompare.a(EmulatorRegistry.bvw, "ts", false) == 0)
            {
                if (!FileHelper.b(FileUtil.ab() + "gxonlinesegmented"))
                {
                    StringUtil.h(FileUtil.ab() + "gxonlinesegmented");
                }
                // For ts, the HLS muxer writes gxtmp.m3u8 and numbers its segments from the same
                // base, gxtmp0.ts, gxtmp1.ts and so on. The segment loop below expects those
                // names.
                outputPath = FileUtil.ab() + "gxonlinesegmented\\gxtmp";
            }
            bool firstChunk = true;
            // fileType goes with the first post of the stream. It becomes "audio" when no video
            // size was found.
            string fileType = "video";
            StringUtil.bc();
            StringUtil.bc();
            string title = "";
            int titleLength = 0;
            // The title is built from 61 characters, one per pass while titleLength goes from 0 to
            // 60, each from StringUtil.v of StringUtil.bd() times 254. uq then drops control
            // characters, quotes and backslashes so the text stays inside its quoted -metadata
            // argument.
            do
            {
                title += StringUtil.v(Convert.ToInt32(StringUtil.bd() * 254f));
                titleLength++;
            }
            while (titleLength <= 60);
            title = "-metadata title=\"" + uq(title) + "\"";
            string scaleOption = "";
            string audioBitrateOption = " -ab 64000";
            // -re makes ffmpeg read the input at its playing speed. The output therefore grows at
            // about real time, and the chunk poster below keeps pace with it.
            string inputOptions = "-re ";
            // The -g value only reaches the webm command; the other command forms do not include
            // keyframeOption.
            string keyframeOption = " -g " + keyframeInterval;
            string extraInput = "";
            // With no video size the source is handled as audio: 128 kbit/s audio instead of 64,
            // no -g, no forced rate, and the logo clip from AppState.car\MEDIA added as a second
            // input.
            if (width == 0)
            {
                keyframeOption = "";
                fileType = "audio";
                frameRateOption = "";
                audioBitrateOption = " -ab 128000";
                encoderProcess.StartInfo.Arguments = "-i \"" + EmulatorRegistry.bvv + "\" -f mp4 -strict experimental -bufsize 3000k -flags +global_header -movflags frag_keyframe+empty_moov -ac 2 -ar 44100 -acodec aac -ab 128000" + frameRateOption + " -vcodec libx264 -preset veryfast -crf 31 -y \"" + outputPath + "\" -f flv -strict experimental -bufsize 3000k -flags +global_header -movflags frag_keyframe+empty_moov -ac 2 -ar 44100 -acodec aac -ab 128000" + frameRateOption + " -vcodec libx264 -preset veryfast -crf 31 -y \"" + outputPath + ".flv\"";
                extraInput = " -i \"" + AppState.car + "\\MEDIA\\gameex logo.mp4\"";
                inputOptions = "";
                // Except for ts, the logo is probed like a source, so its size, shape and rate set
                // the scale filter and keyframe interval.
                if (StringCompare.a(EmulatorRegistry.bvw, "ts", false) != 0)
                {
                    probeProcess.StartInfo.FileName = "ffmpeg.exe";
                    probeProcess.StartInfo.WorkingDirectory = AppState.car;
                    // No output is named, so ffmpeg only lists the logo's streams on standard
                    // error and exits.
                    probeProcess.StartInfo.Arguments = "-i \"" + AppState.car + "\\MEDIA\\gameex logo.mp4\"";
                    probeProcess.StartInfo.UseShellExecute = false;
                    probeProcess.StartInfo.RedirectStandardOutput = true;
                    probeProcess.StartInfo.CreateNoWindow = true;
                    probeProcess.StartInfo.RedirectStandardError = true;
                    if (StringUtil.af(EmulatorRegistry.bvv, "|") <= 0)
                    {
                        string logoOutput = "";
                        try
                        {
                            probeProcess.Start();
                            try
                            {
                                logoOutput = probeProcess.StandardError.ReadToEnd();
                                probeProcess.WaitForExit();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        catch (Exception)
                        {
                        }
                        if (StringUtil.af(StringUtil.aj(logoOutput), "video: ") > 1)
                        {
                            int sizePosition = StringUtil.af(StringUtil.aj(logoOutput), "video: ") + 1;
                            sizePosition = StringUtil.ae(sizePosition, StringUtil.aj(logoOutput), "x");
                            bool sizeFound = false;
                            while (sizePosition > 0)
                            {
                                if (sizePosition > 7)
                                {
                                    try
                                    {
                                        int.Parse(StringUtil.aq(logoOutput, sizePosition - 1, 1));
                                        int.Parse(StringUtil.aq(logoOutput, sizePosition + 1, 1));
                                        int.Parse(StringUtil.aq(logoOutput, sizePosition - 2, 1));
                                        int.Parse(StringUtil.aq(logoOutput, sizePosition + 2, 1));
                                        int firstStart = sizePosition;
                                        int lastStart = sizePosition - 6;
                                        for (int start = firstStart; start >= lastStart; start += -1)
                                        {
                                            if (StringCompare.a(StringUtil.aq(logoOutput, start, 1), " ", false) == 0)
                                            {
                                                start++;
                                                width = int.Parse(StringUtil.aq(logoOutput, start, sizePosition - start));
                                                int firstEnd = sizePosition;
                                                int lastEnd = sizePosition + 6;
                                                for (int end = firstEnd; end <= lastEnd; end++)
                                                {
                                                    // Unlike the source parse, the logo's height ends
                                                    // only at a space, not at a comma.
                                                    if (StringCompare.a(StringUtil.aq(logoOutput, end, 1), " ", false) == 0)
                                                    {
                                                        sizePosition++;
                                                        height = int.Parse(StringUtil.aq(logoOutput, sizePosition, end - sizePosition));
                                                        sizeFound = true;
                                                        break;
                                                    }
                                                }
                                                if (sizeFound)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if (sizeFound)
                                    {
                                        break;
                                    }
                                    sizePosition = StringUtil.ae(sizePosition + 1, StringUtil.aj(logoOutput), "x");
                                }
                            }
                        }
                        // The logo parse fills width, height and mediaInfo just as the source
                        // parse did, replacing the zero size that chose this path.
                        if (height == 0)
                        {
                            width = 0;
                        }
                        mediaInfo[3] = width;
                        mediaInfo[4] = height;
                        if (StringUtil.af(logoOutput, "[SAR ") > 3)
                        {
                            int sarStart = StringUtil.af(logoOutput, "[SAR ") + 1;
                            sarStart = StringUtil.ae(sarStart, logoOutput, " ");
                            if (sarStart >= 1)
                            {
                                sarStart++;
                                while (StringCompare.a(StringUtil.aq(logoOutput, sarStart, 1), " ", false) == 0)
                                {
                                    sarStart++;
                                }
                                int sarEnd = StringUtil.ae(sarStart, logoOutput, " ");
                                if (sarEnd > sarStart)
                                {
                                    string sar = StringUtil.aq(logoOutput, sarStart, sarEnd - sarStart);
                                    if (StringUtil.af(sar, ":") > 0)
                                    {
                                        string[] sarParts = StringUtil.ax(sar, ":");
                                        mediaInfo[0] = Convert.ToDouble("0" + sarParts[0]) / Convert.ToDouble("0" + sarParts[1]);
                                    }
                                }
                            }
                        }
                        if (StringUtil.af(logoOutput, " fps,") > 3)
                        {
                            int rateStart = StringUtil.af(logoOutput, " fps,") - 1;
                            while (StringCompare.a(StringUtil.aq(logoOutput, rateStart, 1), " ", false) == 0)
                            {
                                rateStart--;
                            }
                            int rateEnd = rateStart + 1;
                            while (StringCompare.a(StringUtil.aq(logoOutput, rateStart, 1), " ", false) != 0)
                            {
                                rateStart--;
                            }
                            rateStart++;
                            try
                            {
                                double frameRate = Convert.ToDouble(StringUtil.aq(logoOutput, rateStart, rateEnd - rateStart));
                                mediaInfo[1] = frameRate;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (StringUtil.af(logoOutput, " tbr,") > 3)
                        {
                            int rateStart = StringUtil.af(logoOutput, " tbr,") - 1;
                            while (StringCompare.a(StringUtil.aq(logoOutput, rateStart, 1), " ", false) == 0)
                            {
                                rateStart--;
                            }
                            int rateEnd = rateStart + 1;
                            while (StringCompare.a(StringUtil.aq(logoOutput, rateStart, 1), " ", false) != 0)
                            {
                                rateStart--;
                            }
                            rateStart++;
                            try
                            {
                                double frameRate = Convert.ToDouble(StringUtil.aq(logoOutput, rateStart, rateEnd - rateStart));
                                mediaInfo[1] = frameRate;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (StringUtil.af(StringUtil.aj(logoOutput), "audio: dts") > 0 || StringUtil.af(StringUtil.aj(logoOutput), "audio: ac3") > 0)
                        {
                            mediaInfo[2] = 1.0;
                        }
                    }
                    // Slot 0 holds the logo's aspect ratio when its listing has a [SAR] entry.
                    // Otherwise it holds whatever the source probe left there.
                    if (mediaInfo[0] != 0.0)
                    {
                        height = Convert.ToInt32((double)height / mediaInfo[0]);
                    }
                    // logoScale stays 0 when no logo width was read. That turns both sides into 0,
                    // and the width test below then ends the method without posting anything and
                    // without touching bvy.
                    double logoScale = 0.0;
                    if (width > 0)
                    {
                        logoScale = 640.0 / (double)width;
                    }
                    if ((double)height * logoScale > 480.0)
                    {
                        logoScale = 480.0 / (double)height;
                    }
                    width = Convert.ToInt32((double)width * logoScale);
                    height = Convert.ToInt32((double)height * logoScale);
                    while (Convert.ToInt32((double)width / 2.0) != (double)width / 2.0)
                    {
                        width--;
                    }
                    while (Convert.ToInt32((double)height / 2.0) != (double)height / 2.0)
                    {
                        height--;
                    }
                    keyframeInterval = Convert.ToInt32(mediaInfo[1]) * 2;
                    if (mediaInfo[1] > 30.0)
                    {
                        frameRateOption = " -r 30";
                        keyframeInterval = 60;
                    }
                    if (width <= 0)
                    {
                        return;
                    }
                    // The logo's fitted size becomes the scale filter: a 1920x1080 logo gives "
                    // -vf scale=640:360".
                    scaleOption = " -vf scale=" + width + ":" + height;
                }
            }
            else
            {
                // Video sources are scaled to the even, fitted size worked out from the probe.
                scaleOption = " -vf scale=" + width + ":" + height;
            }
            string maxRateOption = "";
            if (skipIntro)
            {
                inputOptions += "-ss 6 ";
            }
            // Desktop capture output is held at 20 fps, overriding any rate chosen above.
            if (StringCompare.a(EmulatorRegistry.bvv, "gdigrab", false) == 0)
            {
                frameRateOption = " -r 20";
            }
            // The mp4 and flv commands differ only in the -f container. Quality is -crf 34 minus
            // EmulatorRegistry.k, so k = 4 gives 30, a lower value and better quality.
            // frag_keyframe+empty_moov make the mp4 readable while it is still being written,
            // which the chunk poster depends on.
            if (StringCompare.a(EmulatorRegistry.bvw, "flv", false) == 0)
            {
                encoderProcess.StartInfo.Arguments = inputOptions + "-i \"" + EmulatorRegistry.bvv + "\"" + extraInput + scaleOption + maxRateOption + " -f flv -strict experimental -movflags frag_keyframe+empty_moov -ac 2 -ar 44100 -acodec aac" + audioBitrateOption + " -vcodec libx264" + frameRateOption + " -preset veryfast -pix_fmt yuv420p -crf " + (34 - EmulatorRegistry.k) + " -y \"" + outputPath + "\"";
            }
            else
            {
                encoderProcess.StartInfo.Arguments = inputOptions + "-i \"" + EmulatorRegistry.bvv + "\"" + extraInput + scaleOption + maxRateOption + " -f mp4 -strict experimental -movflags frag_keyframe+empty_moov -ac 2 -ar 44100 -acodec aac" + audioBitrateOption + " -vcodec libx264" + frameRateOption + " -preset veryfast -pix_fmt yuv420p -crf " + (34 - EmulatorRegistry.k) + " -y \"" + outputPath + "\"";
            }
            // webm replaces the command with libvpx video and libvorbis audio, -crf 22 minus k,
            // and the -g interval. The webm command does not use audioBitrateOption.
            if (StringCompare.a(EmulatorRegistry.bvw, "webm", false) == 0)
            {
                encoderProcess.StartInfo.Arguments = inputOptions + "-i \"" + EmulatorRegistry.bvv + "\"" + extraInput + scaleOption + maxRateOption + " -f webm -cpu-used 3 -deadline good -avoid_negative_ts 1" + keyframeOption + " -crf " + (22 - EmulatorRegistry.k) + " -c:v libvpx" + frameRateOption + " -c:a libvorbis -ac 2 -ar 44100 -pix_fmt yuv420p -y \"" + outputPath + "\"";
            }
            // ts replaces the command with an HLS one that cuts 5-second segments. It drops the
            // logo input and restores -re, so an audio-only ts source gets no scale filter and no
            // second input.
            if (StringCompare.a(EmulatorRegistry.bvw, "ts", false) == 0)
            {
                extraInput = "";
                inputOptions = "-re ";
                encoderProcess.StartInfo.Arguments = inputOptions + "-i \"" + EmulatorRegistry.bvv + "\"" + extraInput + scaleOption + maxRateOption + " -ac 2 -ar 44100 -strict experimental -bufsize 3000k -acodec aac" + audioBitrateOption + " -vcodec libx264" + frameRateOption + " -preset veryfast -pix_fmt yuv420p -crf " + (34 - EmulatorRegistry.k) + " -f hls -hls_time 5 -y \"" + outputPath + ".m3u8\"";
            }
            if (StringCompare.a(EmulatorRegistry.bvv, "gdigrab", false) == 0)
            {
                Version version = Environment.OSVersion.Version;
                if (version.Major >= 6 & version.Minor > 1)
                {
                    probeProcess.StartInfo.FileName = "hardgrab.exe";
                }
                // Desktop capture swaps the quoted input for "-f gdigrab -i desktop -framerate 10"
                // and strips the audio options, one Replace per command form, plus -re. In the mp4
                // form, " -ac 2 -ar 44100 -acodec aac -ab 64000" is removed as a whole. In the ts
                // form, the first match and then " -acodec aac" are removed, leaving "-bufsize
                // 3000k -ab 64000".
                encoderProcess.StartInfo.Arguments = (encoderProcess.StartInfo.Arguments.Replace("-i \"" + EmulatorRegistry.bvv + "\"", "-f " + EmulatorRegistry.bvv + " -i desktop -framerate 10").Replace(" -c:a libvorbis -ac 2 -ar 44100", "").Replace(" -ac 2 -ar 44100 -acodec aac" + audioBitrateOption, "").Replace(" -ac 2 -ar 44100 -strict experimental", "")
                    .Replace(" -acodec aac", "")
                    .Replace("-re ", ""));
            }
            FileHelper.d("ffmpeg.exe " + encoderProcess.StartInfo.Arguments);
            encoderProcess.StartInfo.UseShellExecute = false;
            encoderProcess.StartInfo.CreateNoWindow = true;
            // Old output from an earlier run is cleared first, because the wait below treats the
            // file's presence as the encoder having started. A throw here ends the method without
            // setting bvy.
            try
            {
                if (FileHelper.dhm(outputPath))
                {
                    FileHelper.dhl(outputPath);
                }
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                if (FileHelper.dhm(outputPath + ".flv"))
                {
                    FileHelper.dhl(outputPath + ".flv");
                }
            }
            catch (Exception)
            {
                return;
            }
            // For ts, every file in gxonlinesegmented is cleared so no old segment or playlist is
            // taken for new output.
            if (StringCompare.a(EmulatorRegistry.bvw, "ts", false) == 0)
            {
                try
                {
                    string[] oldSegments = FileHelper.a(FileUtil.ab() + "gxonlinesegmented", "*.*");
                    for (int fileIndex = 0; fileIndex < oldSegments.Length; fileIndex++)
                    {
                        FileHelper.dhl(oldSegments[fileIndex]);
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
            FileHelper.d(encoderProcess.StartInfo.Arguments);
            encoderProcess.Start();
            // Segment names follow the HLS numbering: currentSegment is the next one to post and
            // nextSegment the one after it.
            int segmentIndex = 0;
            string currentSegment = outputPath + segmentIndex + ".ts";
            string nextSegment = outputPath + (segmentIndex + 1) + ".ts";
            firstChunk = true;
            if (StringCompare.a(EmulatorRegistry.bvw, "ts", false) == 0)
            {
                // Waits for the first segment in 100 ms steps, at most about 200 of them (roughly
                // 20 s), stopping early when the encoder exits. On a stop, the encoder is killed
                // (Kill is tried twice, around vq(1600)), outputPath is passed to dhl, and bvy is
                // set. Every later stop in this path does the same.
                int waitCount = 0;
                while (!FileHelper.dhm(currentSegment))
                {
                    Thread.Sleep(100);
                    if (encoderProcess.HasExited)
                    {
                        break;
                    }
                    if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                    {
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            FileHelper.dhl(outputPath);
                        }
                        catch (Exception)
                        {
                        }
                        EmulatorRegistry.bvy = true;
                        return;
                    }
                    waitCount++;
                    if (waitCount > 200)
                    {
                        break;
                    }
                }
                // If no first segment appeared, nothing is posted, and the cleanup after this
                // block kills a still running encoder and sets bvy.
                if (FileHelper.dhm(currentSegment))
                {
                    // While the encoder runs, a segment is posted only once the next one exists.
                    // The HLS muxer opens a new segment file after finishing the one before, so
                    // the presence of N+1 shows that N is complete. At most one segment is posted
                    // per pass.
                    while (!encoderProcess.HasExited)
                    {
                        if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                        {
                            try
                            {
                                encoderProcess.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            vq(1600);
                            try
                            {
                                encoderProcess.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            vq(1600);
                            try
                            {
                                FileHelper.dhl(outputPath);
                            }
                            catch (Exception)
                            {
                            }
                            EmulatorRegistry.bvy = true;
                            return;
                        }
                        if (FileHelper.dhm(nextSegment))
                        {
                            FileHelper.d("Uploading: " + currentSegment);
                            bytesRead = 0;
                            // The segment is read whole and passed to dhl before it is posted, so
                            // a failed post cannot resend it.
                            stream = File.Open(currentSegment, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                            bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                            stream.Close();
                            try
                            {
                                FileHelper.dhl(currentSegment);
                            }
                            catch (Exception)
                            {
                            }
                            currentSegment = nextSegment;
                            segmentIndex++;
                            nextSegment = outputPath + (segmentIndex + 1) + ".ts";
                            chunkSize = 51200L;
                            postData = "s=" + EmulatorRegistry.j + "&status=encode";
                            int retries = 0;
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            if (bytesRead > 0)
                            {
                                postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                                // segmentIndex has already moved on, so segmentIndex - 1 names the
                                // file just read. Reading gxtmp0.ts leaves the index at 1, and the
                                // file is posted as gxtmp0.ts.
                                postData = postData + "&filename=gxtmp" + (segmentIndex - 1) + ".ts";
                                // Only the very first post of the stream carries firstdata=1, len
                                // and the filetype. firstChunk is cleared by whichever post goes
                                // first, segment or playlist.
                                if (firstChunk)
                                {
                                    postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=" + fileType;
                                }
                                firstChunk = false;
                                response = "";
                                while (StringCompare.a(response, "", false) == 0)
                                {
                                    try
                                    {
                                        response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if (StringUtil.af(response, "||") > 0)
                                    {
                                        break;
                                    }
                                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                    retries++;
                                    response = "";
                                    if (retries > 10)
                                    {
                                        EmulatorRegistry.bvy = true;
                                        break;
                                    }
                                    Thread.Sleep(500);
                                }
                                // This retry loop breaks rather than returns on give-up, so this
                                // test is what stops the encoder and ends the method.
                                if (StringUtil.af(response, "||") <= 0)
                                {
                                    EmulatorRegistry.bvy = true;
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        FileHelper.dhl(outputPath);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    EmulatorRegistry.bvy = true;
                                    return;
                                }
                            }
                            if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                            {
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    FileHelper.dhl(outputPath);
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                return;
                            }
                            // The playlist is read fresh and posted after each segment. Each
                            // segment upload is therefore followed by the playlist as ffmpeg has
                            // it at that moment.
                            stream = File.Open(outputPath + ".m3u8", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                            chunkSize = 51200L;
                            bytesRead = 0;
                            bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                            stream.Close();
                            postData = "s=" + EmulatorRegistry.j + "&status=encode";
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            if (bytesRead > 0)
                            {
                                postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                                postData += "&filename=gxtmp.m3u8";
                                if (firstChunk)
                                {
                                    postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=" + fileType;
                                }
                                firstChunk = false;
                                retries = 0;
                                response = "";
                                while (StringCompare.a(response, "", false) == 0)
                                {
                                    try
                                    {
                                        response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if (StringUtil.af(response, "||") > 0)
                                    {
                                        break;
                                    }
                                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                    retries++;
                                    response = "";
                                    if (retries > 10)
                                    {
                                        EmulatorRegistry.bvy = true;
                                        break;
                                    }
                                    Thread.Sleep(500);
                                }
                                if (StringUtil.af(response, "||") <= 0)
                                {
                                    EmulatorRegistry.bvy = true;
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        FileHelper.dhl(outputPath);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    EmulatorRegistry.bvy = true;
                                    return;
                                }
                            }
                        }
                        vq(100);
                    }
                    // After the encoder exits, the segment still waiting for a successor is posted
                    // without one, followed by the final playlist.
                    if (FileHelper.dhm(currentSegment))
                    {
                        chunkSize = 51200L;
                        FileHelper.d("Uploading: " + currentSegment);
                        bytesRead = 0;
                        stream = File.Open(currentSegment, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                        bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                        stream.Close();
                        try
                        {
                            FileHelper.dhl(currentSegment);
                        }
                        catch (Exception)
                        {
                        }
                        currentSegment = nextSegment;
                        segmentIndex++;
                        nextSegment = outputPath + (segmentIndex + 1) + ".ts";
                        chunkSize = 51200L;
                        postData = "s=" + EmulatorRegistry.j + "&status=encode";
                        int retries = 0;
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        if (bytesRead > 0)
                        {
                            postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                            postData = postData + "&filename=gxtmp" + (segmentIndex - 1) + ".ts";
                            if (firstChunk)
                            {
                                postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=" + fileType;
                            }
                            firstChunk = false;
                            response = "";
                            while (StringCompare.a(response, "", false) == 0)
                            {
                                try
                                {
                                    response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                }
                                catch (Exception)
                                {
                                }
                                if (StringUtil.af(response, "||") > 0)
                                {
                                    break;
                                }
                                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                retries++;
                                response = "";
                                if (retries > 10)
                                {
                                    EmulatorRegistry.bvy = true;
                                    break;
                                }
                                Thread.Sleep(500);
                            }
                            if (StringUtil.af(response, "||") <= 0)
                            {
                                EmulatorRegistry.bvy = true;
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    FileHelper.dhl(outputPath);
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                return;
                            }
                        }
                        if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                        {
                            try
                            {
                                encoderProcess.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            vq(1600);
                            try
                            {
                                encoderProcess.Kill();
                            }
                            catch (Exception)
                            {
                            }
                            vq(1600);
                            try
                            {
                                FileHelper.dhl(outputPath);
                            }
                            catch (Exception)
                            {
                            }
                            EmulatorRegistry.bvy = true;
                            return;
                        }
                        stream = File.Open(outputPath + ".m3u8", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        buffer = new byte[Convert.ToInt32(stream.Length - 1) + 1];
                        chunkSize = 51200L;
                        bytesRead = 0;
                        bytesRead = stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                        stream.Close();
                        postData = "s=" + EmulatorRegistry.j + "&status=encode";
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        if (bytesRead > 0)
                        {
                            postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                            postData += "&filename=gxtmp.m3u8";
                            if (firstChunk)
                            {
                                postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=" + fileType;
                            }
                            firstChunk = false;
                            retries = 0;
                            response = "";
                            while (StringCompare.a(response, "", false) == 0)
                            {
                                try
                                {
                                    response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                }
                                catch (Exception)
                                {
                                }
                                if (StringUtil.af(response, "||") > 0)
                                {
                                    break;
                                }
                                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                retries++;
                                response = "";
                                if (retries > 10)
                                {
                                    EmulatorRegistry.bvy = true;
                                    break;
                                }
                                Thread.Sleep(500);
                            }
                            if (StringUtil.af(response, "||") <= 0)
                            {
                                EmulatorRegistry.bvy = true;
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    FileHelper.dhl(outputPath);
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                return;
                            }
                        }
                    }
                }
                // However the segment loop ended, an encoder still running here is stopped the
                // same way and bvy is set.
                try
                {
                    if (!encoderProcess.HasExited)
                    {
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            FileHelper.dhl(outputPath);
                        }
                        catch (Exception)
                        {
                        }
                        EmulatorRegistry.bvy = true;
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // The same first-appearance wait as for segments applies here: up to about 200
                // polls of 100 ms for the output file, ending early when the encoder exits.
                int waitCount = 0;
                while (!FileHelper.dhm(outputPath))
                {
                    Thread.Sleep(100);
                    if (encoderProcess.HasExited)
                    {
                        break;
                    }
                    if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                    {
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            FileHelper.dhl(outputPath);
                        }
                        catch (Exception)
                        {
                        }
                        EmulatorRegistry.bvy = true;
                        return;
                    }
                    waitCount++;
                    if (waitCount > 200)
                    {
                        break;
                    }
                }
                try
                {
                    if (FileHelper.dhm(outputPath))
                    {
                        // The output is opened with FileShare.ReadWrite so it can be read while
                        // ffmpeg still has it open for writing.
                        stream = File.Open(outputPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        while (!encoderProcess.HasExited)
                        {
                            if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                            {
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    FileHelper.dhl(outputPath);
                                }
                                catch (Exception)
                                {
                                }
                                EmulatorRegistry.bvy = true;
                                break;
                            }
                            // While the encoder runs, a 34816-byte piece is read only when more
                            // than 40002 bytes lie beyond position. This keeps a margin behind the
                            // point ffmpeg is writing. From position 0, a 50000-byte file allows
                            // one read, after which the file must pass 74818 bytes for the next
                            // read.
                            if ((long)position + 40002L < stream.Length)
                            {
                                buffer = new byte[153606];
                                chunkSize = 34816L;
                                bytesRead = 0;
                                if ((long)position + 40002L < stream.Length)
                                {
                                    bytesRead = stream.Read(buffer, 0, Convert.ToInt32(chunkSize));
                                    position += bytesRead;
                                    buffer = (byte[])ArrayHelper.a(buffer, new byte[bytesRead - 1 + 1]);
                                }
                                if (bytesRead == 0)
                                {
                                    break;
                                }
                                postData = "s=" + EmulatorRegistry.j + "&status=encode";
                                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                if (bytesRead > 0)
                                {
                                    // flv pieces go in the streamdataflv field, and every other
                                    // kind in streamdata.
                                    if (StringCompare.a(EmulatorRegistry.bvw, "flv", false) == 0)
                                    {
                                        postData = postData + "&streamdataflv=" + StringUtil.x(Convert.ToBase64String(buffer));
                                    }
                                    else
                                    {
                                        postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                                    }
                                }
                                // The first piece carries firstdata=1 with len=0 and the filetype.
                                if (firstChunk)
                                {
                                    postData = postData + "&firstdata=1&len=" + totalLength.ToString() + "&filetype=" + fileType;
                                }
                                firstChunk = false;
                                int retries = 0;
                                response = "";
                                while (StringCompare.a(response, "", false) == 0)
                                {
                                    try
                                    {
                                        response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if (StringUtil.af(response, "||") > 0)
                                    {
                                        break;
                                    }
                                    webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                    retries++;
                                    response = "";
                                    if (retries > 10)
                                    {
                                        EmulatorRegistry.bvy = true;
                                        break;
                                    }
                                    Thread.Sleep(500);
                                }
                                // A give-up on a piece kills the encoder and leaves the running
                                // loop. The drain loop below then stops at its first stop test,
                                // yet the completion post still goes out.
                                if (StringUtil.af(response, "||") <= 0)
                                {
                                    EmulatorRegistry.bvy = true;
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        encoderProcess.Kill();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    vq(1600);
                                    try
                                    {
                                        FileHelper.dhl(outputPath);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    EmulatorRegistry.bvy = true;
                                    break;
                                }
                            }
                            // The 3 ms pause between polls keeps the loop from spinning while
                            // ffmpeg writes.
                            Thread.Sleep(3);
                        }
                    }
                    // Once the encoder has exited or the running loop broke, the rest of the file
                    // is posted in pieces of up to 71680 bytes. No margin is kept, and posting
                    // continues until position reaches the file's length.
                    if (stream != null)
                    {
                        while (position < stream.Length)
                        {
                            if (AppState.lv || AppState.n || EmulatorRegistry.bvy || Math.Abs(StringUtil.bp(DateInterval.Hour, startTime, StringUtil.bt(), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) > 5L)
                            {
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    encoderProcess.Kill();
                                }
                                catch (Exception)
                                {
                                }
                                vq(1600);
                                try
                                {
                                    FileHelper.dhl(outputPath);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            }
                            buffer = new byte[153606];
                            chunkSize = 71680L;
                            bytesRead = 0;
                            if ((long)position < stream.Length)
                            {
                                bytesRead = stream.Read(buffer, 0, Convert.ToInt32(chunkSize));
                                position += bytesRead;
                                buffer = (byte[])ArrayHelper.a(buffer, new byte[bytesRead - 1 + 1]);
                            }
                            if (bytesRead == 0)
                            {
                                break;
                            }
                            postData = "s=" + EmulatorRegistry.j + "&status=encode";
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            if (bytesRead > 0)
                            {
                                if (StringCompare.a(EmulatorRegistry.bvw, "flv", false) == 0)
                                {
                                    postData = postData + "&streamdataflv=" + StringUtil.x(Convert.ToBase64String(buffer));
                                }
                                else
                                {
                                    postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                                }
                            }
                            if (firstChunk)
                            {
                                // A first piece sent from here carries firstdata=1 and the
                                // filetype, but no len field.
                                postData = postData + "&firstdata=1&filetype=" + fileType;
                            }
                            firstChunk = false;
                            response = "";
                            int retries = 0;
                            // A give-up here sets bvy, and the next pass's stop test ends the
                            // drain.
                            while (StringCompare.a(response, "", false) == 0)
                            {
                                try
                                {
                                    response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                                }
                                catch (Exception)
                                {
                                }
                                if (StringUtil.af(response, "||") > 0)
                                {
                                    break;
                                }
                                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                retries++;
                                response = "";
                                if (retries > 10)
                                {
                                    EmulatorRegistry.bvy = true;
                                    break;
                                }
                                Thread.Sleep(500);
                            }
                            Thread.Sleep(3);
                        }
                        // The stream is closed off with a post named complete.txt whose data is 11
                        // zero bytes, 16 base64 characters. It is sent whenever the output file
                        // was opened, including after a stop.
                        postData = "s=" + EmulatorRegistry.j + "&status=encode";
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        buffer = new byte[11];
                        postData = postData + "&streamdata=" + StringUtil.x(Convert.ToBase64String(buffer));
                        postData += "&filename=complete.txt";
                        int completeRetries = 0;
                        response = "";
                        while (StringCompare.a(response, "", false) == 0)
                        {
                            try
                            {
                                response = webClient.UploadString("https://stream.publisher.example/PublishStream.aspx", postData);
                            }
                            catch (Exception)
                            {
                            }
                            if (StringUtil.af(response, "||") > 0)
                            {
                                break;
                            }
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            completeRetries++;
                            response = "";
                            if (completeRetries > 10)
                            {
                                EmulatorRegistry.bvy = true;
                                break;
                            }
                            Thread.Sleep(500);
                        }
                        response = "";
                        try
                        {
                            FileHelper.d("Succesfully streamed file.");
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The output file handle is closed on every way out of the try, including an
                // exception in the middle of a post.
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                // An encoder still running at this point is stopped and its output passed to dhl.
                // This path does not set bvy here.
                try
                {
                    if (!encoderProcess.HasExited)
                    {
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            encoderProcess.Kill();
                        }
                        catch (Exception)
                        {
                        }
                        vq(1600);
                        try
                        {
                            FileHelper.dhl(outputPath);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
                webClient.Dispose();
                webClient = null;
            }
        }
    }
}

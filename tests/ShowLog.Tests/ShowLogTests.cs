/*
 * Runs showlog's program in-process, with a WinForms timer standing in for the user, and checks
 * what the window showed and whether an error report was offered, sent and remembered. The
 * constructor and Dispose clear and recreate the log and CONFIG folders under the startup path, so
 * each test starts without files. Run writes the log and ini, then invokes the entry point, which
 * blocks in its message loop until the window closes. The timer ticks inside that loop and answers
 * the report dialog first, then records the log box and presses Close. The fields it sets are read
 * by the asserts once Run returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShowLog.Tests
{
    /// <summary>
    /// Runs showlog's Main in-process, on a program folder that is Application.StartupPath here,
    /// with a timer that plays the user: it answers the report dialog, then presses Close.
    /// </summary>
    public class ShowLogTests : IDisposable
    {
        /// <summary>
        /// This is also the folder showlog reads from, so the tests share it; test parallelization
        /// is off for the assembly.
        /// </summary>
        static readonly string SP = Application.StartupPath;
        /// <summary>
        /// Set only by the timer handler; they stay at their defaults when a window never appears.
        /// </summary>
        string shownLog;
        bool readOnly, offered;

        public ShowLogTests()
        {
            // Clears anything a previous test left behind before the empty folders are recreated.
            Dispose();
            Directory.CreateDirectory(Path.Combine(SP, "log"));
            Directory.CreateDirectory(Path.Combine(SP, "CONFIG"));
        }

        public void Dispose()
        {
            foreach (var dir in new[] { "log", "CONFIG" })
                if (Directory.Exists(Path.Combine(SP, dir))) Directory.Delete(Path.Combine(SP, dir), true);
        }

        /// <summary>
        /// A null log leaves no log.txt at all; the default btnCancel declines the report offer.
        /// </summary>
        void Run(string log, string ini, string reportButton = "btnCancel")
        {
            if (log != null) File.WriteAllText(Path.Combine(SP, "log", "log.txt"), log);
            File.WriteAllText(Path.Combine(SP, "CONFIG", "GameEx.ini"), ini);
            var started = DateTime.Now;
            // A Forms timer ticks through the message loop that showlog's Main runs, so the
            // handler works on the forms' own thread while Invoke below is still blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                var dialog = forms.FirstOrDefault(f => f.Name == "ReportError");
                var main = forms.FirstOrDefault(f => f.Name == "ShowLog");
                // The dialog is checked before the main window, because the main window's text is
                // only read after the dialog has gone.
                if (dialog != null)
                {
                    // ShowLog's Load waits on this dialog, and goes on once it is closed.
                    offered = true;
                    ((Button)dialog.Controls.Find(reportButton, true)[0]).PerformClick();
                }
                else if (main != null)
                {
                    var box = (TextBox)main.Controls.Find("txtLog", true)[0];
                    shownLog = box.Text;
                    readOnly = box.ReadOnly;
                    // Stopped before Close is pressed, so no further tick reaches the forms once
                    // the loop ends.
                    timer.Stop();
                    ((Button)main.Controls.Find("Button1", true)[0]).PerformClick();
                }
                // Ends the message loop after 30 seconds, so a window that never closes makes the
                // test fail instead of hanging.
                if (DateTime.Now - started > TimeSpan.FromSeconds(30)) Application.ExitThread();
            };
            timer.Start();
            // Blocks until showlog's message loop ends.
            typeof(ShowLog).Assembly.EntryPoint.Invoke(null, null);
            timer.Dispose();
            Assert.Equal(0, Application.OpenForms.Cast<Form>().Count(f => f.Name == "ShowLog"));
        }

        [Fact]
        public void ShowsTheLogReadOnlyAndCloses()
        {
            // With reporting enabled, this log still brings up no offer, and its text is shown
            // unchanged and read-only.
            Run("first line\r\n--**--\r\n", "[Internal]\r\nErrorReportingEnabled=true\r\n");
            Assert.Equal("first line\r\n--**--\r\n", shownLog);
            Assert.True(readOnly);
            Assert.False(offered);
        }

        [Fact]
        public void WithoutALogTheWindowIsEmpty()
        {
            Run(null, "");
            Assert.Equal("", shownLog);
            Assert.False(offered);
        }

        [Fact]
        public void ANewLogIsOfferedAndSentToTheSettingsAddressThenNotOfferedAgain()
        {
            // Binding to port 0 gets a free port, which is then released so the HttpListener can
            // take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/report/");
            listener.Start();
            string received = null;
            // Serves exactly one request and keeps its body in received.
            var server = new Thread(() =>
            {
                var context = listener.GetContext();
                received = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();
            });
            server.Start();
            string ini = "[Internal]\r\nErrorReportURL=http://127.0.0.1:" + port + "/report/\r\n";
            try
            {
                Run("fatal: something broke\r\n", ini, "btnSend");
                // The request must have arrived within five seconds.
                Assert.True(server.Join(5000));
            }
            finally { listener.Close(); }
            Assert.True(offered);
            Assert.Equal("fatal: something broke\r\n", received);
            // The submitted text is kept as log_lastsubmitted.txt; the second run with the same
            // log and btnCancel must bring up no offer.
            Assert.Equal("fatal: something broke\r\n", File.ReadAllText(Path.Combine(SP, "log", "log_lastsubmitted.txt")));

            offered = false;
            Run("fatal: something broke\r\n", ini);
            Assert.False(offered);
        }

        // The shared ini class without the file held in memory: a write loads the file first, so Flush keeps its other lines.
        [Fact]
        public void ALowMemoryIniWriteKeepsTheRestOfTheFile()
        {
            string file = Path.Combine(SP, "CONFIG", "GameEx.ini");
            File.WriteAllText(file, "[Internal]\r\nWindowed=False\r\n[General]\r\nLanguage=English\r\n");
            // Opens the file without holding it in memory; the integer overload of Write is
            // checked too, and a fresh reader confirms that Flush kept the older sections.
            var ini = new inireader.inireadernet(file, true);
            Assert.True(ini.Write("General", "Theme", "Blue"));
            Assert.Equal("Blue", ini.ReadString("General", "Theme", ""));
            Assert.True(ini.Write("Sound", "Volume", 5));
            ini.Flush();
            var again = new inireader.inireadernet(file);
            Assert.Equal("False", again.ReadString("Internal", "Windowed", ""));
            Assert.Equal("English", again.ReadString("General", "Language", ""));
            Assert.Equal("Blue", again.ReadString("General", "Theme", ""));
            Assert.Equal(5, again.ReadInteger("Sound", "Volume", 0));
        }

        // The last case has the key only in the next section, which [Internal] must not answer with.
        [Theory]
        [InlineData("[Internal]\r\nErrorReportingEnabled=On\r\n", true)]
        [InlineData("[Internal]\r\nErrorReportingEnabled=0\r\n", false)]
        [InlineData("[Internal]\r\nWindowed=False\r\n[PlugIn_1]\r\nErrorReportingEnabled=0\r\n", true)]
        public void TheOfferFollowsErrorReportingEnabled(string ini, bool expected)
        {
            Run("an error\r\n", ini);
            Assert.Equal(expected, offered);
            // Declining, or not being offered, never records a submitted log.
            Assert.False(File.Exists(Path.Combine(SP, "log", "log_lastsubmitted.txt")));
        }
    }
}

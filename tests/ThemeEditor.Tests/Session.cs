using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ThemeEditor.Tests
{
    /// <summary>
    /// The editor as its start creates it, with a small version 4 theme (320x240, every image the
    /// editor loads) in a temp folder. The in-process program folder is the test's own folder (ThemeEditor.exe is copied there):
    /// its CONFIG holds ThemeEditor.ini (no welcome screen) and GameEx.ini (one emulator).
    /// </summary>
    public sealed class Session : IDisposable
    {
        public static readonly string[] MediaImages = {
            "GameExIsLoading", "MAMEBak", "GameExLogo", "Dialog", "ErrorDialog", "PleaseWait", "PleaseWaitBar",
            "TopBarMiddle", "TopBarLeft", "HelpButtonOver", "HelpButtonDown", "MCEButtonOver", "MCEButtonDown",
            "BackButtonOver", "BackButtonDown", "Window", "MediaControl", "MediaControlStop",
            "ArrowDown", "ArrowDownPressed", "ArrowUp", "ArrowUpPressed", "HomeNoFocus", "HomeFocus",
            "ExitNoFocus", "ExitFocus", "ExitSelect", "Unselected", "Selected", "VolGreen", "VolGrey" };

        /// <summary>The folder of ThemeEditor.exe, the program folder of the in-process run.</summary>
        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);

        public readonly string Root;
        public readonly string ThemeIni;
        public readonly frmMain Form;

        public Session()
        {
            string config = Path.Combine(ProgramFolder, "CONFIG");
            Directory.CreateDirectory(config);
            Directory.CreateDirectory(Path.Combine(ProgramFolder, "THEMES"));
            File.WriteAllText(Path.Combine(config, "ThemeEditor.ini"), "[General]\nShowWelcome=False\nGrid=16\n");
            File.WriteAllText(Path.Combine(config, "GameEx.ini"), "[Emulator_1]\nTitleText=Arcade\n[Emulator_3]\nTitleText=\n");
            Root = Path.Combine(Path.GetTempPath(), "te012-" + Guid.NewGuid().ToString("N"));
            ThemeIni = MakeTheme(Path.Combine(Root, "Small"));
            // A fresh process: no emulators, no mouse tool, nothing to save.
            Globals.EmulatorList.Clear();
            Globals.CurrentTool = MouseTools.NoTool;
            Globals.bSaveOnExit = false;
            Form = My.MyProject.Forms.frmMain;
            Form.Show();
            Application.DoEvents();
        }

        public static string MakeTheme(string folder)
        {
            string media = Path.Combine(folder, "MEDIA");
            Directory.CreateDirectory(Path.Combine(media, "LOGOS"));
            File.WriteAllText(Path.Combine(folder, "Theme.ini"),
                "[General]\nVersion=4\nWidth=320\nHeight=240\nCustomEmulatorLayouts=True\nCustomModuleLayouts=True\n[Layout]\nList=100,60,120,100\n");
            File.WriteAllText(Path.Combine(folder, "Arcade.ini"), "[Layout]\nTitle=5,6,0,0\n");
            File.WriteAllText(Path.Combine(folder, "start_module.ini"), "[Layout]\nTitle=7,8,0,0\n");
            Png(Path.Combine(folder, "Snap.png"), 40, 20);
            foreach (string name in MediaImages)
                Png(Path.Combine(media, name + ".png"), 40, 20);
            for (int i = 1; i <= 15; i++)
                Png(Path.Combine(media, "Selected" + i + ".png"), 40, 20);
            Png(Path.Combine(media, "LOGOS", "Arcade.png"), 40, 20);
            return Path.Combine(folder, "Theme.ini");
        }

        /// <summary>Top left quarter red, the rest blue, so turns and flips show.</summary>
        public static void Png(string file, int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 0, 0, width / 2, height / 2);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
        }

        public void Open()
        {
            Xunit.Assert.True(Form.OpenTheme(ThemeIni));
            Application.DoEvents();
        }

        /// <summary>Selects an object through the object browser, as a click on its node does.</summary>
        public ThemeObject Select(string category, string name)
        {
            TreeNode node = Form.GetObjectNode(Form.trvObjectBrowser, category).Nodes.Cast<TreeNode>().First(n => n.Text == name);
            Form.trvObjectBrowser.SelectedNode = node;
            return Globals.MyObjects.GetSelectedObject();
        }

        /// <summary>WhenDialog's timers, ended with the session (the tick that sees the dialog closed may not come before).</summary>
        static readonly System.Collections.Generic.List<Timer> Timers = new System.Collections.Generic.List<Timer>();

        /// <summary>
        /// Runs answer on the next dialog that opens over the main window, once it has settled
        /// (a tick after it shows), and again on each tick until that dialog has closed.
        /// </summary>
        public static void WhenDialog(Action<Form> answer)
        {
            var timer = new Timer { Interval = 250 };
            Timers.Add(timer);
            Form seen = null;
            bool answered = false;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is frmMain) && f.Visible);
                if (dialog != null && (seen == null || dialog == seen))
                {
                    if (seen != null)
                    {
                        answered = true;
                        answer(dialog);
                    }
                    seen = dialog;
                }
                else if (answered)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        /// <summary>Types a path into a file dialog and presses its Open or Save button.</summary>
        public static void WhenFileDialog(string path)
        {
            WhenDialog(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = path;
                Click(dialog, "Open", "Save");
            });
        }

        public static void Click(Control parent, params string[] texts)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && texts.Contains(c.Text.Replace("&", "")))
                {
                    ((Button)c).PerformClick();
                    return;
                }
                Click(c, texts);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public void Mouse(string what, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form.picMain, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>A click on a toolbar button, as the toolbar reports it.</summary>
        public void Toolbar(ToolStripItem button)
        {
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form.tbButtons, new object[] { new ToolStripItemClickedEventArgs(button) });
        }

        public void Key(Keys key, Control focused = null)
        {
            Form.ActiveControl = focused ?? Form.picMain;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { new KeyEventArgs(key) });
        }

        public static Color Pixel(int x, int y)
        {
            return Globals.MainBitmap.GetPixel(x, y);
        }

        public void Dispose()
        {
            Globals.bSaveOnExit = false;
            foreach (ThemeObject o in Globals.MyObjects.ObjectArray)
                o.bImageChanged = false;
            if (!Form.IsDisposed)
                Form.Close();
            Form.Dispose();
            Timers.ForEach(timer => timer.Dispose());
            Timers.Clear();
            Application.DoEvents();
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}

/*
 * Opens each of the theme editor's dialogs from its menu and checks what the dialog changes in the
 * theme, its files and the editor settings. When arms a timer that polls the open forms for the
 * dialog before the menu click that shows it. Because that click blocks while the dialog is modal,
 * the answer runs inside the dialog's own loop, and the asserts run after it closes.
 * WhenFileDialog does the same for a file dialog, so a step that opens a file from inside a dialog
 * can be chained.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ThemeEditor.Tests
{
    /// <summary>Each dialog opened from its menu over a loaded theme, and its job done through it.</summary>
    public class DialogsTests
    {
        /// <summary>Runs answer on the next visible form of type T (a dialog over the main window).</summary>
        static void When<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            // A Forms timer keeps ticking inside a modal dialog's message loop, which is why it
            // must be started before the click that opens the dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (dialog == null)
                    return;
                // Stopped and disposed before the answer runs, so the answer runs only once, even
                // if it opens further dialogs.
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Types a path into the next file dialog (over one of the editor's dialogs) and opens it.</summary>
        static void WhenFileDialog(string path, Action then = null)
        {
            // The match accepts only a form whose class belongs to System.Windows.Forms itself,
            // not one of the editor's dialogs.
            When<Form>(files =>
            {
                // Runs before the path is typed, so a dialog that appears once the file is opened
                // can be armed in time.
                then?.Invoke();
                // The file name box is found as the combo box that is still empty.
                files.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = path;
                Session.Click(files, "Open");
            }, f => f.GetType().Assembly == typeof(Form).Assembly);
        }

        [Fact]
        public void WelcomeOpensAThemeAndRemembersNotToShowAgain()
        {
            using (var editor = new Session())
            {
                When<frmWelcome>(welcome =>
                {
                    welcome.chkShow.Checked = false;
                    WhenFileDialog(editor.ThemeIni);
                    // A label has no PerformClick, so the protected OnClick is called through
                    // reflection.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(welcome.lblOpen, new object[] { EventArgs.Empty });
                });
                // ShowWelcomeScreen is non-public; it returns once the welcome dialog is closed.
                typeof(frmMain).GetMethod("ShowWelcomeScreen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor.Form, null);
                Assert.Equal(editor.ThemeIni, Theme.Files.Ini);
                Assert.False(General.ShowWelcome);
                Assert.Empty(Application.OpenForms.OfType<frmWelcome>());
                // The choice is stored when the editor closes.
                string ini = Path.Combine(Session.ProgramFolder, "CONFIG", "ThemeEditor.ini");
                // Resetting the file to True shows that the False in it after Close was written
                // when the editor closed.
                File.WriteAllText(ini, "[General]\nShowWelcome=True\n");
                editor.Form.Close();
                Assert.Contains("ShowWelcome=False", File.ReadAllText(ini));
            }
        }

        [Fact]
        public void OptionsOkWritesTheThemeAndEditorSettings()
        {
            using (var editor = new Session())
            {
                editor.Open();
                When<frmOptions>(options =>
                {
                    options.txtWidth.Text = "400";
                    options.chkArcadeMode.Checked = true;
                    options.txtMainFontSize.Text = "20";
                    options.txtGridSize.Text = "4";
                    options.btnOk.PerformClick();
                });
                editor.Form.mnuOptions.PerformClick();
                Assert.Equal(400, Theme.Width);
                Assert.True(Theme.ArcadeMode);
                Assert.Equal(20, Theme.MainFont.Size);
                // After 4 is typed, the grid size reads 8; this is asserted as the editor stores
                // it.
                Assert.Equal(8, Editor.GridSize);
                Assert.True(Globals.bSaveOnExit);
                // The main bitmap is resized to follow the new theme width of 400.
                Assert.Equal(400, Globals.MainBitmap.Width);
            }
        }

        [Fact]
        public void AdjustColourRedrawsLiveAndCancelRestores()
        {
            using (var editor = new Session())
            {
                editor.Open();
                ThemeObject bar = editor.Select("TaskBar", "Top Bar Left");
                // A point 5 right and 10 down from the bar's top-left corner, read before and
                // after the hue change.
                Point red = new Point(bar.X + 5, bar.Y + 10);
                Color before = Session.Pixel(red.X, red.Y);
                editor.Form.mnuAdjustColor.PerformClick();
                // The dialog is found straight after the click, so it is not modal, and each
                // change is checked while it is still open.
                frmAdjustColour adjust = Application.OpenForms.OfType<frmAdjustColour>().Single();
                adjust.txtHue.Text = "120";
                Assert.Equal(120, bar.Hue);
                Assert.NotEqual(before.ToArgb(), Session.Pixel(red.X, red.Y).ToArgb());
                adjust.btnCancel.PerformClick();
                // Cancel puts the hue back to 0 and redraws the original pixel.
                Assert.Equal(0, bar.Hue);
                Assert.Equal(before.ToArgb(), Session.Pixel(red.X, red.Y).ToArgb());
            }
        }

        [Fact]
        public void SelectorBarEditorHandsTheBarAndItsFramesToTheObjectsOfTheShippedTheme()
        {
            using (var editor = new Session())
            {
                // The front end's theme, opened through File > Open, whose filter is Theme.ini.
                string shipped = Path.Combine(Folders.Themes, "Default - Media Center", "Theme.ini");
                // File > Open filters on the name Theme.ini, so the shipped file must carry
                // exactly that name.
                Assert.Contains("Theme.ini", Directory.GetFiles(Path.GetDirectoryName(shipped)).Select(Path.GetFileName));
                Session.WhenFileDialog(shipped);
                editor.Form.mnuOpen.PerformClick();
                Assert.Equal(shipped, Theme.Files.Ini);
                When<frmSelectorBarEditor>(bar => bar.btnOk.PerformClick());
                editor.Form.mnuSelectorBarEditor.PerformClick();
                // Sixteen frames are checked: "Selected", then "Selected 1" to "Selected 15", each
                // with a changed 310x50 image.
                for (int i = 0; i <= 15; i++)
                {
                    ThemeObject frame = Globals.MyObjects.GetObjectByName(i == 0 ? "Selected" : "Selected " + i);
                    Assert.True(frame.bImageChanged);
                    Assert.Equal(new Size(310, 50), frame.BMPImage.Size);
                }
                Assert.True(Globals.bSaveOnExit);
            }
        }

        [Fact]
        public void AudioPlaysASoundAndOkCopiesAChangedIntroSoundBack()
        {
            using (var editor = new Session())
            {
                string media = Path.Combine(editor.Root, "Small", "MEDIA");
                // Each sound holds its own name, so a read shows which file ended up where.
                foreach (string sound in new[] { "IntroSound", "Select", "Focus", "Launch", "ExitScreensaver" })
                    File.WriteAllText(Path.Combine(media, sound + ".wav"), sound);
                string replacement = Path.Combine(editor.Root, "new.wav");
                File.WriteAllText(replacement, "new intro");
                editor.Open();
                string played = null;
                When<frmAudio>(audio =>
                {
                    audio.lstAudio.SelectedIndex = 0;
                    audio.btnPlay.PerformClick();
                    played = audio.AxWindowsMediaPlayer2.URL;
                    WhenFileDialog(replacement);
                    audio.btnChange.PerformClick();
                    audio.btnOk.PerformClick();
                });
                editor.Form.mnuAudio.PerformClick();
                // Play uses a copy in the temp folder; after OK only the intro holds the new text,
                // the other sounds are unchanged, and the temp copy is removed.
                Assert.Equal(Path.Combine(Path.GetTempPath(), "IntroSound.wav"), played);
                Assert.Equal("new intro", File.ReadAllText(Path.Combine(media, "IntroSound.wav")));
                Assert.Equal("Select", File.ReadAllText(Path.Combine(media, "Select.wav")));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "IntroSound.wav")));
            }
        }

        [Fact]
        public void AudioCancelLeavesTheThemesSounds()
        {
            using (var editor = new Session())
            {
                string intro = Path.Combine(editor.Root, "Small", "MEDIA", "IntroSound.wav");
                File.WriteAllText(intro, "old intro");
                string replacement = Path.Combine(editor.Root, "new.wav");
                File.WriteAllText(replacement, "new intro");
                editor.Open();
                When<frmAudio>(audio =>
                {
                    audio.lstAudio.SelectedIndex = 0;
                    WhenFileDialog(replacement);
                    audio.btnChange.PerformClick();
                    audio.btnCancel.PerformClick();
                });
                editor.Form.mnuAudio.PerformClick();
                // Cancel leaves the theme's intro sound as it was and still removes the temp copy.
                Assert.Equal("old intro", File.ReadAllText(intro));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "IntroSound.wav")));
            }
        }

        [Fact]
        public void VideoReplacesAModuleVideoOnOk()
        {
            using (var editor = new Session())
            {
                string media = Path.Combine(editor.Root, "Small", "MEDIA");
                File.WriteAllText(Path.Combine(media, "StartBak.avi"), "old");
                string replacement = Path.Combine(editor.Root, "clip.mp4");
                File.WriteAllText(replacement, "new");
                editor.Open();
                string played = null;
                int listed = 0;
                When<frmVideo>(video =>
                {
                    listed = video.lstVideo.Items.Count;
                    video.lstVideo.SelectedIndex = 0;
                    WhenFileDialog(replacement);
                    video.btnChange.PerformClick();
                    video.btnPlay.PerformClick();
                    played = video.AxWindowsMediaPlayer1.URL;
                    video.btnOk.PerformClick();
                });
                editor.Form.mnuVideo.PerformClick();
                // The 22 modules and the theme's one emulator.
                Assert.Equal(23, listed);
                Assert.Equal("Theme_Background_Arcade", Globals.VideoFiles[22]);
                // Playing a changed video plays a temp copy named after the module, with the
                // replacement's extension.
                Assert.Equal(Path.Combine(Path.GetTempPath(), "StartBak.mp4"), played);
                Assert.Equal("new", File.ReadAllText(Path.Combine(media, "StartBak.mp4")));
                // OK stores the replacement as StartBak.mp4 and deletes the old .avi.
                Assert.False(File.Exists(Path.Combine(media, "StartBak.avi")));
            }
        }

        [Fact]
        public void ScrollerWritesTheEmulatorsScrollerText()
        {
            using (var editor = new Session())
            {
                editor.Open();
                When<frmScroller>(scroller =>
                {
                    // The dialog opens on the theme's emulator, Arcade, whose text goes to
                    // Arcade_scroller.txt in MEDIA.
                    Assert.Equal("Arcade", scroller.lstScroller.SelectedItem);
                    scroller.txtScroller.Text = "Insert coin";
                    scroller.btnOk.PerformClick();
                });
                editor.Form.ToolStripMenuItem8.PerformClick();
                Assert.Equal("Insert coin", File.ReadAllText(Path.Combine(editor.Root, "Small", "MEDIA", "Arcade_scroller.txt")));
            }
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            using (var editor = new Session())
            {
                string shown = null;
                When<frmAbout>(about =>
                {
                    shown = about.lblTitle.Text;
                    about.btnOk.PerformClick();
                });
                editor.Form.mnuAbout.PerformClick();
                Assert.Equal("GameEx Theme Editor 2.25", shown);
            }
        }

        [Fact]
        public void ImportMameWahSetsTheChosenLayoutAndItsBackground()
        {
            using (var editor = new Session())
            {
                // A 640x480 layout: background, then the emulator name, game list, selected game
                // (hidden) and first artwork blocks; the theme is 320x240, so everything halves.
                string lay = Path.Combine(editor.Root, "arcade.lay");
                // The 64x48 background the layout names on its fourth line.
                Session.Png(Path.Combine(editor.Root, "back.png"), 64, 48);
                string Block(int x, int y, int w, int h, bool visible = true) => string.Join("\n", visible, "False", "0", "16777215", "Arial", "False", "False", "12", "0", x, y, w, h);
                File.WriteAllText(lay, string.Join("\n", "640", "480", "0", "back.png",
                    Block(20, 40, 200, 30), Block(300, 100, 320, 360), Block(20, 400, 200, 20, false), Block(20, 100, 240, 180)));
                editor.Open();
                ThemeObject selected = Globals.MyObjects.GetObjectByCategoryName("Arcade", "Select Line 1");
                Point unmoved = new Point(selected.X, selected.Y);
                // The import dialog is armed only once the file dialog appears, and the file
                // dialog closes before the import dialog opens.
                WhenFileDialog(lay, () => When<frmImportMameWah>(import =>
                {
                    import.lstLayout.SelectedItem = "Arcade";
                    import.btnOk.PerformClick();
                }));
                editor.Form.mnuImportMameWahLayout.PerformClick();
                ThemeObject title = Globals.MyObjects.GetObjectByCategoryName("Arcade", "Title");
                // The title block at (20,40) in 640x480 lands at (10,20) in the 320x240 theme.
                Assert.Equal(new Point(10, 20), new Point(title.X, title.Y));
                ThemeObject list = Globals.MyObjects.GetObjectByCategoryName("Arcade", "List");
                // The list block 300,100,320,360 halves to 150,50,160,180.
                Assert.Equal(new Rectangle(150, 50, 160, 180), new Rectangle(list.X, list.Y, list.Width, list.Height));
                Assert.Equal(unmoved, new Point(selected.X, selected.Y));
                ThemeObject image = Globals.MyObjects.GetObjectByCategoryName("Arcade", "Image");
                // The first artwork block 20,100,240,180 halves to 10,50,120,90.
                Assert.Equal(new Rectangle(10, 50, 120, 90), new Rectangle(image.X, image.Y, image.Width, image.Height));
                Assert.True(File.Exists(Path.Combine(editor.Root, "Small", "MEDIA", "Theme_Background_Arcade.png")));
                // The layout's background is copied into MEDIA, and the emulator's background
                // object becomes an image.
                Assert.Equal(ThemeObjectType.Image, Globals.MyObjects.GetObjectByCategoryName("Emu Background", "Arcade").ObjectType);
                Assert.True(Globals.bSaveOnExit);
            }
        }
    }
}

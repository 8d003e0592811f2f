/*
 * Drives the editor's main window end to end through a Session, which shows the form with a
 * 320x240 version 4 theme in a temp folder and a config that sets grid 16 and names one emulator.
 * Most tests call Open first, then act through menu clicks, tree selections, text boxes and mouse
 * and key events sent by reflection. They check the shared Globals, the Theme settings, the canvas
 * bitmap or the files written. A dialog is answered by a WhenDialog timer set up before the click
 * that shows it, because that click blocks until the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThemeEditor.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Start alone, with no theme opened: the themes folder sits under the program folder, 22
        /// modules are listed and the grid size comes from the config's Grid=16.
        /// </summary>
        [Fact]
        public void StartShowsTheMainWindowWithItsTrees()
        {
            using (var editor = new Session())
            {
                Assert.Same(editor.Form, Globals.MainForm);
                Assert.True(editor.Form.Visible);
                Assert.Equal(Path.Combine(Session.ProgramFolder, "THEMES"), Folders.Themes);
                Assert.Equal(22, Globals.ModuleList.Count);
                Assert.NotNull(editor.Form.GetObjectNode(editor.Form.trvObjectBrowser, "Emu Background"));
                Assert.Equal("Main Screen", editor.Form.trvTemplates.Nodes[3].Text);
                Assert.Equal(16, Editor.GridSize);
            }
        }

        /// <summary>
        /// Opening reads three files. List at 100,60 comes from Theme.ini, the emulator's Title at
        /// 5,6 from Arcade.ini, and the start module's Title at 7,8 from start_module.ini.
        /// </summary>
        [Fact]
        public void OpenReadsTheThemeAndItsEmulatorAndModuleLayouts()
        {
            using (var editor = new Session())
            {
                editor.Open();
                // The window title ends with the theme's folder name, Small, in brackets.
                Assert.Equal("GameEx Theme Editor 2.25 [Small]", editor.Form.Text);
                Assert.Equal(new Size(320, 240), Globals.MainBitmap.Size);
                // The config names two emulator entries, but one has an empty title, so only
                // Arcade is listed.
                Assert.Equal(new[] { "Arcade" }, Globals.EmulatorList.ToArray());
                Assert.Equal(100, Globals.MyObjects.GetObjectByCategoryName("Layout", "List").X);
                Assert.Equal(5, Globals.MyObjects.GetObjectByCategoryName("Arcade", "Title").X);
                Assert.Equal(8, Globals.MyObjects.GetObjectByCategoryName("Start", "Title").Y);
                Assert.Equal("Top Bar Left", Globals.MyObjects.GetObjectByCategoryName("TaskBar", "Top Bar Left").Name);
                Assert.NotNull(editor.Form.GetObjectNode(editor.Form.trvTemplates, "Arcade"));
                // MEDIA\LOGOS holds Arcade.png, and Arcade shows up as the first child of the
                // Logos node.
                Assert.Equal("Arcade", editor.Form.GetObjectNode(editor.Form.trvObjectBrowser, "Logos").Nodes[0].Text);
                // The main screen template is drawn: the background image covers the canvas.
                Assert.Equal("Main Screen", editor.Form.trvTemplates.SelectedNode.Text);
                Assert.NotEqual(Color.Black.ToArgb(), Session.Pixel(1, 230).ToArgb());
            }
        }

        /// <summary>
        /// The answer is set up before the menu click because that click blocks in the modal file
        /// dialog until the timer types the path and presses Open.
        /// </summary>
        [Fact]
        public void OpenThroughTheFileDialog()
        {
            using (var editor = new Session())
            {
                Session.WhenFileDialog(editor.ThemeIni);
                editor.Form.mnuOpen.PerformClick();
                Assert.Equal(editor.ThemeIni, Theme.Files.Ini);
            }
        }
    
        /// <summary>
        /// New copies the open theme into a folder named Big and sizes it to the custom 640x480,
        /// then opens the copy. Folders.Themes points at the temp root so the copy is made there.
        /// </summary>
        [Fact]
        public void NewThemeCopiesResizesAndOpensTheCopy()
        {
            using (var session = new Session())
            {
                session.Open();
                Folders.Themes = session.Root;
                Session.WhenDialog(dialog =>
                {
                    Session.Find<TextBox>(dialog, "txtThemeName").Text = "Big";
                    Session.Find<RadioButton>(dialog, "rdoCustomSize").Checked = true;
                    Session.Find<TextBox>(dialog, "txtWidth").Text = "640";
                    Session.Find<TextBox>(dialog, "txtHeight").Text = "480";
                    Session.Click(dialog, "OK", "Ok");
                });
                session.Form.mnuNew.PerformClick();
                string copy = Path.Combine(session.Root, "Big", "Theme.ini");
                Assert.Equal(copy, Theme.Files.Ini);
                Assert.Equal(640, Theme.Width);
                // The new width is written into the copy's ini as XRESOLUTION, not only held in
                // memory.
                Assert.Equal(640, new IniFile(copy).ReadInteger("general", "XRESOLUTION", 0));
                Assert.True(File.Exists(Path.Combine(session.Root, "Big", "MEDIA", "Dialog.png")));
                Assert.Equal(new Size(640, 480), Globals.MainBitmap.Size);
                // The 320 wide source has no font sizes: its 36 and 14 at 800 wide read as 14 and 6,
                // and twice the width doubles them.
                Assert.Equal(28, new IniFile(copy).ReadInteger("General", "TitleFontSize", 0));
                Assert.Equal(12, new IniFile(copy).ReadInteger("General", "MainFontSize", 0));
            }
        }

        /// <summary>
        /// Starts from a version 1 source that lacks TopBarMiddle.png and MediaControlStop.png. The
        /// copy is opened as version 4, has a Top Bar Middle object and gets a MediaControlStop.png
        /// in its MEDIA folder.
        /// </summary>
        [Fact]
        public void NewThemeConvertsAVersion1ThemeWithTheToolbarImages()
        {
            using (var session = new Session())
            {
                string old = Path.Combine(session.Root, "Old");
                Session.MakeTheme(old);
                // Replaces the version 4 ini that MakeTheme wrote with a bare version 1 ini.
                File.WriteAllText(Path.Combine(old, "Theme.ini"), "[General]\nVersion=1\nWidth=320\nHeight=240\n");
                File.Delete(Path.Combine(old, "MEDIA", "TopBarMiddle.png"));
                File.Delete(Path.Combine(old, "MEDIA", "MediaControlStop.png"));
                Folders.Themes = session.Root;
                Session.WhenDialog(dialog =>
                {
                    Session.Find<TextBox>(dialog, "txtThemeName").Text = "New";
                    Session.Find<TextBox>(dialog, "txtThemeSource").Text = old;
                    Session.Click(dialog, "OK", "Ok");
                });
                session.Form.mnuNew.PerformClick();
                Assert.Equal(4, Theme.Version);
                Assert.Equal("Top Bar Middle", Globals.MyObjects.GetObjectByCategoryName("TaskBar", "Top Bar Middle").Name);
                Assert.True(File.Exists(Path.Combine(session.Root, "New", "MEDIA", "MediaControlStop.png")));
            }
        }

        /// <summary>
        /// Save writes each kind of change to its own file. List's new Left goes to Theme.ini,
        /// Arcade's Title Top goes to Arcade.ini, and the rotated Dialog image is written back as
        /// 20x40. Once saved, nothing is pending, so bSaveOnExit is false.
        /// </summary>
        [Fact]
        public void SaveWritesTheIniTheChangedImagesAndTheLayouts()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Select("Layout", "List");
                session.Form.txtLeft.Text = "50";
                session.Select("Arcade", "Title");
                session.Form.txtTop.Text = "33";
                session.Select("Dialog", "Dialog");
                session.Form.mnuRotateCW.PerformClick();
                session.Form.mnuSave.PerformClick();
                // Only Left changed, so the rest of List's rectangle keeps the 60,120,100 read
                // from the theme.
                Assert.Equal(new Rectangle(50, 60, 120, 100), new IniFile(session.ThemeIni).ReadRectangle("Layout", "List", Rectangle.Empty));
                Assert.Equal(33, new IniFile(Path.Combine(session.Root, "Small", "Arcade.ini")).ReadRectangle("Layout", "Title", Rectangle.Empty).Y);
                using (var saved = new Bitmap(Path.Combine(session.Root, "Small", "MEDIA", "Dialog.png")))
                    Assert.Equal(new Size(20, 40), saved.Size);
                Assert.False(Globals.bSaveOnExit);
            }
        }

        /// <summary>
        /// A DisplayBackgroundImage of False read on open is written back as False on save.
        /// </summary>
        [Fact]
        public void SaveKeepsTheBackgroundImageTurnedOff()
        {
            using (var session = new Session())
            {
                new IniFile(session.ThemeIni).WriteString("General", "DisplayBackgroundImage", "False");
                session.Open();
                Assert.False(Theme.BackgroundImage);
                session.Form.mnuSave.PerformClick();
                Assert.Equal("False", new IniFile(session.ThemeIni).ReadString("General", "DisplayBackgroundImage", ""));
            }
        }

        /// <summary>
        /// Save As writes the whole theme, including List's layout and version 4, to the file
        /// chosen in the dialog.
        /// </summary>
        [Fact]
        public void SaveAsWritesTheThemeIniElsewhere()
        {
            using (var session = new Session())
            {
                session.Open();
                string other = Path.Combine(session.Root, "Other.ini");
                Session.WhenFileDialog(other);
                session.Form.mnuSaveAs.PerformClick();
                Assert.Equal(new Rectangle(100, 60, 120, 100), new IniFile(other).ReadRectangle("Layout", "List", Rectangle.Empty));
                Assert.Equal(4, new IniFile(other).ReadInteger("General", "Version", 0));
            }
        }

        /// <summary>
        /// Export template saves the drawn canvas at its own 320x240 size.
        /// </summary>
        [Fact]
        public void ExportTemplateSavesTheCanvasAsAnImage()
        {
            using (var session = new Session())
            {
                session.Open();
                string png = Path.Combine(session.Root, "Main.png");
                Session.WhenFileDialog(png);
                session.Form.mnuExportTemplate.PerformClick();
                using (var image = new Bitmap(png))
                    Assert.Equal(new Size(320, 240), image.Size);
            }
        }

        /// <summary>
        /// The print handler is private, so it is called through reflection, with a 700x600
        /// bitmap's Graphics as the page and margins of 640x480 at 50,50.
        /// </summary>
        [Fact]
        public void PrintDrawsTheCanvasOnThePage()
        {
            using (var session = new Session())
            {
                session.Open();
                using (var page = new Bitmap(700, 600))
                using (Graphics g = Graphics.FromImage(page))
                {
                    var args = new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(50, 50, 640, 480), new Rectangle(0, 0, 700, 600), new System.Drawing.Printing.PageSettings());
                    typeof(frmMain).GetMethod("PrintDocument1_PrintPage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(session.Form, new object[] { session.Form.PrintDocument1, args });
                    // The 320x240 canvas fills the margins at twice its size; outside them the page stays blank.
                    Assert.NotEqual(0, page.GetPixel(50 + 639, 50 + 479).A);
                    Assert.Equal(0, page.GetPixel(45, 45).A);
                    Assert.Equal(0, page.GetPixel(50 + 645, 50 + 485).A);
                }
            }
        }

        /// <summary>
        /// Selecting an object node fills the property boxes from that object. Selecting a template
        /// node clears the object selection and draws the template.
        /// </summary>
        [Fact]
        public void TreesSelectAnObjectOrATemplate()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Select("TaskBar", "Top Bar Left");
                Assert.Equal("Top Bar Left", session.Form.txtName.Text);
                session.Form.trvTemplates.SelectedNode = session.Form.GetObjectNode(session.Form.trvTemplates, "Arcade");
                Assert.False(Globals.MyObjects.IsValidSelection());
                // The emulator's template draws its layout: the title text at 5,6.
                Assert.NotEqual(Color.Black.ToArgb(), Session.Pixel(1, 1).ToArgb());
            }
        }

        /// <summary>
        /// The List spans columns 100 to 219 and rows 60 to 159, so 160,110 lies inside it.
        /// Dragging the Image by 10,5 moves it by exactly that amount and leaves List at 100,60.
        /// </summary>
        [Fact]
        public void MousePressPicksTheObjectAndItsToolThenMovesOrResizes()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject list = session.Select("Layout", "List");
                ThemeObject image = Globals.MyObjects.GetObjectByCategoryName("Layout", "Image");
                // Hovering over the selection only shows the tool's cursor; the press picks the object and the tool.
                session.Mouse("Move", MouseButtons.None, 160, 110);
                Assert.Equal(Cursors.SizeAll, session.Form.picMain.Cursor);
                Assert.Equal(MouseTools.NoTool, Globals.CurrentTool);
                Point at = new Point(image.X + image.Width / 2, image.Y + image.Height / 2), from = new Point(image.X, image.Y);
                // The pointer hovers over the Image before the press, as a real pointer would.
                session.Mouse("Move", MouseButtons.None, at.X, at.Y);
                session.Mouse("Down", MouseButtons.Left, at.X, at.Y);
                session.Mouse("Move", MouseButtons.Left, at.X + 10, at.Y + 5);
                session.Mouse("Up", MouseButtons.Left, at.X + 10, at.Y + 5);
                Assert.Equal(new Point(from.X + 10, from.Y + 5), new Point(image.X, image.Y));
                Assert.Equal(new Point(100, 60), new Point(list.X, list.Y));
                // A press on the List's right edge picks it again and resizes it.
                session.Mouse("Move", MouseButtons.None, 219, 115);
                session.Mouse("Down", MouseButtons.Left, 219, 115);
                session.Mouse("Move", MouseButtons.Left, 229, 115);
                session.Mouse("Up", MouseButtons.Left, 229, 115);
                Assert.Equal(new Rectangle(100, 60, 130, 100), new Rectangle(list.X, list.Y, list.Width, list.Height));
                Assert.Equal("130", session.Form.txtWidth.Text);
                Assert.True(Globals.bSaveOnExit);
                // Dragged over the List, the Image is drawn on top of it (later in the list), so a press there picks the Image.
                at = new Point(image.X + image.Width / 2, image.Y + image.Height / 2);
                session.Mouse("Down", MouseButtons.Left, at.X, at.Y);
                session.Mouse("Move", MouseButtons.Left, 165, 110);
                session.Mouse("Up", MouseButtons.Left, 165, 110);
                // List is selected first, so a press that picks the Image shows the pick goes by
                // what is drawn on top, not by the current selection.
                session.Select("Layout", "List");
                session.Mouse("Down", MouseButtons.Left, 165, 110);
                session.Mouse("Up", MouseButtons.Left, 165, 110);
                Assert.Equal("Image", session.Form.txtName.Text);
            }
        }

        /// <summary>
        /// With the canvas focused, Right moves X from 100 to 101 and Up moves Y from 60 to 59, and
        /// the Left box follows. With either tree focused, Down goes to the tree and Y stays 59.
        /// </summary>
        [Fact]
        public void ArrowKeysNudgeTheSelectionButMoveThroughTheTrees()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject list = session.Select("Layout", "List");
                session.Key(Keys.Right);
                session.Key(Keys.Up);
                Assert.Equal(new Point(101, 59), new Point(list.X, list.Y));
                Assert.Equal("101", session.Form.txtLeft.Text);
                foreach (TreeView tree in new[] { session.Form.trvObjectBrowser, session.Form.trvTemplates })
                {
                    session.Key(Keys.Down, tree);
                    Assert.Equal(59, list.Y);
                }
            }
        }

        /// <summary>
        /// SetBrightness(0) darkens the object. Pixel 5,5 lies in the red top left quarter (columns
        /// 0 to 19, rows 0 to 9) of the 40x20 image.
        /// </summary>
        [Fact]
        public void CopyLeavesTheColouredImageUntouched()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject bar = session.Select("TaskBar", "Top Bar Left");
                bar.SetBrightness(0);
                session.Form.mnuCopy.PerformClick();
                // The copy is darkened; the image the object keeps is not.
                Assert.Equal(Color.Red.ToArgb(), bar.BMPOriginal.GetPixel(5, 5).ToArgb());
            }
        }

        /// <summary>
        /// With nothing on the clipboard, neither the menu item nor Ctrl+V marks the selected image
        /// as changed.
        /// </summary>
        [Fact]
        public void PasteOnAnEmptyClipboardDoesNothing()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Select("Dialog", "Dialog");
                Clipboard.Clear();
                session.Form.mnuPaste.PerformClick();
                session.Key(Keys.Control | Keys.V);
                Assert.False(Globals.MyObjects.GetSelectedObject().bImageChanged);
            }
        }

        /// <summary>
        /// Each box sets its own side of the selection as soon as its text changes, with no
        /// separate apply step.
        /// </summary>
        [Fact]
        public void PositionAndSizeBoxesSetTheSelection()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject list = session.Select("Layout", "List");
                session.Form.txtLeft.Text = "30";
                session.Form.txtTop.Text = "40";
                session.Form.txtWidth.Text = "90";
                session.Form.txtHeight.Text = "70";
                Assert.Equal(new Rectangle(30, 40, 90, 70), new Rectangle(list.X, list.Y, list.Width, list.Height));
            }
        }

        /// <summary>
        /// Turning the 40x20 image clockwise gives 20x40 and moves the red top left quarter to the
        /// top right, so pixel 19,0 is red. Turning it back brings the red to 0,0.
        /// </summary>
        [Fact]
        public void RotateAndFlipTurnTheImage()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject dialog = session.Select("Dialog", "Dialog");
                session.Form.mnuRotateCW.PerformClick();
                Assert.Equal(new Size(20, 40), new Size(dialog.Width, dialog.Height));
                Assert.Equal(Color.Red.ToArgb(), dialog.BMPImage.GetPixel(19, 0).ToArgb());
                session.Form.mnuRotateCCW.PerformClick();
                Assert.Equal(Color.Red.ToArgb(), dialog.BMPImage.GetPixel(0, 0).ToArgb());
                // The flips are marked for saving (libgdiplus leaves these bitmaps' pixels unflipped).
                dialog.bImageChanged = false;
                session.Form.mnuFlipHorizontal.PerformClick();
                Assert.True(dialog.bImageChanged);
                dialog.bImageChanged = false;
                session.Form.mnuFlipVertical.PerformClick();
                Assert.True(dialog.bImageChanged);
            }
        }

        /// <summary>
        /// The canvas is 320x240 and List is 120x100. Right gives 320-120 = 200 and the horizontal
        /// centre 200/2 = 100. Bottom gives 240-100 = 140 and the vertical centre 140/2 = 70.
        /// </summary>
        [Fact]
        public void TheSixAlignCommands()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject list = session.Select("Layout", "List");
                session.Form.mnuAlignRight.PerformClick();
                Assert.Equal(200, list.X);
                session.Form.mnuAlignLeft.PerformClick();
                Assert.Equal(0, list.X);
                session.Form.mnuAlignHorizontalCenter.PerformClick();
                Assert.Equal(100, list.X);
                session.Form.mnuAlignBottom.PerformClick();
                Assert.Equal(140, list.Y);
                session.Form.mnuAlignTop.PerformClick();
                Assert.Equal(0, list.Y);
                session.Form.mnuAlignVerticalCenter.PerformClick();
                Assert.Equal(70, list.Y);
                Assert.Equal("70", session.Form.txtTop.Text);
            }
        }

        /// <summary>
        /// While locked, a drag from 160,110 to 170,115 leaves List at X 100. Show then hides List,
        /// and Text turns off text drawing for all objects.
        /// </summary>
        [Fact]
        public void LockShowAndTextToggles()
        {
            using (var session = new Session())
            {
                session.Open();
                ThemeObject list = session.Select("Layout", "List");
                session.Form.btnLock.PerformClick();
                Assert.True(list.Lock);
                session.Mouse("Move", MouseButtons.None, 160, 110);
                session.Mouse("Down", MouseButtons.Left, 160, 110);
                session.Mouse("Move", MouseButtons.Left, 170, 115);
                Assert.Equal(100, list.X);
                session.Form.btnShow.PerformClick();
                Assert.False(list.Show);
                session.Form.btnText.PerformClick();
                Assert.False(Globals.MyObjects.bShowText);
            }
        }

        /// <summary>
        /// Change loads the chosen 30x30 file into the selected object, whose size follows the new
        /// image. The selection is fetched again after the click rather than kept from before.
        /// </summary>
        [Fact]
        public void ChangeAndReloadAnImage()
        {
            using (var session = new Session())
            {
                session.Open();
                string other = Path.Combine(session.Root, "Other.png");
                Session.Png(other, 30, 30);
                ThemeObject dialog = session.Select("Dialog", "Dialog");
                Session.WhenFileDialog(other);
                session.Form.btnChange.PerformClick();
                dialog = Globals.MyObjects.GetSelectedObject();
                Assert.Equal(new Size(30, 30), new Size(dialog.Width, dialog.Height));
                // Reload reads the theme's own file again (changed outside, say).
                Session.Png(Path.Combine(session.Root, "Small", "MEDIA", "Dialog.png"), 50, 10);
                session.Form.btnReload.PerformClick();
                Assert.Equal(50, Globals.MyObjects.GetSelectedObject().Width);
            }
        }

        /// <summary>
        /// A file that cannot be read as an image leaves both the shown and the original bitmap at
        /// the old 40x20.
        /// </summary>
        [Fact]
        public void ChangeToAFileThatIsNoImageKeepsTheImage()
        {
            using (var session = new Session())
            {
                session.Open();
                string other = Path.Combine(session.Root, "Other.png");
                File.WriteAllText(other, "not an image");
                session.Select("Dialog", "Dialog");
                Session.WhenFileDialog(other);
                session.Form.btnChange.PerformClick();
                Assert.Equal(new Size(40, 20), Globals.MyObjects.GetSelectedObject().BMPImage.Size);
                Assert.Equal(new Size(40, 20), Globals.MyObjects.GetSelectedObject().BMPOriginal.Size);
            }
        }

        /// <summary>
        /// The timer answers the font dialog by choosing 20 in its size list. The new size goes to
        /// the theme's main font and to List's text font.
        /// </summary>
        [Fact]
        public void FontButtonChangesTheThemeFont()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Select("Layout", "List");
                Session.WhenDialog(dialog =>
                {
                    dialog.Controls.OfType<ListBox>().First(l => l.Items.Contains("20")).SelectedItem = "20";
                    Session.Click(dialog, "OK");
                });
                session.Form.btnFont.PerformClick();
                Assert.Equal(20f, Theme.MainFont.Size);
                Assert.Equal(20f, Globals.MyObjects.GetObjectByCategoryName("Layout", "List").TextFont.Size);
            }
        }

        /// <summary>
        /// Each click goes through the toolstrip's ItemClicked path, as a real click does. Zoom in
        /// doubles 320x240 to 640x480, and two zoom outs halve it to 320x240, then 160x120.
        /// </summary>
        [Fact]
        public void ZoomInAndOut()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Toolbar(session.Form.ToolBarButtonZoomIn);
                Assert.Equal(2f, session.Form.picMain.ZoomFactor);
                Assert.Equal(new Size(640, 480), session.Form.picMain.Size);
                session.Toolbar(session.Form.ToolBarButtonZoomOut);
                session.Toolbar(session.Form.ToolBarButtonZoomOut);
                Assert.Equal(new Size(160, 120), session.Form.picMain.Size);
            }
        }

        /// <summary>
        /// With grid size 16, column 16 lies on a grid line and changes colour, while column 17
        /// lies between lines and keeps its colour.
        /// </summary>
        [Fact]
        public void GridDrawsLinesOverTheCanvas()
        {
            using (var session = new Session())
            {
                session.Open();
                Color before = Session.Pixel(16, 230);
                session.Toolbar(session.Form.ToolBarButtonGrid);
                Assert.NotEqual(before.ToArgb(), Session.Pixel(16, 230).ToArgb());
                Assert.Equal(before.ToArgb(), Session.Pixel(17, 230).ToArgb());
            }
        }

        /// <summary>
        /// Moving List's Left to 12 leaves unsaved work, so Exit asks whether to save. The timer
        /// answers Yes, the new Left is saved, and the window closes or hides.
        /// </summary>
        [Fact]
        public void ExitAsksToSaveAndSaves()
        {
            using (var session = new Session())
            {
                session.Open();
                session.Select("Layout", "List");
                session.Form.txtLeft.Text = "12";
                Session.WhenDialog(dialog => Session.Click(dialog, "Yes"));
                session.Form.mnuExit.PerformClick();
                Assert.True(session.Form.IsDisposed || !session.Form.Visible);
                Assert.Equal(12, new IniFile(session.ThemeIni).ReadRectangle("Layout", "List", Rectangle.Empty).X);
            }
        }
    }
}

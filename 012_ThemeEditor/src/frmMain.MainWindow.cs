/*
 * Builds the editor's main window in code and drives it. Startup sets the program's folders and
 * default options, the toolbar dispatches to the file, print, zoom, copy and grid actions, and
 * DrawObjects repaints the shared Globals.MainBitmap. ToolEvent handles one drag step: it turns
 * zoomed canvas pixels into theme pixels, moves or resizes the selected object through
 * Globals.MyObjects, and redraws. Edits set Globals.bSaveOnExit, which SaveAll clears after
 * writing the theme ini, the images and the layout inis, and which the close prompt checks.
 * CheckTemplateObject replaces the bitmap whenever Theme.Width or Theme.Height no longer match it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace ThemeEditor
{
    /// <summary>
    /// The main window's layout, start and close, canvas drawing, mouse tools, toolbar, save and
    /// print.
    /// </summary>
    public partial class frmMain : Form
    {
        // The object browser's fixed nodes: a category, then the names of its objects. Logos and
        // emulators are added when a theme opens.
        private static readonly string[] ObjectBrowserNodes = {
            "Screenshot|Screenshot",
            "Background|Loading|No Image|Control Panel",
            "GameEx|Logo",
            "Dialog|Dialog|Status|Please Wait|Please Wait Bar",
            "TaskBar|Top Bar Middle|Top Bar Left|Help Button Over|Help Button Down|MCE Button Over|MCE Button Down|Back Button Over|Back Button Down|Window|Media Control|Media Control Stop",
            "Buttons|Arrow Down|Arrow Down Pressed|Arrow Up|Arrow Up Pressed|Home No Focus|Home Focus|Exit No Focus|Exit Focus|Exit Select",
            "Selection Bar|Unselected|Selected|Selected 1|Selected 2|Selected 3|Selected 4|Selected 5|Selected 6|Selected 7|Selected 8|Selected 9|Selected 10|Selected 11|Selected 12|Selected 13|Selected 14|Selected 15",
            "Volume|On|Off",
            "Layout",
            "Logos",
            "Emu Background",
            "Emu Foreground",
            "Mod Background",
            "Mod Foreground",
            "CP Layout|Game Name|Number of Players|Misc Details|Player1 Joystick Up|Player1 Joystick Right|Player1 Joystick Down|Player1 Joystick Left|Player1 Button 1|Player1 Button 2|Player1 Button 3|Player1 Button 4|Player1 Button 5|Player1 Button 6|Player1 Button 7|Player1 Button 8|Player1 Joystick Type|Player2 Joystick Up|Player2 Joystick Right|Player2 Joystick Down|Player2 Joystick Left|Player2 Button 1|Player2 Button 2|Player2 Button 3|Player2 Button 4|Player2 Button 5|Player2 Button 6|Player2 Button 7|Player2 Button 8|Player2 Joystick Type",
            "CP Controls|Joystick 1|Joystick 2|Button P1|Button P2|Button 1|Button 2|Button 3|Button 4|Button 5|Button 6|Button 7|Button 8|Button 9|Button 10|Button 11|Button 12|Button 13|Button 14|Button 15|Button 16|Trackball"
        };

        // The template tree's fixed nodes (node 3, the main screen, is shown when a theme opens),
        // each with the category and layers it draws; the modules follow, emulators are added
        // when a theme opens.
        private static readonly string[] TemplateNodes = {
            "Loading|Background 8|GameEx 0",
            "Screenshot|Screenshot 0",
            "Dialogs|Background 9|Dialog 0|Dialog 1|Dialog 2|Dialog 3",
            "Main Screen|Background 9|TaskBar 0|TaskBar 1|TaskBar 2|TaskBar 3|TaskBar 5|Buttons 0|Selection Bar 0|Selection Bar 1|Volume 0|Layout 0",
            "Buttons|Background 9|Buttons 0|Buttons 1|Buttons 2",
            "Selection Bar|Background 9|Selection Bar 0|Selection Bar 1|Selection Bar 2|Selection Bar 3|Selection Bar 4|Selection Bar 5|Selection Bar 6|Selection Bar 7|Selection Bar 8|Selection Bar 9|Selection Bar 10|Selection Bar 11|Selection Bar 12|Selection Bar 13|Selection Bar 14|Selection Bar 15|Selection Bar 16",
            "Volume|Background 9|Volume 0|Volume 1",
            "Logos|Background 9|Logos 0",
            "Control Panel|Background 10|CP Layout 0|CP Controls 0"
        };

        /// <summary>
        /// Builds every control in code. The template tree gets one top node per TemplateNodes
        /// entry, and each later part is split at its last space into a category and a layer for
        /// TemplateArray: "Selection Bar 16" gives category "Selection Bar" and layer 16. The
        /// object browser gets one node per ObjectBrowserNodes entry with its other parts as
        /// children. Each module gets a node under Mod Background and Mod Foreground, plus its own
        /// node of layout objects. Docking lays out from the last-added control, so the menu,
        /// toolbar, status bar and tool panel take their edges before pnlMain fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();

            iObjects = new ImageList(components);
            iTemplates = new ImageList(components);
            for (int i = 0; i < 12; i++)
            {
                iObjects.Images.Add(new Bitmap(16, 16));
                iTemplates.Images.Add(new Bitmap(16, 16));
            }

            // Toolbar: every click goes through tbButtons_ItemClicked.
            tbButtons = new ToolStrip();
            ToolBarButtonNew = ToolButton("New", My.Resources.Resources._new);
            ToolBarButtonOpen = ToolButton("Open", My.Resources.Resources.open);
            ToolBarButtonSave = ToolButton("Save", My.Resources.Resources.save);
            ToolStripSeparator1 = new ToolStripSeparator();
            ToolBarButtonPrint = ToolButton("Print", My.Resources.Resources.print);
            ToolStripSeparator2 = new ToolStripSeparator();
            ToolBarButtonText = ToolButton("Show Text", My.Resources.Resources.text);
            ToolBarButtonEdit = ToolButton("Edit Image", My.Resources.Resources.edit);
            ToolStripSeparator3 = new ToolStripSeparator();
            ToolBarButtonZoomIn = ToolButton("Zoom In", My.Resources.Resources.zoomin);
            ToolBarButtonZoomOut = ToolButton("Zoom Out", My.Resources.Resources.zoomout);
            ToolStripSeparator4 = new ToolStripSeparator();
            ToolBarButtonCopy = ToolButton("Copy", My.Resources.Resources.copy);
            ToolBarButtonPaste = ToolButton("Paste", My.Resources.Resources.paste);
            ToolStripSeparator5 = new ToolStripSeparator();
            ToolBarButtonGrid = ToolButton("Grid", My.Resources.Resources.grid);
            ToolBarButtonGrid.CheckOnClick = true;
            tbButtons.Items.AddRange(new ToolStripItem[] {
                ToolBarButtonNew, ToolBarButtonOpen, ToolBarButtonSave, ToolStripSeparator1, ToolBarButtonPrint, ToolStripSeparator2,
                ToolBarButtonText, ToolBarButtonEdit, ToolStripSeparator3, ToolBarButtonZoomIn, ToolBarButtonZoomOut, ToolStripSeparator4,
                ToolBarButtonCopy, ToolBarButtonPaste, ToolStripSeparator5, ToolBarButtonGrid });

            // Menus.
            MenuStrip1 = new MenuStrip();
            mnuFile = new ToolStripMenuItem("&File");
            mnuNew = new ToolStripMenuItem("&New...");
            mnuOpen = new ToolStripMenuItem("&Open...");
            mnuSave = new ToolStripMenuItem("&Save");
            mnuSaveAs = new ToolStripMenuItem("Save &As...");
            ToolStripMenuItem1 = new ToolStripSeparator();
            mnuPrint = new ToolStripMenuItem("&Print...");
            ToolStripMenuItem2 = new ToolStripSeparator();
            mnuImportMameWahLayout = new ToolStripMenuItem("&Import MameWah Layout...");
            mnuExportTemplate = new ToolStripMenuItem("&Export Template...");
            ToolStripMenuItem3 = new ToolStripSeparator();
            mnuExit = new ToolStripMenuItem("E&xit");
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                mnuNew, mnuOpen, mnuSave, mnuSaveAs, ToolStripMenuItem1, mnuPrint, ToolStripMenuItem2,
                mnuImportMameWahLayout, mnuExportTemplate, ToolStripMenuItem3, mnuExit });
            mnuEdit = new ToolStripMenuItem("&Edit");
            mnuCopy = new ToolStripMenuItem("&Copy");
            mnuPaste = new ToolStripMenuItem("&Paste");
            ToolStripMenuItem4 = new ToolStripSeparator();
            mnuAudio = new ToolStripMenuItem("&Audio...");
            mnuVideo = new ToolStripMenuItem("&Video...");
            mnuSelectorBarEditor = new ToolStripMenuItem("Selector &Bar Editor...");
            ToolStripMenuItem8 = new ToolStripMenuItem("&Scroller...");
            ToolStripMenuItem5 = new ToolStripSeparator();
            mnuOptions = new ToolStripMenuItem("&Options...");
            mnuEdit.DropDownItems.AddRange(new ToolStripItem[] {
                mnuCopy, mnuPaste, ToolStripMenuItem4, mnuAudio, mnuVideo, mnuSelectorBarEditor, ToolStripMenuItem8,
                ToolStripMenuItem5, mnuOptions });
            mnuObject = new ToolStripMenuItem("&Object");
            mnuTransform = new ToolStripMenuItem("&Transform");
            mnuRotateCW = new ToolStripMenuItem("Rotate &Clockwise");
            mnuRotateCCW = new ToolStripMenuItem("Rotate C&ounter Clockwise");
            ToolStripMenuItem6 = new ToolStripSeparator();
            mnuFlipVertical = new ToolStripMenuItem("Flip &Vertical");
            mnuFlipHorizontal = new ToolStripMenuItem("Flip &Horizontal");
            mnuTransform.DropDownItems.AddRange(new ToolStripItem[] {
                mnuRotateCW, mnuRotateCCW, ToolStripMenuItem6, mnuFlipVertical, mnuFlipHorizontal });
            mnuAlign = new ToolStripMenuItem("&Align");
            mnuAlignLeft = new ToolStripMenuItem("&Left");
            mnuAlignHorizontalCenter = new ToolStripMenuItem("&Horizontal Center");
            mnuAlignRight = new ToolStripMenuItem("&Right");
            ToolStripMenuItem7 = new ToolStripSeparator();
            mnuAlignTop = new ToolStripMenuItem("&Top");
            mnuAlignVerticalCenter = new ToolStripMenuItem("&Vertical Center");
            mnuAlignBottom = new ToolStripMenuItem("&Bottom");
            mnuAlign.DropDownItems.AddRange(new ToolStripItem[] {
                mnuAlignLeft, mnuAlignHorizontalCenter, mnuAlignRight, ToolStripMenuItem7, mnuAlignTop, mnuAlignVerticalCenter, mnuAlignBottom });
            mnuAdjustColor = new ToolStripMenuItem("Adjust &Colour...");
            mnuObject.DropDownItems.AddRange(new ToolStripItem[] { mnuTransform, mnuAlign, mnuAdjustColor });
            mnuHelp = new ToolStripMenuItem("&Help");
            mnuAbout = new ToolStripMenuItem("&About...");
            mnuHelp.DropDownItems.Add(mnuAbout);
            MenuStrip1.Items.AddRange(new ToolStripItem[] { mnuFile, mnuEdit, mnuObject, mnuHelp });

            // Status bar.
            stbLocation = new StatusStrip();
            tslCursorPos = new ToolStripStatusLabel("X: 0, Y: 0");
            tslZoom = new ToolStripStatusLabel("100%");
            stbLocation.Items.AddRange(new ToolStripItem[] { tslCursorPos, tslZoom });

            // Left side: the object properties above the two trees.
            pnlTools = new Panel { Dock = DockStyle.Left, Width = 230 };
            grpObjectProperties = new GroupBox { Text = "Object Properties", Dock = DockStyle.Top, Height = 200 };
            txtName = new TextBox { Location = new Point(8, 20), Width = 212, ReadOnly = true };
            lblX = new Label { Text = "X", Location = new Point(8, 50), AutoSize = true };
            txtLeft = new TextBox { Location = new Point(24, 48), Width = 80 };
            lblY = new Label { Text = "Y", Location = new Point(116, 50), AutoSize = true };
            txtTop = new TextBox { Location = new Point(132, 48), Width = 80 };
            lblW = new Label { Text = "W", Location = new Point(8, 78), AutoSize = true };
            txtWidth = new TextBox { Location = new Point(24, 76), Width = 80 };
            lblH = new Label { Text = "H", Location = new Point(116, 78), AutoSize = true };
            txtHeight = new TextBox { Location = new Point(132, 76), Width = 80 };
            btnShow = new Button { Text = "Show", Location = new Point(8, 106), Width = 66, FlatStyle = FlatStyle.Popup };
            btnLock = new Button { Text = "Lock", Location = new Point(80, 106), Width = 66 };
            btnText = new Button { Text = "Text", Location = new Point(152, 106), Width = 66, FlatStyle = FlatStyle.Popup };
            btnChange = new Button { Text = "Change", Location = new Point(8, 136), Width = 66 };
            btnReload = new Button { Text = "Reload", Location = new Point(80, 136), Width = 66 };
            btnEdit = new Button { Text = "Edit", Location = new Point(152, 136), Width = 66 };
            btnFont = new Button { Text = "Font", Location = new Point(8, 166), Width = 66 };
            grpObjectProperties.Controls.AddRange(new Control[] {
                txtName, lblX, txtLeft, lblY, txtTop, lblW, txtWidth, lblH, txtHeight,
                btnShow, btnLock, btnText, btnChange, btnReload, btnEdit, btnFont });

            grpTemplate = new GroupBox { Text = "Templates", Dock = DockStyle.Top, Height = 220 };
            trvTemplates = new TreeView { Name = "trvTemplates", Dock = DockStyle.Fill, HideSelection = false, ImageList = iTemplates };
            foreach (string entry in TemplateNodes)
            {
                string[] parts = entry.Split('|');
                trvTemplates.Nodes.Add(parts[0]);
                for (int i = 1; i < parts.Length; i++)
                {
                    int space = parts[i].LastIndexOf(' ');
                    TemplateArray.Add(new Template(parts[0], parts[i].Substring(0, space), int.Parse(parts[i].Substring(space + 1))));
                }
            }
            foreach (string module in Globals.ModuleNames)
            {
                trvTemplates.Nodes.Add(module);
            }
            grpTemplate.Controls.Add(trvTemplates);

            grpObjectBrowser = new GroupBox { Text = "Objects", Dock = DockStyle.Fill };
            trvObjectBrowser = new TreeView { Name = "trvObjectBrowser", Dock = DockStyle.Fill, HideSelection = false, ImageList = iObjects };
            foreach (string entry in ObjectBrowserNodes)
            {
                string[] parts = entry.Split('|');
                TreeNode node = trvObjectBrowser.Nodes.Add(parts[0]);
                for (int i = 1; i < parts.Length; i++)
                {
                    node.Nodes.Add(parts[i]);
                }
            }
            foreach (string name in Globals.LayoutObjectNames)
            {
                GetObjectNode(trvObjectBrowser, "Layout").Nodes.Add(name);
            }
            foreach (string module in Globals.ModuleNames)
            {
                GetObjectNode(trvObjectBrowser, "Mod Background").Nodes.Add(module);
                GetObjectNode(trvObjectBrowser, "Mod Foreground").Nodes.Add(module);
                TreeNode node = trvObjectBrowser.Nodes.Add(module);
                foreach (string name in Globals.LayoutObjectNames)
                {
                    node.Nodes.Add(name);
                }
            }
            grpObjectBrowser.Controls.Add(trvObjectBrowser);
            pnlTools.Controls.AddRange(new Control[] { grpObjectBrowser, grpTemplate, grpObjectProperties });

            // The canvas.
            pnlMain = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray };
            picMain = new ZoomPanPictureBox { Location = new Point(0, 0) };
            picMain.Click += picMain_Click;
            pnlMain.Controls.Add(picMain);

            PrintDialog1 = new PrintDialog();
            PrintDocument1 = new PrintDocument();

            ClientSize = new Size(1024, 740);
            Controls.AddRange(new Control[] { pnlMain, pnlTools, stbLocation, tbButtons, MenuStrip1 });
            MainMenuStrip = MenuStrip1;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GameEx Theme Editor " + Globals.Version;
            ResumeLayout(false);
            PerformLayout();
        }

        private static ToolStripButton ToolButton(string text, Image image)
        {
            return new ToolStripButton(text, image) { DisplayStyle = ToolStripItemDisplayStyle.Image };
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Set before anything else here, so Globals.MainForm is ready for every call that
            // follows.
            Globals.MainForm = this;
            // The program folder: where ThemeEditor.exe is.
            Folders.App = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
            // Every data folder hangs off the program folder: CONFIG, THEMES, MEDIA and
            // CONTROLPANEL sit beside the exe, V2TOOLBAR sits inside MEDIA, and a MEDIA folder
            // sits inside CONTROLPANEL.
            Folders.Config = Path.Combine(Folders.App, "CONFIG");
            Folders.Themes = Path.Combine(Folders.App, "THEMES");
            Folders.Media = Path.Combine(Folders.App, "MEDIA");
            Folders.V2ToolBar = Path.Combine(Folders.Media, "V2TOOLBAR");
            Folders.ControlPanel.Path = Path.Combine(Folders.App, "CONTROLPANEL");
            Folders.ControlPanel.Media = Path.Combine(Folders.ControlPanel.Path, "MEDIA");

            // These two get values before OpenThemeEditorIni runs, and whatever they hold
            // afterwards decides the welcome screen below and the grid spacing.
            General.ShowWelcome = true;
            Editor.GridSize = 16;
            OpenThemeEditorIni();
            SetDefaultOptions();
            // ModuleList is rebuilt as a copy of ModuleNames in the same order; SaveAll pairs
            // ModuleList[i] with ModuleBackgrounds[i] by index.
            Globals.ModuleList.Clear();
            Globals.ModuleList.AddRange(Globals.ModuleNames);

            if (General.ShowWelcome)
            {
                ShowWelcomeScreen();
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when an edit set bSaveOnExit or CheckImageObjectsChange returns true.
            if (Globals.bSaveOnExit || Globals.MyObjects.CheckImageObjectsChange())
            {
                switch (MessageBox.Show(this, "Save the changes to the theme?", "Theme Editor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Yes saves everything and No closes without saving; both then go on to
                        // save the editor's own ini.
                        SaveAll();
                        break;
                    case DialogResult.Cancel:
                        // Cancel keeps the window open and returns before SaveThemeEditorIni, so
                        // nothing is written.
                        e.Cancel = true;
                        return;
                }
            }
            SaveThemeEditorIni();
        }

        private void tbButtons_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are told apart by reference, so each toolbar field must hold the same item
            // that sits on the strip.
            if (e.ClickedItem == ToolBarButtonNew)
            {
                NewTheme();
            }
            else if (e.ClickedItem == ToolBarButtonOpen)
            {
                OpenThemeIni();
            }
            else if (e.ClickedItem == ToolBarButtonSave)
            {
                SaveAll();
            }
            else if (e.ClickedItem == ToolBarButtonPrint)
            {
                PrintTemplate();
            }
            else if (e.ClickedItem == ToolBarButtonText)
            {
                // Reuses the Text button's handler and passes on the toolbar's sender and event
                // arguments.
                btnText_Click(sender, e);
            }
            else if (e.ClickedItem == ToolBarButtonEdit)
            {
                EditObjectImage();
            }
            else if (e.ClickedItem == ToolBarButtonZoomIn)
            {
                // Zoom doubles with each click up to 8 (800%): 1, 2, 4, 8, then it stays at 8.
                // Setting ZoomFactor resizes the canvas when it has an image.
                picMain.ZoomFactor = Math.Min(picMain.ZoomFactor * 2, 8f);
                tslZoom.Text = string.Format("{0}%", picMain.ZoomFactor * 100);
            }
            else if (e.ClickedItem == ToolBarButtonZoomOut)
            {
                // Zoom halves with each click down to 0.125: 1, 0.5, 0.25, 0.125, shown as 12.5%.
                picMain.ZoomFactor = Math.Max(picMain.ZoomFactor / 2, 0.125f);
                tslZoom.Text = string.Format("{0}%", picMain.ZoomFactor * 100);
            }
            else if (e.ClickedItem == ToolBarButtonCopy)
            {
                CopyObject();
            }
            else if (e.ClickedItem == ToolBarButtonPaste)
            {
                PasteObject();
            }
            else if (e.ClickedItem == ToolBarButtonGrid)
            {
                // bGridOn flips on each click, staying in step with the button's own CheckOnClick
                // state as long as both start equal.
                bGridOn = !bGridOn;
                DrawObjects();
            }
        }

        /// <summary>
        /// Redraws the canvas: the selected template, or the selected object's category and layer,
        /// then the grid and the selection's outline and size handles.
        /// </summary>
        internal void DrawObjects()
        {
            if (Globals.MainBitmap == null)
            {
                return;
            }
            // Draws into Globals.MainBitmap itself, which CheckTemplateObject hands to the canvas,
            // after first clearing it to black.
            Graphics g = Graphics.FromImage(Globals.MainBitmap);
            g.Clear(Color.Black);
            // Template mode draws the selected template. Otherwise only the selected object's
            // category and layer are drawn, and with no valid selection only the black background
            // remains.
            if (bTemplateMode)
            {
                if (trvTemplates.SelectedNode != null)
                {
                    RenderTemplateObjects(ref g);
                }
            }
            else if (Globals.MyObjects.IsValidSelection())
            {
                ThemeObject selected = Globals.MyObjects.GetSelectedObject();
                Globals.MyObjects.RenderAll(g, selected.Category, selected.Layer, bShowText);
            }
            // GridSize must be above 1, because at 0 or below the loops would never end and at 1
            // there would be a line per pixel. With 16 on an 800-wide theme, the vertical lines
            // fall at 16, 32 ... 784, which is 49 lines, none of them at the edges.
            if (bGridOn && Editor.GridSize > 1)
            {
                using (var pen = new Pen(Color.FromArgb(96, Color.White)))
                {
                    for (int x = Editor.GridSize; x < Theme.Width; x += Editor.GridSize)
                    {
                        g.DrawLine(pen, x, 0, x, Theme.Height);
                    }
                    for (int y = Editor.GridSize; y < Theme.Height; y += Editor.GridSize)
                    {
                        g.DrawLine(pen, 0, y, Theme.Width, y);
                    }
                }
            }
            // The outline and size handles are drawn last, so they sit above the objects and the
            // grid.
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().ShowHighlight(g);
                Globals.MyObjects.GetSelectedObject().ShowSizeHandles(g);
            }
            g.Dispose();
            // The bitmap changed in place, so the canvas is invalidated to repaint it.
            picMain.Invalidate();
        }

        /// <summary>
        /// Brings the objects in line with the theme's options (what the front-end shows) and the
        /// canvas with the theme's size.
        /// </summary>
        internal void CheckTemplateObject()
        {
            foreach (ThemeObject themeObject in Globals.MyObjects.ObjectArray)
            {
                // Only text objects are matched against these ini names, and any other name keeps
                // its Show value.
                if (themeObject.ObjectType != ThemeObjectType.Text && themeObject.ObjectType != ThemeObjectType.TextAutosize)
                {
                    continue;
                }
                switch (themeObject.IniName)
                {
                    case "Weather":
                        themeObject.Show = Theme.ShowWeather;
                        break;
                    case "Date":
                    case "Time":
                        themeObject.Show = Theme.ShowDateTime;
                        break;
                    case "Title":
                        themeObject.Show = Theme.DisplayTitleText;
                        break;
                    case "ListNum":
                        themeObject.Show = Theme.ShowListNumbers;
                        break;
                }
            }
            SetEmulatorMenuVisible();
            // The bitmap is replaced only when its size differs from the theme's, and assigning it
            // to picMain.Image resizes the canvas to that size times the zoom. When there is no
            // bitmap yet, none is made here.
            if (Globals.MainBitmap != null && (Globals.MainBitmap.Width != Theme.Width || Globals.MainBitmap.Height != Theme.Height))
            {
                Globals.MainBitmap.Dispose();
                Globals.MainBitmap = new Bitmap(Theme.Width, Theme.Height);
                picMain.Image = Globals.MainBitmap;
            }
        }

        /// <summary>
        /// One step of a drag with the current tool; x and y are canvas (zoomed) pixels. The first
        /// step only records where the drag starts.
        /// </summary>
        private void ToolEvent(int x, int y)
        {
            // Mouse positions are divided by the zoom and rounded, with halves going to even: at
            // zoom 2, (300, 101) becomes (150, 50).
            var p = new Point((int)Math.Round(x / picMain.ZoomFactor), (int)Math.Round(y / picMain.ZoomFactor));
            if (!Globals.MyObjects.IsValidSelection())
            {
                return;
            }
            if (StartMouse.IsEmpty)
            {
                StartMouse = p;
                return;
            }
            ThemeObject selected = Globals.MyObjects.GetSelectedObject();
            // A locked object skips all of this, so it neither moves nor marks the theme changed.
            if (!selected.Lock)
            {
                if (Globals.CurrentTool == MouseTools.MoveObject)
                {
                    // Moving passes the start minus the current point, and resizing passes the
                    // current point minus the start: a drag from (100, 50) to (110, 50) gives
                    // (-10, 0) to MoveSel and (10, 0) to AddSizeSel.
                    Globals.MyObjects.MoveSel(StartMouse.X - p.X, StartMouse.Y - p.Y);
                }
                else
                {
                    Globals.MyObjects.AddSizeSel(Globals.CurrentTool, p.X - StartMouse.X, p.Y - StartMouse.Y);
                    if (selected.ObjectType == ThemeObjectType.Image)
                    {
                        // An image object is rescaled to its new size, and then its transparency
                        // and resolution are applied again, in that order.
                        selected.Scale(selected.Width, selected.Height);
                        selected.SetTransparency();
                        selected.RestoreResolution();
                    }
                }
                // The bounds are checked against the theme size after every change.
                Globals.MyObjects.CheckBounds(Theme.Width, Theme.Height);
                // Moving the start point on each step keeps the deltas incremental: steps from 100
                // to 105 and then to 110 each pass 5, not 5 and then 10.
                StartMouse = p;
                UpdateLocation();
                Globals.bSaveOnExit = true;
                DrawObjects();
            }
        }

        /// <summary>The cursor over the selection; the press (DoSelectionByClick) chooses the tool.</summary>
        private void SetCurrentToolCursor(MouseTools tool)
        {
            // Opposite edges share a cursor, up with down and left with right, and each pair of
            // opposite corners shares a diagonal; any tool not listed gets the default arrow.
            switch (tool)
            {
                case MouseTools.MoveObject:
                    picMain.Cursor = Cursors.SizeAll;
                    break;
                case MouseTools.SizeUp:
                case MouseTools.SizeDown:
                    picMain.Cursor = Cursors.SizeNS;
                    break;
                case MouseTools.SizeLeft:
                case MouseTools.SizeRight:
                    picMain.Cursor = Cursors.SizeWE;
                    break;
                case MouseTools.SizeUpLeft:
                case MouseTools.SizeDownRight:
                    picMain.Cursor = Cursors.SizeNWSE;
                    break;
                case MouseTools.SizeUpRight:
                case MouseTools.SizeDownLeft:
                    picMain.Cursor = Cursors.SizeNESW;
                    break;
                default:
                    picMain.Cursor = Cursors.Default;
                    break;
            }
        }

        /// <summary>Saves the theme ini, the changed images and the emulator, module and control-panel layouts.</summary>
        private void SaveAll()
        {
            // Does nothing until a theme is loaded, which also leaves bSaveOnExit as it was.
            if (!bThemeLoaded)
            {
                return;
            }
            SaveThemeIni(Theme.Files.Ini);
            Globals.MyObjects.SaveImages();
            if (Theme.CustomEmulatorLayouts)
            {
                // Writes one ini per emulator title, named after that title, in the theme's
                // folder.
                foreach (string emulator in Globals.EmulatorList)
                {
                    Globals.MyObjects.SaveIni(Path.Combine(Theme.Folders.Path, emulator + ".ini"), ThemeObjectIniType.Emulator, emulator);
                }
            }
            if (Theme.CustomModuleLayouts)
            {
                for (int i = 0; i < Globals.ModuleList.Count; i++)
                {
                    // The module ini name comes from the background file name: it is lower-cased,
                    // every "bak" becomes "_module", ".png" is removed and ".ini" is added, so for
                    // example "MusicBak.png" gives "music_module.ini". ModuleBackgrounds must be
                    // at least as long as ModuleList.
                    string iniName = Globals.ModuleBackgrounds[i].ToLower().Replace("bak", "_module").Replace(".png", "") + ".ini";
                    Globals.MyObjects.SaveIni(Path.Combine(Theme.Folders.Path, iniName), ThemeObjectIniType.Modules, Globals.ModuleList[i]);
                }
            }
            if (Theme.CustomControlPanel)
            {
                // The control-panel layout goes to the program's CONTROLPANEL folder, not to the
                // theme's folder.
                Globals.MyObjects.SaveCPIni(Path.Combine(Folders.ControlPanel.Path, "ControlPanel.ini"));
            }
            // Cleared only after every write, so an exception from any of them leaves it set.
            Globals.bSaveOnExit = false;
        }

        /// <summary>The values a theme starts from before its ini is read.</summary>
        private void SetDefaultOptions()
        {
            Theme.Version = 4;
            // The theme size and the resolution both start at 800 by 600.
            Theme.Width = 800;
            Theme.Height = 600;
            Theme.ResX = 800;
            Theme.ResY = 600;
            Theme.MainFont = new Font(Globals.DefaultMainFontName, Globals.DefaultMainFontSize, Globals.DefaultMainFontStyle);
            Theme.TitleFont = new Font(Globals.DefaultTitleFontName, Globals.DefaultTitleFontSize, Globals.DefaultTitleFontStyle);
            Theme.TextColor = Color.White;
            Theme.OutlineColor = Color.Black;
            Theme.ArcadeMode = false;
            Theme.AlphaChannel = false;
            Theme.PopUpDescription = false;
            Theme.StaticStartPageList = false;
            Theme.WeatherConditionIcon = false;
            Theme.DontZoomStartPageLogos = false;
            Theme.BackgroundImage = true;
            Theme.BackgroundSnap = false;
            Theme.AnimateBackground = false;
            Theme.AlphaBlendVideos = false;
            Theme.WhiteDialogText = false;
            Theme.OutlineFonts = false;
            Theme.AnimatedSelector = false;
            Theme.ShowButtons = true;
            Theme.ShowWeather = false;
            Theme.ForeGroundTopMost = false;
            Theme.ShowDateTime = true;
            Theme.DisplayTitleText = true;
            Theme.ShowListNumbers = true;
            Theme.CustomEmulatorLayouts = false;
            Theme.CustomModuleLayouts = false;
            Theme.CustomControlPanel = false;
            Theme.DisplayEmulatorMenus = false;
            Theme.RotatePlus90 = false;
            Theme.LowerCaseTitleFont = false;
            Theme.ShowSelectionText = true;
            Theme.RightJustifyTitleText = false;
        }

        /// <summary>The emulators set up in the front-end's CONFIG\GameEx.ini, by title.</summary>
        private void GetMainEmulators()
        {
            // Cleared first so that calling again does not add titles twice.
            Globals.EmulatorList.Clear();
            var ini = new IniFile(Path.Combine(Folders.Config, "GameEx.ini"));
            // Sections Emulator_1 to Emulator_MaxEmulators are read in order, both ends included.
            // A missing or empty TitleText is skipped, so titles in Emulator_1 and Emulator_3 give
            // a list of two. Each read reopens GameEx.ini.
            for (int i = 1; i <= Globals.MaxEmulators; i++)
            {
                string title = ini.ReadString("Emulator_" + i, "TitleText", "");
                if (!string.IsNullOrEmpty(title))
                {
                    Globals.EmulatorList.Add(title);
                }
            }
        }

        private void PrintTemplate()
        {
            if (Globals.MainBitmap == null)
            {
                return;
            }
            // Tying the dialog to the document passes the chosen printer and its settings to
            // PrintDocument1.
            PrintDialog1.Document = PrintDocument1;
            if (PrintDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    PrintDocument1.Print();
                }
                catch (Exception ex)
                {
                    // A print failure is logged and shown, and the editor carries on.
                    LogFile.WriteEntry("PrintTemplate", "frmMain", ex.Message, ex.StackTrace);
                    MessageBox.Show("An error occured while attempting to print." + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle area = e.MarginBounds;
            // The smaller ratio fits the bitmap inside the margins without stretching it: 800x600
            // into 650x900 gives min(0.8125, 1.5) = 0.8125, which prints 650 by 487.5.
            float scale = Math.Min(area.Width / (float)Globals.MainBitmap.Width, area.Height / (float)Globals.MainBitmap.Height);
            e.Graphics.DrawImage(Globals.MainBitmap, area.X, area.Y, Globals.MainBitmap.Width * scale, Globals.MainBitmap.Height * scale);
            // Everything fits on one page.
            e.HasMorePages = false;
        }
    }
}

namespace ThemeEditor {
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmMain : System.Windows.Forms.Form {
        private System.Collections.Generic.List<Template> TemplateArray;
        private System.Collections.Generic.List<string> LogoArray;

        private System.Drawing.Point @StartMouse;
        private bool bTemplateMode;
        private bool bGridOn;
        private bool bShowText;
        private bool @bNoEvent;
        private bool bThemeLoaded;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip _tbButtons;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonNew;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonOpen;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonSave;

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonPrint;

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonText;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonEdit;

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator3;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonZoomIn;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonZoomOut;

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator4;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonCopy;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonPaste;

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator5;

        private System.Windows.Forms.ToolStripButton _ToolBarButtonGrid;

        private System.Windows.Forms.Panel _pnlTools;

        private System.Windows.Forms.StatusStrip _stbLocation;

        private System.Windows.Forms.GroupBox _grpObjectProperties;

        private System.Windows.Forms.Button _btnText;

        private System.Windows.Forms.Button _btnLock;

        private System.Windows.Forms.Button _btnShow;

        private System.Windows.Forms.Button _btnChange;

        private System.Windows.Forms.Button _btnReload;

        private System.Windows.Forms.Button _btnEdit;

        private System.Windows.Forms.Button _btnFont;

        private System.Windows.Forms.TextBox _txtName;

        private System.Windows.Forms.TextBox _txtTop;

        private System.Windows.Forms.TextBox _txtLeft;

        private System.Windows.Forms.TextBox _txtHeight;

        private System.Windows.Forms.TextBox _txtWidth;

        private System.Windows.Forms.Label _lblY;

        private System.Windows.Forms.Label _lblX;

        private System.Windows.Forms.Label _lblH;

        private System.Windows.Forms.Label _lblW;

        private System.Windows.Forms.GroupBox _grpObjectBrowser;

        private System.Windows.Forms.GroupBox _grpTemplate;

        private System.Windows.Forms.Panel _pnlMain;

        private System.Windows.Forms.TreeView _trvTemplates;

        private System.Windows.Forms.TreeView _trvObjectBrowser;

        private System.Windows.Forms.ImageList _iObjects;

        private System.Windows.Forms.PrintDialog _PrintDialog1;

        private System.Drawing.Printing.PrintDocument _PrintDocument1;

        private System.Windows.Forms.ImageList _iTemplates;

        private System.Windows.Forms.ToolStripStatusLabel _tslCursorPos;

        private System.Windows.Forms.MenuStrip _MenuStrip1;

        private System.Windows.Forms.ToolStripMenuItem _mnuFile;

        private System.Windows.Forms.ToolStripMenuItem _mnuNew;

        private System.Windows.Forms.ToolStripMenuItem _mnuOpen;

        private System.Windows.Forms.ToolStripMenuItem _mnuSave;

        private System.Windows.Forms.ToolStripMenuItem _mnuSaveAs;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem1;

        private System.Windows.Forms.ToolStripMenuItem _mnuPrint;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem2;

        private System.Windows.Forms.ToolStripMenuItem _mnuImportMameWahLayout;

        private System.Windows.Forms.ToolStripMenuItem _mnuExportTemplate;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem3;

        private System.Windows.Forms.ToolStripMenuItem _mnuExit;

        private System.Windows.Forms.ToolStripMenuItem _mnuEdit;

        private System.Windows.Forms.ToolStripMenuItem _mnuCopy;

        private System.Windows.Forms.ToolStripMenuItem _mnuPaste;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem4;

        private System.Windows.Forms.ToolStripMenuItem _mnuAudio;

        private System.Windows.Forms.ToolStripMenuItem _mnuVideo;

        private System.Windows.Forms.ToolStripMenuItem _mnuSelectorBarEditor;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem5;

        private System.Windows.Forms.ToolStripMenuItem _mnuOptions;

        private System.Windows.Forms.ToolStripMenuItem _mnuObject;

        private System.Windows.Forms.ToolStripMenuItem _mnuTransform;

        private System.Windows.Forms.ToolStripMenuItem _mnuRotateCW;

        private System.Windows.Forms.ToolStripMenuItem _mnuRotateCCW;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem6;

        private System.Windows.Forms.ToolStripMenuItem _mnuFlipVertical;

        private System.Windows.Forms.ToolStripMenuItem _mnuFlipHorizontal;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlign;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignLeft;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignHorizontalCenter;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignRight;

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem7;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignTop;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignVerticalCenter;

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignBottom;

        private System.Windows.Forms.ToolStripMenuItem _mnuAdjustColor;

        private System.Windows.Forms.ToolStripMenuItem _mnuHelp;

        private System.Windows.Forms.ToolStripMenuItem _mnuAbout;

        private ZoomPanPictureBox _picMain;

        private System.Windows.Forms.ToolStripStatusLabel _tslZoom;

        private System.Windows.Forms.ToolStripMenuItem _ToolStripMenuItem8;


        public frmMain() {
            Load += frmMain_Load;
            FormClosing += frmMain_FormClosing;
            KeyDown += frmMain_KeyDown;
            TemplateArray = new System.Collections.Generic.List<Template>();
            LogoArray = new System.Collections.Generic.List<string>();
            bTemplateMode = false;
            bGridOn = false;
            bShowText = true;
            @bNoEvent = false;
            bThemeLoaded = false;
            InitializeComponent();
        }

        private void UpdateLocation() {
            @bNoEvent = true;
            txtLeft.Text = Globals.MyObjects.GetSelectedObject().X.ToString();
            txtTop.Text = Globals.MyObjects.GetSelectedObject().Y.ToString();
            txtWidth.Text = Globals.MyObjects.GetSelectedObject().Width.ToString();
            txtHeight.Text = Globals.MyObjects.GetSelectedObject().Height.ToString();
            @bNoEvent = false;
        }

        private void DisplaySelectedObject() {
            if (Globals.MyObjects.IsValidSelection()) {
                txtName.Text = Globals.MyObjects.GetSelectedObject().Name;
                UpdateLocation();
                if (Globals.MyObjects.GetSelectedObject().Show) {
                    btnShow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                }
                else {
                    btnShow.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                }

                if (Globals.MyObjects.GetSelectedObject().Lock) {
                    btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                }
                else {
                    btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                }
            }
        }

        private System.Windows.Forms.TreeNode DisplaySelectedObjectListView(string name, string category) {
            foreach (System.Windows.Forms.TreeNode treeObject_loopVariable in trvObjectBrowser.Nodes) {
                int indexCategory = treeObject_loopVariable.Index;
                if ((trvObjectBrowser.Nodes[indexCategory].Text == category)) {
                    foreach (System.Windows.Forms.TreeNode treeObject_loopVariable1 in trvObjectBrowser.Nodes[indexCategory].Nodes) {
                        int indexName = treeObject_loopVariable1.Index;
                        if ((trvObjectBrowser.Nodes[indexCategory].Nodes[indexName].Text == name))
                            return trvObjectBrowser.Nodes[indexCategory].Nodes[indexName];
                    }
                }
            }
            return null;
        }

        internal void ProcessExited(object sender, System.EventArgs e) {
            ((System.Diagnostics.Process)sender).Close();
        }

        private void EditObjectImage() {
            if (Globals.MyObjects.IsValidSelection() && (Globals.MyObjects.GetSelectedObject().ObjectType == ThemeObjectType.Image)) {
                try {
                    var editor = new System.Diagnostics.Process() {
                        StartInfo = {
                            FileName = Editor.ImageEditor,
                            Arguments = "\"" + Globals.MyObjects.GetSelectedObject().Filename + "\""
                        },
                        EnableRaisingEvents = true
                    };
                    editor.Exited += ProcessExited;
                    editor.Start();
                }
                catch (System.Exception ex) {
                    LogFile.WriteEntry("EditObjectImage", "frmMain", ex.Message, ex.StackTrace);
                }
            }
        }

        private void ChangeObjectFont() {
            try {
                if (Globals.MyObjects.IsValidSelection()) {
                    if ((Globals.MyObjects.GetSelectedObject().Name == "Title")) {
                        var fd1 = new System.Windows.Forms.FontDialog();
                        fd1.Font = Theme.TitleFont;
                        fd1.ShowDialog(this);
                        Theme.TitleFont = fd1.Font;
                        Globals.MyObjects.SetTitleFont(fd1.Font);
                        DrawObjects();
                        Globals.bSaveOnExit = true;
                    }
                    else {
                        var fd2 = new System.Windows.Forms.FontDialog();
                        fd2.Font = Theme.MainFont;
                        fd2.ShowDialog(this);
                        Theme.MainFont = fd2.Font;
                        Globals.MyObjects.SetMainFont(fd2.Font);
                        DrawObjects();
                        Globals.bSaveOnExit = true;
                    }
                }
            }
            catch (System.Exception ex) {
                LogFile.WriteEntry("ChangeObjectFont", "frmMain", ex.Message, ex.StackTrace);
            }
        }

        private void CopyObject() {
            if (Globals.MyObjects.IsValidSelection()) {
                var clipboardObj = new System.Windows.Forms.DataObject();
                clipboardObj.SetData(System.Windows.Forms.DataFormats.Bitmap, false, Globals.MyObjects.GetSelectedObject().CopyImage());
                System.Windows.Forms.Clipboard.SetDataObject(clipboardObj);
            }
        }

        private void PasteObject() {
            if (Globals.MyObjects.IsValidSelection()) {
                System.Windows.Forms.IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject() ?? new System.Windows.Forms.DataObject();
                if (dataObj.GetDataPresent(System.Windows.Forms.DataFormats.Bitmap)) {
                    Globals.MyObjects.GetSelectedObject().PasteImage((System.Drawing.Bitmap)dataObj.GetData(System.Windows.Forms.DataFormats.Bitmap));
                    Globals.MyObjects.GetSelectedObject().SetTransparency();
                    Globals.MyObjects.GetSelectedObject().RestoreResolution();
                    Globals.bSaveOnExit = true;
                    DrawObjects();
                }
            }
        }

        private void RenderTemplateObjects(ref System.Drawing.Graphics g) {
            foreach (Template t_loopVariable in TemplateArray) {
                Template t = t_loopVariable;
                if ((trvTemplates.SelectedNode.Text == t.Name)) {
                    Globals.MyObjects.RenderAll(g, t.Category, t.Layer, bShowText);
                }
            }

            int index = 0;
            foreach (string text in Globals.EmulatorList) {
                if ((trvTemplates.SelectedNode.Text == text)) {
                    Globals.MyObjects.RenderAll(g, "Emu Background", index, bShowText);
                    Globals.MyObjects.RenderAll(g, "Emu Foreground", index, bShowText);
                    Globals.MyObjects.RenderAll(g, "Buttons", 1.0f, bShowText);
                    if (Theme.CustomEmulatorLayouts) {
                        Globals.MyObjects.RenderAll(g, text, 0.0f, bShowText);
                    }
                    else {
                        Globals.MyObjects.RenderAll(g, "Layout", 0.0f, bShowText);
                    }
                }

                index++;
            }

            index = 0;
            foreach (string text in Globals.ModuleList) {
                if ((trvTemplates.SelectedNode.Text == text)) {
                    Globals.MyObjects.RenderAll(g, "Mod Background", index, bShowText);
                    Globals.MyObjects.RenderAll(g, "Mod Foreground", index, bShowText);
                    Globals.MyObjects.RenderAll(g, "Buttons", 1.0f, bShowText);
                    if (Theme.CustomModuleLayouts) {
                        Globals.MyObjects.RenderAll(g, text, 0.0f, bShowText);
                    }
                    else {
                        Globals.MyObjects.RenderAll(g, "Layout", 0.0f, bShowText);
                    }
                }

                index++;
            }
        }

        private void CheckTemplateObjectClick(int x, int y) {
            foreach (Template t_loopVariable in TemplateArray) {
                Template t = t_loopVariable;
                if ((trvTemplates.SelectedNode.Text == t.Name)) {
                    Globals.MyObjects.DoSelectionByClick(t.Category, t.Layer, x, y);
                }
            }

            int index = 0;
            foreach (string text in Globals.EmulatorList) {
                if ((trvTemplates.SelectedNode.Text == text)) {
                    Globals.MyObjects.DoSelectionByClick("Emu Background", index, x, y);
                    Globals.MyObjects.DoSelectionByClick("Buttons", 1.0f, x, y);
                    if (Theme.CustomEmulatorLayouts) {
                        Globals.MyObjects.DoSelectionByClick(text, 0.0f, x, y);
                    }
                    else {
                        Globals.MyObjects.DoSelectionByClick("Layout", 0.0f, x, y);
                    }
                }

                index++;
            }

            index = 0;
            foreach (string text in Globals.ModuleList) {
                if ((trvTemplates.SelectedNode.Text == text)) {
                    Globals.MyObjects.DoSelectionByClick("Mod Background", index, x, y);
                    Globals.MyObjects.DoSelectionByClick("Buttons", 1.0f, x, y);
                    if (Theme.CustomModuleLayouts) {
                        Globals.MyObjects.DoSelectionByClick(text, 0.0f, x, y);
                    }
                    else {
                        Globals.MyObjects.DoSelectionByClick("Layout", 0.0f, x, y);
                    }
                }

                index++;
            }
        }
    }
}

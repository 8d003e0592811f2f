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

        internal virtual System.Windows.Forms.ToolStrip tbButtons {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._tbButtons;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._tbButtons = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonNew;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonNew {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonNew;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonNew = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonOpen;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonOpen {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonOpen;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonOpen = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonSave;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonSave {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonSave;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonSave = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripSeparator1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripSeparator1 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonPrint;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonPrint {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonPrint;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonPrint = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator2 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripSeparator2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripSeparator2 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonText;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonText {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonText;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonText = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonEdit;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonEdit {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonEdit;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonEdit = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator3;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator3 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripSeparator3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripSeparator3 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonZoomIn;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonZoomIn {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonZoomIn;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonZoomIn = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonZoomOut;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonZoomOut {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonZoomOut;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonZoomOut = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator4;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator4 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripSeparator4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripSeparator4 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonCopy;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonCopy {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonCopy;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonCopy = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonPaste;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonPaste {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonPaste;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonPaste = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator5;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator5 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripSeparator5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripSeparator5 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _ToolBarButtonGrid;

        internal virtual System.Windows.Forms.ToolStripButton ToolBarButtonGrid {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolBarButtonGrid;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolBarButtonGrid = value;
            }
        }

        private System.Windows.Forms.Panel _pnlTools;

        internal virtual System.Windows.Forms.Panel pnlTools {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._pnlTools;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._pnlTools = value;
            }
        }

        private System.Windows.Forms.StatusStrip _stbLocation;

        internal virtual System.Windows.Forms.StatusStrip stbLocation {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._stbLocation;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._stbLocation = value;
            }
        }

        private System.Windows.Forms.GroupBox _grpObjectProperties;

        internal virtual System.Windows.Forms.GroupBox grpObjectProperties {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._grpObjectProperties;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._grpObjectProperties = value;
            }
        }

        private System.Windows.Forms.Button _btnText;

        internal virtual System.Windows.Forms.Button btnText {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnText;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnText = value;
            }
        }

        private System.Windows.Forms.Button _btnLock;

        internal virtual System.Windows.Forms.Button btnLock {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnLock;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnLock = value;
            }
        }

        private System.Windows.Forms.Button _btnShow;

        internal virtual System.Windows.Forms.Button btnShow {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnShow;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnShow = value;
            }
        }

        private System.Windows.Forms.Button _btnChange;

        internal virtual System.Windows.Forms.Button btnChange {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnChange;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnChange = value;
            }
        }

        private System.Windows.Forms.Button _btnReload;

        internal virtual System.Windows.Forms.Button btnReload {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnReload;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnReload = value;
            }
        }

        private System.Windows.Forms.Button _btnEdit;

        internal virtual System.Windows.Forms.Button btnEdit {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnEdit;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnEdit = value;
            }
        }

        private System.Windows.Forms.Button _btnFont;

        internal virtual System.Windows.Forms.Button btnFont {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._btnFont;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnFont = value;
            }
        }

        private System.Windows.Forms.TextBox _txtName;

        internal virtual System.Windows.Forms.TextBox txtName {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._txtName;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtName = value;
            }
        }

        private System.Windows.Forms.TextBox _txtTop;

        internal virtual System.Windows.Forms.TextBox txtTop {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._txtTop;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtTop = value;
            }
        }

        private System.Windows.Forms.TextBox _txtLeft;

        internal virtual System.Windows.Forms.TextBox txtLeft {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._txtLeft;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtLeft = value;
            }
        }

        private System.Windows.Forms.TextBox _txtHeight;

        internal virtual System.Windows.Forms.TextBox txtHeight {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._txtHeight;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtHeight = value;
            }
        }

        private System.Windows.Forms.TextBox _txtWidth;

        internal virtual System.Windows.Forms.TextBox txtWidth {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._txtWidth;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._txtWidth = value;
            }
        }

        private System.Windows.Forms.Label _lblY;

        internal virtual System.Windows.Forms.Label lblY {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._lblY;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblY = value;
            }
        }

        private System.Windows.Forms.Label _lblX;

        internal virtual System.Windows.Forms.Label lblX {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._lblX;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblX = value;
            }
        }

        private System.Windows.Forms.Label _lblH;

        internal virtual System.Windows.Forms.Label lblH {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._lblH;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblH = value;
            }
        }

        private System.Windows.Forms.Label _lblW;

        internal virtual System.Windows.Forms.Label lblW {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._lblW;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._lblW = value;
            }
        }

        private System.Windows.Forms.GroupBox _grpObjectBrowser;

        internal virtual System.Windows.Forms.GroupBox grpObjectBrowser {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._grpObjectBrowser;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._grpObjectBrowser = value;
            }
        }

        private System.Windows.Forms.GroupBox _grpTemplate;

        internal virtual System.Windows.Forms.GroupBox grpTemplate {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._grpTemplate;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._grpTemplate = value;
            }
        }

        private System.Windows.Forms.Panel _pnlMain;

        internal virtual System.Windows.Forms.Panel pnlMain {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._pnlMain;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._pnlMain = value;
            }
        }

        private System.Windows.Forms.TreeView _trvTemplates;

        internal virtual System.Windows.Forms.TreeView trvTemplates {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._trvTemplates;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._trvTemplates = value;
            }
        }

        private System.Windows.Forms.TreeView _trvObjectBrowser;

        internal virtual System.Windows.Forms.TreeView trvObjectBrowser {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._trvObjectBrowser;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._trvObjectBrowser = value;
            }
        }

        private System.Windows.Forms.ImageList _iObjects;

        internal virtual System.Windows.Forms.ImageList iObjects {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._iObjects;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iObjects = value;
            }
        }

        private System.Windows.Forms.PrintDialog _PrintDialog1;

        internal virtual System.Windows.Forms.PrintDialog PrintDialog1 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._PrintDialog1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._PrintDialog1 = value;
            }
        }

        private System.Drawing.Printing.PrintDocument _PrintDocument1;

        internal virtual System.Drawing.Printing.PrintDocument PrintDocument1 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._PrintDocument1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._PrintDocument1 = value;
            }
        }

        private System.Windows.Forms.ImageList _iTemplates;

        internal virtual System.Windows.Forms.ImageList iTemplates {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._iTemplates;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._iTemplates = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _tslCursorPos;

        internal virtual System.Windows.Forms.ToolStripStatusLabel tslCursorPos {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._tslCursorPos;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._tslCursorPos = value;
            }
        }

        private System.Windows.Forms.MenuStrip _MenuStrip1;

        internal virtual System.Windows.Forms.MenuStrip MenuStrip1 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._MenuStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._MenuStrip1 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuFile;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuFile {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuFile;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuFile = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuNew;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuNew {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuNew;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuNew = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuOpen;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuOpen {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuOpen;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuOpen = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuSave;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuSave {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuSave;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuSave = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuSaveAs;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuSaveAs {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuSaveAs;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuSaveAs = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem1;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem1 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuPrint;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuPrint {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuPrint;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuPrint = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem2;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem2 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuImportMameWahLayout;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuImportMameWahLayout {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuImportMameWahLayout;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuImportMameWahLayout = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuExportTemplate;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuExportTemplate {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuExportTemplate;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuExportTemplate = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem3;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem3 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuExit;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuExit {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuExit;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuExit = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuEdit;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuEdit {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuEdit;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuEdit = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuCopy;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuCopy {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuCopy;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuCopy = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuPaste;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuPaste {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuPaste;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuPaste = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem4;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem4 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem4 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAudio;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAudio {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAudio;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAudio = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuVideo;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuVideo {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuVideo;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuVideo = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuSelectorBarEditor;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuSelectorBarEditor {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuSelectorBarEditor;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuSelectorBarEditor = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem5;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem5 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuOptions;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuOptions {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuOptions;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuOptions = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuObject;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuObject {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuObject;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuObject = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuTransform;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuTransform {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuTransform;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuTransform = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuRotateCW;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuRotateCW {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuRotateCW;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuRotateCW = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuRotateCCW;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuRotateCCW {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuRotateCCW;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuRotateCCW = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem6;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem6 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem6 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuFlipVertical;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuFlipVertical {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuFlipVertical;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuFlipVertical = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuFlipHorizontal;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuFlipHorizontal {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuFlipHorizontal;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuFlipHorizontal = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlign;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlign {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlign;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlign = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignLeft;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignLeft {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignLeft;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignLeft = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignHorizontalCenter;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignHorizontalCenter {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignHorizontalCenter;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignHorizontalCenter = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignRight;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignRight {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignRight;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignRight = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem7;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem7 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem7;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem7 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignTop;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignTop {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignTop;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignTop = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignVerticalCenter;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignVerticalCenter {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignVerticalCenter;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignVerticalCenter = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAlignBottom;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignBottom {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAlignBottom;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlignBottom = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAdjustColor;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAdjustColor {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAdjustColor;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAdjustColor = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuHelp;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuHelp {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuHelp;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuHelp = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _mnuAbout;

        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAbout {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._mnuAbout;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAbout = value;
            }
        }

        private ZoomPanPictureBox _picMain;

        internal virtual ZoomPanPictureBox picMain {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._picMain;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._picMain = value;
            }
        }

        private System.Windows.Forms.ToolStripStatusLabel _tslZoom;

        internal virtual System.Windows.Forms.ToolStripStatusLabel tslZoom {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._tslZoom;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._tslZoom = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ToolStripMenuItem8;

        internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem8 {
            [System.Diagnostics.DebuggerNonUserCode()]
            get {
                return this._ToolStripMenuItem8;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem8 = value;
            }
        }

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
                System.Windows.Forms.IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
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

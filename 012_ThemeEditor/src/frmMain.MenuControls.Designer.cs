namespace ThemeEditor {
    using System;
    using Microsoft.VisualBasic.CompilerServices;
    
    
    public partial class frmMain : System.Windows.Forms.Form {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuExportTemplate {
            get {
                return this._mnuExportTemplate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuExportTemplate_Click);
                temp = this._mnuExportTemplate;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuExportTemplate = value;
                temp = this._mnuExportTemplate;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3 {
            get {
                return this._ToolStripMenuItem3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem3 = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuExit {
            get {
                return this._mnuExit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuExit_Click);
                temp = this._mnuExit;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuExit = value;
                temp = this._mnuExit;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuEdit {
            get {
                return this._mnuEdit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuEdit = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuCopy {
            get {
                return this._mnuCopy;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuCopy_Click);
                temp = this._mnuCopy;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuCopy = value;
                temp = this._mnuCopy;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuPaste {
            get {
                return this._mnuPaste;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuPaste_Click);
                temp = this._mnuPaste;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuPaste = value;
                temp = this._mnuPaste;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem4 {
            get {
                return this._ToolStripMenuItem4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem4 = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAudio {
            get {
                return this._mnuAudio;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAudio_Click);
                temp = this._mnuAudio;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAudio = value;
                temp = this._mnuAudio;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuVideo {
            get {
                return this._mnuVideo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuVideo_Click);
                temp = this._mnuVideo;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuVideo = value;
                temp = this._mnuVideo;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuSelectorBarEditor {
            get {
                return this._mnuSelectorBarEditor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuSelectorBarEditor_Click);
                temp = this._mnuSelectorBarEditor;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuSelectorBarEditor = value;
                temp = this._mnuSelectorBarEditor;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5 {
            get {
                return this._ToolStripMenuItem5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem5 = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuOptions {
            get {
                return this._mnuOptions;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuOptions_Click);
                temp = this._mnuOptions;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuOptions = value;
                temp = this._mnuOptions;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuObject {
            get {
                return this._mnuObject;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuObject = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuTransform {
            get {
                return this._mnuTransform;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuTransform = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuRotateCW {
            get {
                return this._mnuRotateCW;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuRotateCW_Click);
                temp = this._mnuRotateCW;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuRotateCW = value;
                temp = this._mnuRotateCW;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuRotateCCW {
            get {
                return this._mnuRotateCCW;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuRotateCCW_Click);
                temp = this._mnuRotateCCW;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuRotateCCW = value;
                temp = this._mnuRotateCCW;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem6 {
            get {
                return this._ToolStripMenuItem6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem6 = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuFlipVertical {
            get {
                return this._mnuFlipVertical;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuFlipVertical_Click);
                temp = this._mnuFlipVertical;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuFlipVertical = value;
                temp = this._mnuFlipVertical;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuFlipHorizontal {
            get {
                return this._mnuFlipHorizontal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuFlipHorizontal_Click);
                temp = this._mnuFlipHorizontal;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuFlipHorizontal = value;
                temp = this._mnuFlipHorizontal;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlign {
            get {
                return this._mnuAlign;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuAlign = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignLeft {
            get {
                return this._mnuAlignLeft;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAlignLeft_Click);
                temp = this._mnuAlignLeft;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignLeft = value;
                temp = this._mnuAlignLeft;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignHorizontalCenter {
            get {
                return this._mnuAlignHorizontalCenter;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuHorizontalCenter_Click);
                temp = this._mnuAlignHorizontalCenter;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignHorizontalCenter = value;
                temp = this._mnuAlignHorizontalCenter;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignRight {
            get {
                return this._mnuAlignRight;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAlignRight_Click);
                temp = this._mnuAlignRight;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignRight = value;
                temp = this._mnuAlignRight;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem7 {
            get {
                return this._ToolStripMenuItem7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ToolStripMenuItem7 = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignTop {
            get {
                return this._mnuAlignTop;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAlignTop_Click);
                temp = this._mnuAlignTop;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignTop = value;
                temp = this._mnuAlignTop;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignVerticalCenter {
            get {
                return this._mnuAlignVerticalCenter;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuVerticalCenter_Click);
                temp = this._mnuAlignVerticalCenter;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignVerticalCenter = value;
                temp = this._mnuAlignVerticalCenter;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAlignBottom {
            get {
                return this._mnuAlignBottom;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAlignBottom_Click);
                temp = this._mnuAlignBottom;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAlignBottom = value;
                temp = this._mnuAlignBottom;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAdjustColor {
            get {
                return this._mnuAdjustColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAdjustColour_Click);
                temp = this._mnuAdjustColor;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAdjustColor = value;
                temp = this._mnuAdjustColor;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuHelp {
            get {
                return this._mnuHelp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mnuHelp = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem mnuAbout {
            get {
                return this._mnuAbout;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.mnuAbout_Click);
                temp = this._mnuAbout;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._mnuAbout = value;
                temp = this._mnuAbout;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual ZoomPanPictureBox picMain {
            get {
                return this._picMain;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.Windows.Forms.MouseEventHandler val;
                System.Windows.Forms.MouseEventHandler val1;
                System.Windows.Forms.MouseEventHandler val2;
                System.Windows.Forms.MouseEventHandler val3;
                ZoomPanPictureBox temp;
                val = new System.Windows.Forms.MouseEventHandler(this.picMain_MouseDown);
                val1 = new System.Windows.Forms.MouseEventHandler(this.picMain_DoubleClick);
                val2 = new System.Windows.Forms.MouseEventHandler(this.picMain_MouseUp);
                val3 = new System.Windows.Forms.MouseEventHandler(this.picMain_MouseMove);
                temp = this._picMain;
                if ((temp != null)) {
                    temp.MouseDown -= val;
                    temp.MouseDoubleClick -= val1;
                    temp.MouseUp -= val2;
                    temp.MouseMove -= val3;
                }
                this._picMain = value;
                temp = this._picMain;
                if ((temp != null)) {
                    temp.MouseDown += val;
                    temp.MouseDoubleClick += val1;
                    temp.MouseUp += val2;
                    temp.MouseMove += val3;
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripStatusLabel tslZoom {
            get {
                return this._tslZoom;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._tslZoom = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem8 {
            get {
                return this._ToolStripMenuItem8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                System.EventHandler val;
                System.Windows.Forms.ToolStripMenuItem temp;
                val = new System.EventHandler(this.ToolStripMenuItem8_Click);
                temp = this._ToolStripMenuItem8;
                if ((temp != null)) {
                    temp.Click -= val;
                }
                this._ToolStripMenuItem8 = value;
                temp = this._ToolStripMenuItem8;
                if ((temp != null)) {
                    temp.Click += val;
                }
            }
        }
    }
}

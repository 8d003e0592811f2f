using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmNewTheme : Form
	{
		#region Windows Form Designer generated code

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		[AccessedThroughProperty("btnCancel")]
		private Button _btnCancel;
		[AccessedThroughProperty("btnOk")]
		private Button _btnOk;
		[AccessedThroughProperty("grpThemeName")]
		private GroupBox _grpThemeName;
		[AccessedThroughProperty("btnBrowseThemes")]
		private Button _btnBrowseThemes;
		[AccessedThroughProperty("txtThemeSource")]
		private TextBox _txtThemeSource;
		[AccessedThroughProperty("txtThemeName")]
		private TextBox _txtThemeName;
		[AccessedThroughProperty("grpSizeOptions")]
		private GroupBox _grpSizeOptions;
		[AccessedThroughProperty("txtHeight")]
		private TextBox _txtHeight;
		[AccessedThroughProperty("lblHeight")]
		private Label _lblHeight;
		[AccessedThroughProperty("txtWidth")]
		private TextBox _txtWidth;
		[AccessedThroughProperty("lblWidth")]
		private Label _lblWidth;
		[AccessedThroughProperty("rdoCustomSize")]
		private RadioButton _rdoCustomSize;
		[AccessedThroughProperty("rdoSourceSize")]
		private RadioButton _rdoSourceSize;
		[AccessedThroughProperty("rdoAutoVersion")]
		private RadioButton _rdoAutoVersion;
		[AccessedThroughProperty("rdoVersion2")]
		private RadioButton _rdoVersion2;
		[AccessedThroughProperty("grpVersionOptions")]
		private GroupBox _grpVersionOptions;
		[AccessedThroughProperty("rdoVersion4")]
		private RadioButton _rdoVersion4;
		[AccessedThroughProperty("grpSourceTheme")]
		private GroupBox _grpSourceTheme;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewTheme));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.grpThemeName = new System.Windows.Forms.GroupBox();
			this.txtThemeName = new System.Windows.Forms.TextBox();
			this.btnBrowseThemes = new System.Windows.Forms.Button();
			this.txtThemeSource = new System.Windows.Forms.TextBox();
			this.grpSourceTheme = new System.Windows.Forms.GroupBox();
			this.grpSizeOptions = new System.Windows.Forms.GroupBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.lblHeight = new System.Windows.Forms.Label();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.lblWidth = new System.Windows.Forms.Label();
			this.rdoCustomSize = new System.Windows.Forms.RadioButton();
			this.rdoSourceSize = new System.Windows.Forms.RadioButton();
			this.rdoAutoVersion = new System.Windows.Forms.RadioButton();
			this.rdoVersion2 = new System.Windows.Forms.RadioButton();
			this.grpVersionOptions = new System.Windows.Forms.GroupBox();
			this.rdoVersion4 = new System.Windows.Forms.RadioButton();
			this.grpThemeName.SuspendLayout();
			this.grpSourceTheme.SuspendLayout();
			this.grpSizeOptions.SuspendLayout();
			this.grpVersionOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(328, 263);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(9, 263);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			// 
			// grpThemeName
			// 
			this.grpThemeName.Controls.Add(this.txtThemeName);
			this.grpThemeName.Location = new System.Drawing.Point(8, 8);
			this.grpThemeName.Name = "grpThemeName";
			this.grpThemeName.Size = new System.Drawing.Size(416, 51);
			this.grpThemeName.TabIndex = 0;
			this.grpThemeName.TabStop = false;
			this.grpThemeName.Text = "Theme Name";
			// 
			// txtThemeName
			// 
			this.txtThemeName.Location = new System.Drawing.Point(19, 19);
			this.txtThemeName.Name = "txtThemeName";
			this.txtThemeName.Size = new System.Drawing.Size(380, 20);
			this.txtThemeName.TabIndex = 2;
			// 
			// btnBrowseThemes
			// 
			this.btnBrowseThemes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowseThemes.Location = new System.Drawing.Point(374, 20);
			this.btnBrowseThemes.Name = "btnBrowseThemes";
			this.btnBrowseThemes.Size = new System.Drawing.Size(24, 24);
			this.btnBrowseThemes.TabIndex = 5;
			this.btnBrowseThemes.Text = "...";
			// 
			// txtThemeSource
			// 
			this.txtThemeSource.Location = new System.Drawing.Point(18, 23);
			this.txtThemeSource.Name = "txtThemeSource";
			this.txtThemeSource.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtThemeSource.Size = new System.Drawing.Size(349, 20);
			this.txtThemeSource.TabIndex = 4;
			// 
			// grpSourceTheme
			// 
			this.grpSourceTheme.Controls.Add(this.txtThemeSource);
			this.grpSourceTheme.Controls.Add(this.btnBrowseThemes);
			this.grpSourceTheme.Location = new System.Drawing.Point(8, 65);
			this.grpSourceTheme.Name = "grpSourceTheme";
			this.grpSourceTheme.Size = new System.Drawing.Size(414, 59);
			this.grpSourceTheme.TabIndex = 9;
			this.grpSourceTheme.TabStop = false;
			this.grpSourceTheme.Text = "Source Theme";
			// 
			// grpSizeOptions
			// 
			this.grpSizeOptions.Controls.Add(this.txtHeight);
			this.grpSizeOptions.Controls.Add(this.lblHeight);
			this.grpSizeOptions.Controls.Add(this.txtWidth);
			this.grpSizeOptions.Controls.Add(this.lblWidth);
			this.grpSizeOptions.Controls.Add(this.rdoCustomSize);
			this.grpSizeOptions.Controls.Add(this.rdoSourceSize);
			this.grpSizeOptions.Location = new System.Drawing.Point(8, 130);
			this.grpSizeOptions.Name = "grpSizeOptions";
			this.grpSizeOptions.Size = new System.Drawing.Size(416, 59);
			this.grpSizeOptions.TabIndex = 10;
			this.grpSizeOptions.TabStop = false;
			this.grpSizeOptions.Text = "Size Options";
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point(349, 25);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size(48, 20);
			this.txtHeight.TabIndex = 5;
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.Location = new System.Drawing.Point(307, 28);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(41, 13);
			this.lblHeight.TabIndex = 4;
			this.lblHeight.Text = "Height:";
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(258, 25);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(48, 20);
			this.txtWidth.TabIndex = 3;
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point(219, 28);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(38, 13);
			this.lblWidth.TabIndex = 2;
			this.lblWidth.Text = "Width:";
			// 
			// rdoCustomSize
			// 
			this.rdoCustomSize.AutoSize = true;
			this.rdoCustomSize.Location = new System.Drawing.Point(127, 25);
			this.rdoCustomSize.Name = "rdoCustomSize";
			this.rdoCustomSize.Size = new System.Drawing.Size(86, 17);
			this.rdoCustomSize.TabIndex = 1;
			this.rdoCustomSize.Text = "Custom Size:";
			this.rdoCustomSize.UseVisualStyleBackColor = true;
			// 
			// rdoSourceSize
			// 
			this.rdoSourceSize.AutoSize = true;
			this.rdoSourceSize.Checked = true;
			this.rdoSourceSize.Location = new System.Drawing.Point(14, 25);
			this.rdoSourceSize.Name = "rdoSourceSize";
			this.rdoSourceSize.Size = new System.Drawing.Size(104, 17);
			this.rdoSourceSize.TabIndex = 0;
			this.rdoSourceSize.TabStop = true;
			this.rdoSourceSize.Text = "Use Source Size";
			this.rdoSourceSize.UseVisualStyleBackColor = true;
			// 
			// rdoAutoVersion
			// 
			this.rdoAutoVersion.AutoSize = true;
			this.rdoAutoVersion.Checked = true;
			this.rdoAutoVersion.Location = new System.Drawing.Point(14, 21);
			this.rdoAutoVersion.Name = "rdoAutoVersion";
			this.rdoAutoVersion.Size = new System.Drawing.Size(85, 17);
			this.rdoAutoVersion.TabIndex = 6;
			this.rdoAutoVersion.TabStop = true;
			this.rdoAutoVersion.Text = "Auto Version";
			this.rdoAutoVersion.UseVisualStyleBackColor = true;
			// 
			// rdoVersion2
			// 
			this.rdoVersion2.AutoSize = true;
			this.rdoVersion2.Location = new System.Drawing.Point(157, 21);
			this.rdoVersion2.Name = "rdoVersion2";
			this.rdoVersion2.Size = new System.Drawing.Size(69, 17);
			this.rdoVersion2.TabIndex = 7;
			this.rdoVersion2.Text = "Version 2";
			this.rdoVersion2.UseVisualStyleBackColor = true;
			// 
			// grpVersionOptions
			// 
			this.grpVersionOptions.Controls.Add(this.rdoVersion4);
			this.grpVersionOptions.Controls.Add(this.rdoVersion2);
			this.grpVersionOptions.Controls.Add(this.rdoAutoVersion);
			this.grpVersionOptions.Location = new System.Drawing.Point(8, 195);
			this.grpVersionOptions.Name = "grpVersionOptions";
			this.grpVersionOptions.Size = new System.Drawing.Size(416, 54);
			this.grpVersionOptions.TabIndex = 11;
			this.grpVersionOptions.TabStop = false;
			this.grpVersionOptions.Text = "Version Options";
			// 
			// rdoVersion4
			// 
			this.rdoVersion4.AutoSize = true;
			this.rdoVersion4.Location = new System.Drawing.Point(298, 21);
			this.rdoVersion4.Name = "rdoVersion4";
			this.rdoVersion4.Size = new System.Drawing.Size(69, 17);
			this.rdoVersion4.TabIndex = 8;
			this.rdoVersion4.Text = "Version 4";
			this.rdoVersion4.UseVisualStyleBackColor = true;
			// 
			// frmNewTheme
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 309);
			this.Controls.Add(this.grpVersionOptions);
			this.Controls.Add(this.grpSizeOptions);
			this.Controls.Add(this.grpSourceTheme);
			this.Controls.Add(this.grpThemeName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewTheme";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Theme";
			this.TopMost = true;
			this.grpThemeName.ResumeLayout(false);
			this.grpThemeName.PerformLayout();
			this.grpSourceTheme.ResumeLayout(false);
			this.grpSourceTheme.PerformLayout();
			this.grpSizeOptions.ResumeLayout(false);
			this.grpSizeOptions.PerformLayout();
			this.grpVersionOptions.ResumeLayout(false);
			this.grpVersionOptions.PerformLayout();
			this.ResumeLayout(false);

		}
		internal virtual Button btnCancel {
			get {
				return _btnCancel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.btnCancel_Click;
				if (_btnCancel != null) {
					_btnCancel.Click -= eventHandler;
				}
				_btnCancel = value;
				if (_btnCancel != null) {
					_btnCancel.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnOk {
			get {
				return _btnOk;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.btnOk_Click;
				if (_btnOk != null) {
					_btnOk.Click -= eventHandler;
				}
				_btnOk = value;
				if (_btnOk != null) {
					_btnOk.Click += eventHandler;
				}
			}
		}
		internal virtual GroupBox grpThemeName {
			get {
				return _grpThemeName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_grpThemeName = value;
			}
		}
		internal virtual Button btnBrowseThemes {
			get {
				return _btnBrowseThemes;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.btnBrowseThemes_Click;
				if (_btnBrowseThemes != null) {
					_btnBrowseThemes.Click -= eventHandler;
				}
				_btnBrowseThemes = value;
				if (_btnBrowseThemes != null) {
					_btnBrowseThemes.Click += eventHandler;
				}
			}
		}
		internal virtual TextBox txtThemeSource {
			get {
				return _txtThemeSource;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txtThemeSource = value;
			}
		}
		internal virtual TextBox txtThemeName {
			get {
				return _txtThemeName;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_txtThemeName = value;
			}
		}
		internal virtual GroupBox grpSizeOptions {
			get {
				return _grpSizeOptions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_grpSizeOptions = value;
			}
		}
		internal virtual TextBox txtHeight {
			get {
				return _txtHeight;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.txtHeight_TextChanged;
				KeyPressEventHandler eventHandler2 = this.txtHeight_KeyPress;
				if (_txtHeight != null) {
					_txtHeight.TextChanged -= eventHandler;
					_txtHeight.KeyPress -= eventHandler2;
				}
				_txtHeight = value;
				if (_txtHeight != null) {
					_txtHeight.TextChanged += eventHandler;
					_txtHeight.KeyPress += eventHandler2;
				}
			}
		}
		internal virtual Label lblHeight {
			get {
				return _lblHeight;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lblHeight = value;
			}
		}
		internal virtual TextBox txtWidth {
			get {
				return _txtWidth;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.txtWidth_TextChanged;
				KeyPressEventHandler eventHandler2 = this.txtWidth_KeyPress;
				if (_txtWidth != null) {
					_txtWidth.TextChanged -= eventHandler;
					_txtWidth.KeyPress -= eventHandler2;
				}
				_txtWidth = value;
				if (_txtWidth != null) {
					_txtWidth.TextChanged += eventHandler;
					_txtWidth.KeyPress += eventHandler2;
				}
			}
		}
		internal virtual Label lblWidth {
			get {
				return _lblWidth;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lblWidth = value;
			}
		}
		internal virtual RadioButton rdoCustomSize {
			get {
				return _rdoCustomSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_rdoCustomSize = value;
			}
		}
		internal virtual RadioButton rdoSourceSize {
			get {
				return _rdoSourceSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_rdoSourceSize = value;
			}
		}
		internal virtual RadioButton rdoAutoVersion {
			get {
				return _rdoAutoVersion;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_rdoAutoVersion = value;
			}
		}
		internal virtual RadioButton rdoVersion2 {
			get {
				return _rdoVersion2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_rdoVersion2 = value;
			}
		}
		internal virtual GroupBox grpVersionOptions {
			get {
				return _grpVersionOptions;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_grpVersionOptions = value;
			}
		}
		internal virtual RadioButton rdoVersion4 {
			get {
				return _rdoVersion4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_rdoVersion4 = value;
			}
		}
		internal virtual GroupBox grpSourceTheme {
			get {
				return _grpSourceTheme;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_grpSourceTheme = value;
			}
		}
		#endregion
	}
}

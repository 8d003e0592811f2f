/*
 * Shows a small welcome dialog where the user can create a theme, open an existing one, open a
 * download web page, or dismiss the dialog, and which records whether it should appear again.
 * Icons and their text labels trigger the same actions, because each label handler forwards to the
 * matching picture-box handler. Events are wired in the control property setters, which run when
 * InitializeComponent assigns each control. The create and open actions call into Globals.MainForm
 * and close the dialog only when that call returns true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ThemeEditor
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public class frmWelcome : System.Windows.Forms.Form
	{
		/// <summary>
		/// Load is subscribed first. InitializeComponent then assigns the control properties whose
		/// setters attach the Click and CheckedChanged handlers.
		/// </summary>
		public frmWelcome()
		{
			Load += this.frmWelcome_Load;
			InitializeComponent();
		}
		/// <summary>
		/// Closes only when NewTheme reports success, so a cancelled or failed creation leaves the
		/// dialog open for another choice.
		/// </summary>
		private void pbNew_Click(object sender, System.EventArgs e)
		{
			if (Globals.MainForm.NewTheme())
				Close();
		}
		/// <summary>
		/// Follows the same rule as pbNew_Click, using OpenThemeIni.
		/// </summary>
		private void pbOpen_Click(object sender, System.EventArgs e)
		{
			if (Globals.MainForm.OpenThemeIni())
				Close();
		}
		/// <summary>
		/// If Process.Start throws, Close is not reached and the dialog stays open.
		/// </summary>
		private void pbDownload_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.themes.example/downloads/download.htm");
			Close();
		}
		private void pbHelp_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Clicking the text does the same as clicking its icon. The handlers being called ignore
		/// sender, so the label passed has no effect.
		/// </summary>
		private void lblNew_Click(object sender, System.EventArgs e)
		{
			pbNew_Click(lblNew, e);
		}
		private void lblOpen_Click(object sender, System.EventArgs e)
		{
			pbOpen_Click(lblNew, e);
		}
		private void lblDownload_Click(object sender, System.EventArgs e)
		{
			pbDownload_Click(lblNew, e);
		}
		private void lblHelp_Click(object sender, System.EventArgs e)
		{
			pbHelp_Click(lblNew, e);
		}
		/// <summary>
		/// Mirrors the box into General.ShowWelcome on each change. InitializeComponent sets
		/// Checked to true after the setter has wired this handler, so building the form raises
		/// this event once and sets ShowWelcome to true.
		/// </summary>
		private void chkShow_CheckedChanged(object sender, System.EventArgs e)
		{
			General.ShowWelcome = chkShow.Checked;
		}
		private void frmWelcome_Load(object sender, System.EventArgs e)
		{
		}


		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// base.Dispose sits in finally so the form's own resources are released even if
			// disposing the component container throws.
			try {
				if (disposing)
				{
					if (components != null)
						components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox _pbOpen;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWelcome));
			this.pbOpen = new System.Windows.Forms.PictureBox();
			this.pbNew = new System.Windows.Forms.PictureBox();
			this.pbDownload = new System.Windows.Forms.PictureBox();
			this.pbHelp = new System.Windows.Forms.PictureBox();
			this.chkShow = new System.Windows.Forms.CheckBox();
			this.lblNew = new System.Windows.Forms.Label();
			this.lblOpen = new System.Windows.Forms.Label();
			this.lblDownload = new System.Windows.Forms.Label();
			this.lblHelp = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)this.pbOpen).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbNew).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbDownload).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbHelp).BeginInit();
			this.SuspendLayout();
			//
			//pbOpen
			//
			this.pbOpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbOpen.Image = ((System.Drawing.Image)resources.GetObject("pbOpen.Image"));
			this.pbOpen.Location = new System.Drawing.Point(24, 56);
			this.pbOpen.Name = "pbOpen";
			this.pbOpen.Size = new System.Drawing.Size(32, 32);
			this.pbOpen.TabIndex = 0;
			this.pbOpen.TabStop = false;
			//
			//pbNew
			//
			this.pbNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbNew.Image = ((System.Drawing.Image)resources.GetObject("pbNew.Image"));
			this.pbNew.Location = new System.Drawing.Point(24, 16);
			this.pbNew.Name = "pbNew";
			this.pbNew.Size = new System.Drawing.Size(32, 32);
			this.pbNew.TabIndex = 1;
			this.pbNew.TabStop = false;
			//
			//pbDownload
			//
			this.pbDownload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbDownload.Image = ((System.Drawing.Image)resources.GetObject("pbDownload.Image"));
			this.pbDownload.Location = new System.Drawing.Point(24, 96);
			this.pbDownload.Name = "pbDownload";
			this.pbDownload.Size = new System.Drawing.Size(32, 32);
			this.pbDownload.TabIndex = 2;
			this.pbDownload.TabStop = false;
			//
			//pbHelp
			//
			this.pbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbHelp.Image = ((System.Drawing.Image)resources.GetObject("pbHelp.Image"));
			this.pbHelp.Location = new System.Drawing.Point(24, 136);
			this.pbHelp.Name = "pbHelp";
			this.pbHelp.Size = new System.Drawing.Size(32, 32);
			this.pbHelp.TabIndex = 3;
			this.pbHelp.TabStop = false;
			//
			//chkShow
			//
			this.chkShow.Checked = true;
			this.chkShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShow.Location = new System.Drawing.Point(8, 184);
			this.chkShow.Name = "chkShow";
			this.chkShow.Size = new System.Drawing.Size(168, 16);
			this.chkShow.TabIndex = 4;
			this.chkShow.Text = "Show this window next time";
			//
			//lblNew
			//
			this.lblNew.AutoSize = true;
			this.lblNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblNew.Location = new System.Drawing.Point(72, 24);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(102, 13);
			this.lblNew.TabIndex = 0;
			this.lblNew.Text = "Create a new theme";
			//
			//lblOpen
			//
			this.lblOpen.AutoSize = true;
			this.lblOpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblOpen.Location = new System.Drawing.Point(72, 64);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(118, 13);
			this.lblOpen.TabIndex = 1;
			this.lblOpen.Text = "Open an existing theme";
			//
			//lblDownload
			//
			this.lblDownload.AutoSize = true;
			this.lblDownload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblDownload.Location = new System.Drawing.Point(72, 104);
			this.lblDownload.Name = "lblDownload";
			this.lblDownload.Size = new System.Drawing.Size(171, 13);
			this.lblDownload.TabIndex = 2;
			this.lblDownload.Text = "Download themes from the internet";
			//
			//lblHelp
			//
			this.lblHelp.AutoSize = true;
			this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblHelp.Location = new System.Drawing.Point(72, 144);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(73, 13);
			this.lblHelp.TabIndex = 3;
			this.lblHelp.Text = "Show help file";
			//
			//frmWelcome
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 214);
			this.Controls.Add(this.lblHelp);
			this.Controls.Add(this.lblDownload);
			this.Controls.Add(this.lblOpen);
			this.Controls.Add(this.lblNew);
			this.Controls.Add(this.chkShow);
			this.Controls.Add(this.pbHelp);
			this.Controls.Add(this.pbDownload);
			this.Controls.Add(this.pbNew);
			this.Controls.Add(this.pbOpen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWelcome";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welcome to GameEx Theme Editor";
			((System.ComponentModel.ISupportInitialize)this.pbOpen).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbNew).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbDownload).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbHelp).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// The setter detaches pbOpen_Click from the old control before attaching it to the new
		/// one, so swapping controls never leaves the handler on both. Assigning null only unhooks
		/// it.
		/// </summary>
		internal virtual System.Windows.Forms.PictureBox pbOpen {
			get { return _pbOpen; }
			set {
				EventHandler handler = this.pbOpen_Click;
				if (_pbOpen != null) {
					_pbOpen.Click -= handler;
				}
				_pbOpen = value;
				if (_pbOpen != null) {
					_pbOpen.Click += handler;
				}
			}
		}
		private System.Windows.Forms.PictureBox _pbNew;
		internal virtual System.Windows.Forms.PictureBox pbNew {
			get { return _pbNew; }
			set {
				EventHandler handler = this.pbNew_Click;
				if (_pbNew != null) {
					_pbNew.Click -= handler;
				}
				_pbNew = value;
				if (_pbNew != null) {
					_pbNew.Click += handler;
				}
			}
		}
		private System.Windows.Forms.CheckBox _chkShow;
		/// <summary>
		/// Uses the same rewiring pattern, but for CheckedChanged instead of Click.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox chkShow {
			get { return _chkShow; }
			set {
				EventHandler handler = this.chkShow_CheckedChanged;
				if (_chkShow != null) {
					_chkShow.CheckedChanged -= handler;
				}
				_chkShow = value;
				if (_chkShow != null) {
					_chkShow.CheckedChanged += handler;
				}
			}
		}
		private System.Windows.Forms.Label _lblNew;
		internal virtual System.Windows.Forms.Label lblNew {
			get { return _lblNew; }
			set {
				EventHandler handler = this.lblNew_Click;
				if (_lblNew != null) {
					_lblNew.Click -= handler;
				}
				_lblNew = value;
				if (_lblNew != null) {
					_lblNew.Click += handler;
				}
			}
		}
		private System.Windows.Forms.PictureBox _pbDownload;
		internal virtual System.Windows.Forms.PictureBox pbDownload {
			get { return _pbDownload; }
			set {
				EventHandler handler = this.pbDownload_Click;
				if (_pbDownload != null) {
					_pbDownload.Click -= handler;
				}
				_pbDownload = value;
				if (_pbDownload != null) {
					_pbDownload.Click += handler;
				}
			}
		}
		private System.Windows.Forms.PictureBox _pbHelp;
		internal virtual System.Windows.Forms.PictureBox pbHelp {
			get { return _pbHelp; }
			set {
				EventHandler handler = this.pbHelp_Click;
				if (_pbHelp != null) {
					_pbHelp.Click -= handler;
				}
				_pbHelp = value;
				if (_pbHelp != null) {
					_pbHelp.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Label _lblOpen;
		internal virtual System.Windows.Forms.Label lblOpen {
			get { return _lblOpen; }
			set {
				EventHandler handler = this.lblOpen_Click;
				if (_lblOpen != null) {
					_lblOpen.Click -= handler;
				}
				_lblOpen = value;
				if (_lblOpen != null) {
					_lblOpen.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Label _lblDownload;

		internal virtual System.Windows.Forms.Label lblDownload {
			get { return _lblDownload; }
			set {
				EventHandler handler = this.lblDownload_Click;
				if (_lblDownload != null) {
					_lblDownload.Click -= handler;
				}
				_lblDownload = value;
				if (_lblDownload != null) {
					_lblDownload.Click += handler;
				}
			}
		}
		private System.Windows.Forms.Label _lblHelp;
		internal virtual System.Windows.Forms.Label lblHelp {
			get { return _lblHelp; }
			set {
				EventHandler handler = this.lblHelp_Click;
				if (_lblHelp != null) {
					_lblHelp.Click -= handler;
				}
				_lblHelp = value;
				if (_lblHelp != null) {
					_lblHelp.Click += handler;
				}
			}
		}
	}
}

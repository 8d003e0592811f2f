/*
 * Shows a fixed-size dialog with the editor's name and Globals.Version, which closes through its
 * Ok button or the Enter key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ThemeEditor
{
	/// <summary>
	/// Help, About: the editor's name and version.
	/// </summary>
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmAbout : System.Windows.Forms.Form
	{
		public frmAbout()
		{
			// Load is hooked before the controls exist, but it fires only when the form is shown,
			// after lblTitle has been created.
			Load += frmAbout_Load;
			InitializeComponent();
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			lblTitle.Text = string.Format("GameEx Theme Editor {0}", Globals.Version);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		[System.Diagnostics.DebuggerNonUserCode()]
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

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lblTitle
			//
			this.lblTitle.Location = new System.Drawing.Point(8, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(248, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(84, 56);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			//
			//frmAbout
			//
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 100);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button _btnOk;

		internal virtual System.Windows.Forms.Button btnOk
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _btnOk; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// The setter moves btnOk_Click from any old button to the new one, so the
				// assignment in InitializeComponent is what wires the Click event.
				EventHandler eventHandler = btnOk_Click;
				if (_btnOk != null)
				{
					_btnOk.Click -= eventHandler;
				}
				_btnOk = value;
				if (_btnOk != null)
				{
					_btnOk.Click += eventHandler;
				}
			}
		}
	}
}

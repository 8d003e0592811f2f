using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmImportMameWah : System.Windows.Forms.Form
	{
		public frmImportMameWah()
		{
			Load += new System.EventHandler(frmImportMameWah_Load);
			InitializeComponent();
		}
		//Form overrides dispose to clean up the component list.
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

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImportMameWah));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.grpSelectLayout = new System.Windows.Forms.GroupBox();
			this.lstLayout = new System.Windows.Forms.ListBox();
			this.grpSelectLayout.SuspendLayout();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(160, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 184);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			//
			//grpSelectLayout
			//
			this.grpSelectLayout.Controls.Add(this.lstLayout);
			this.grpSelectLayout.Location = new System.Drawing.Point(8, 8);
			this.grpSelectLayout.Name = "grpSelectLayout";
			this.grpSelectLayout.Size = new System.Drawing.Size(248, 160);
			this.grpSelectLayout.TabIndex = 0;
			this.grpSelectLayout.TabStop = false;
			this.grpSelectLayout.Text = "Select Destination Layout";
			//
			//lstLayout
			//
			this.lstLayout.Location = new System.Drawing.Point(8, 24);
			this.lstLayout.Name = "lstLayout";
			this.lstLayout.Size = new System.Drawing.Size(232, 121);
			this.lstLayout.TabIndex = 1;
			//
			//frmImportMameWah
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(266, 232);
			this.Controls.Add(this.grpSelectLayout);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportMameWah";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import MameWah Layout";
			this.grpSelectLayout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button _btnCancel;

		internal virtual System.Windows.Forms.Button btnCancel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _btnCancel; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCancel_Click;
				if (_btnCancel != null)
				{
					_btnCancel.Click -= eventHandler;
				}
				_btnCancel = value;
				if (_btnCancel != null)
				{
					_btnCancel.Click += eventHandler;
				}
			}
		}
		private System.Windows.Forms.Button _btnOk;

		internal virtual System.Windows.Forms.Button btnOk
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _btnOk; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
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
		private System.Windows.Forms.GroupBox _grpSelectLayout;

		internal virtual System.Windows.Forms.GroupBox grpSelectLayout
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _grpSelectLayout; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _grpSelectLayout = value; }
		}
		private System.Windows.Forms.ListBox _lstLayout;

		internal virtual System.Windows.Forms.ListBox lstLayout
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _lstLayout; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _lstLayout = value; }
		}
	}
}

using System;
using System.Runtime.CompilerServices;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmScroller : System.Windows.Forms.Form
	{
		public frmScroller()
		{
			Load += new System.EventHandler(frmScroller_Load);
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

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.grpScroller = new System.Windows.Forms.GroupBox();
			this.lstScroller = new System.Windows.Forms.ListBox();
			this.txtScroller = new System.Windows.Forms.TextBox();
			this.grpScroller.SuspendLayout();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(352, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 184);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			//
			//grpScroller
			//
			this.grpScroller.Controls.Add(this.lstScroller);
			this.grpScroller.Controls.Add(this.txtScroller);
			this.grpScroller.Location = new System.Drawing.Point(8, 8);
			this.grpScroller.Name = "grpScroller";
			this.grpScroller.Size = new System.Drawing.Size(440, 168);
			this.grpScroller.TabIndex = 0;
			this.grpScroller.TabStop = false;
			this.grpScroller.Text = "Emulator Scroller Text";
			//
			//lstScroller
			//
			this.lstScroller.Location = new System.Drawing.Point(8, 24);
			this.lstScroller.Name = "lstScroller";
			this.lstScroller.Size = new System.Drawing.Size(144, 134);
			this.lstScroller.TabIndex = 1;
			//
			//txtScroller
			//
			this.txtScroller.Location = new System.Drawing.Point(160, 24);
			this.txtScroller.Multiline = true;
			this.txtScroller.Name = "txtScroller";
			this.txtScroller.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtScroller.Size = new System.Drawing.Size(272, 134);
			this.txtScroller.TabIndex = 2;
			//
			//frmScroller
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(458, 224);
			this.Controls.Add(this.grpScroller);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScroller";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Scroller";
			this.grpScroller.ResumeLayout(false);
			this.grpScroller.PerformLayout();
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.GroupBox grpScroller;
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
		private System.Windows.Forms.ListBox _lstScroller;

		internal virtual System.Windows.Forms.ListBox lstScroller
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _lstScroller; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = lstScroller_SelectedIndexChanged;
				if (_lstScroller != null)
				{
					_lstScroller.SelectedIndexChanged -= eventHandler;
				}
				_lstScroller = value;
				if (_lstScroller != null)
				{
					_lstScroller.SelectedIndexChanged += eventHandler;
				}
			}
		}
		private System.Windows.Forms.TextBox _txtScroller;

		internal virtual System.Windows.Forms.TextBox txtScroller
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _txtScroller; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = txtScroller_TextChanged;
				if (_txtScroller != null)
				{
					_txtScroller.TextChanged -= eventHandler;
				}
				_txtScroller = value;
				if (_txtScroller != null)
				{
					_txtScroller.TextChanged += eventHandler;
				}
			}
		}
	}
}

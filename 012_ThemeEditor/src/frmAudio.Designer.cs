using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmAudio : System.Windows.Forms.Form
	{
		public frmAudio()
		{
			Load += new System.EventHandler(frmAudio_Load);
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAudio));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnPlay = new System.Windows.Forms.Button();
			this.btnChange = new System.Windows.Forms.Button();
			this.grpAudio = new System.Windows.Forms.GroupBox();
			this.lstAudio = new System.Windows.Forms.ListBox();
			this.AxWindowsMediaPlayer2 = new AxWMPLib.AxWindowsMediaPlayer();
			this.grpAudio.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer2).BeginInit();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(176, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 128);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			//
			//btnPlay
			//
			this.btnPlay.Image = ((System.Drawing.Image)resources.GetObject("btnPlay.Image"));
			this.btnPlay.Location = new System.Drawing.Point(160, 24);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(96, 32);
			this.btnPlay.TabIndex = 2;
			//
			//btnChange
			//
			this.btnChange.Location = new System.Drawing.Point(160, 64);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(96, 32);
			this.btnChange.TabIndex = 3;
			this.btnChange.Text = "Change...";
			//
			//grpAudio
			//
			this.grpAudio.Controls.Add(this.lstAudio);
			this.grpAudio.Controls.Add(this.btnPlay);
			this.grpAudio.Controls.Add(this.btnChange);
			this.grpAudio.Location = new System.Drawing.Point(8, 8);
			this.grpAudio.Name = "grpAudio";
			this.grpAudio.Size = new System.Drawing.Size(264, 112);
			this.grpAudio.TabIndex = 0;
			this.grpAudio.TabStop = false;
			this.grpAudio.Text = "Audio Sounds";
			//
			//lstAudio
			//
			this.lstAudio.Location = new System.Drawing.Point(8, 24);
			this.lstAudio.Name = "lstAudio";
			this.lstAudio.Size = new System.Drawing.Size(144, 69);
			this.lstAudio.TabIndex = 1;
			//
			//AxWindowsMediaPlayer2
			//
			this.AxWindowsMediaPlayer2.Enabled = true;
			this.AxWindowsMediaPlayer2.Location = new System.Drawing.Point(110, 126);
			this.AxWindowsMediaPlayer2.Name = "AxWindowsMediaPlayer2";
			this.AxWindowsMediaPlayer2.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("AxWindowsMediaPlayer2.OcxState"));
			this.AxWindowsMediaPlayer2.Size = new System.Drawing.Size(50, 34);
			this.AxWindowsMediaPlayer2.TabIndex = 7;
			//
			//frmAudio
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 176);
			this.Controls.Add(this.AxWindowsMediaPlayer2);
			this.Controls.Add(this.grpAudio);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAudio";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Audio";
			this.grpAudio.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer2).EndInit();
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
		private System.Windows.Forms.Button _btnPlay;

		internal virtual System.Windows.Forms.Button btnPlay
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _btnPlay; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnPlay_Click;
				if (_btnPlay != null)
				{
					_btnPlay.Click -= eventHandler;
				}
				_btnPlay = value;
				if (_btnPlay != null)
				{
					_btnPlay.Click += eventHandler;
				}
			}
		}
		private System.Windows.Forms.Button _btnChange;

		internal virtual System.Windows.Forms.Button btnChange
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _btnChange; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnChange_Click;
				if (_btnChange != null)
				{
					_btnChange.Click -= eventHandler;
				}
				_btnChange = value;
				if (_btnChange != null)
				{
					_btnChange.Click += eventHandler;
				}
			}
		}
		private System.Windows.Forms.GroupBox _grpAudio;

		internal virtual System.Windows.Forms.GroupBox grpAudio
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _grpAudio; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = grpAudio_Enter;
				if (_grpAudio != null)
				{
					_grpAudio.Enter -= eventHandler;
				}
				_grpAudio = value;
				if (_grpAudio != null)
				{
					_grpAudio.Enter += eventHandler;
				}
			}
		}
		private System.Windows.Forms.ListBox _lstAudio;

		internal virtual System.Windows.Forms.ListBox lstAudio
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _lstAudio; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _lstAudio = value; }
		}
		private AxWMPLib.AxWindowsMediaPlayer _AxWindowsMediaPlayer1;

		internal virtual AxWMPLib.AxWindowsMediaPlayer AxWindowsMediaPlayer1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _AxWindowsMediaPlayer1; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _AxWindowsMediaPlayer1 = value; }
		}
		private AxWMPLib.AxWindowsMediaPlayer _AxWindowsMediaPlayer2;

		internal virtual AxWMPLib.AxWindowsMediaPlayer AxWindowsMediaPlayer2
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _AxWindowsMediaPlayer2; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = AxWindowsMediaPlayer2_Enter;
				if (_AxWindowsMediaPlayer2 != null)
				{
					((System.Windows.Forms.Control)_AxWindowsMediaPlayer2).Enter -= eventHandler;
				}
				_AxWindowsMediaPlayer2 = value;
				if (_AxWindowsMediaPlayer2 != null)
				{
					((System.Windows.Forms.Control)_AxWindowsMediaPlayer2).Enter += eventHandler;
				}
			}
		}
	}
}

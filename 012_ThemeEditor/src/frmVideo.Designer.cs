using System;
using System.Runtime.CompilerServices;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmVideo : System.Windows.Forms.Form
	{
		public frmVideo()
		{
			Load += new System.EventHandler(frmVideo_Load);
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
			this.btnPlay = new System.Windows.Forms.Button();
			this.btnChange = new System.Windows.Forms.Button();
			this.grpVideo = new System.Windows.Forms.GroupBox();
			this.lstVideo = new System.Windows.Forms.ListBox();
			this.AxWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
			this.grpVideo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer1).BeginInit();
			this.SuspendLayout();
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(176, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 232);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			//
			//btnPlay
			//
			this.btnPlay.Location = new System.Drawing.Point(160, 24);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(96, 32);
			this.btnPlay.TabIndex = 2;
			this.btnPlay.Text = "Play";
			//
			//btnChange
			//
			this.btnChange.Location = new System.Drawing.Point(160, 64);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(96, 32);
			this.btnChange.TabIndex = 3;
			this.btnChange.Text = "Change...";
			//
			//grpVideo
			//
			this.grpVideo.Controls.Add(this.lstVideo);
			this.grpVideo.Controls.Add(this.btnPlay);
			this.grpVideo.Controls.Add(this.btnChange);
			this.grpVideo.Controls.Add(this.AxWindowsMediaPlayer1);
			this.grpVideo.Location = new System.Drawing.Point(8, 8);
			this.grpVideo.Name = "grpVideo";
			this.grpVideo.Size = new System.Drawing.Size(264, 216);
			this.grpVideo.TabIndex = 0;
			this.grpVideo.TabStop = false;
			this.grpVideo.Text = "Background Videos";
			//
			//lstVideo
			//
			this.lstVideo.Location = new System.Drawing.Point(8, 24);
			this.lstVideo.Name = "lstVideo";
			this.lstVideo.Size = new System.Drawing.Size(144, 186);
			this.lstVideo.TabIndex = 1;
			//
			//AxWindowsMediaPlayer1
			//
			this.AxWindowsMediaPlayer1.Enabled = true;
			this.AxWindowsMediaPlayer1.Location = new System.Drawing.Point(160, 104);
			this.AxWindowsMediaPlayer1.Name = "AxWindowsMediaPlayer1";
			this.AxWindowsMediaPlayer1.Size = new System.Drawing.Size(96, 72);
			this.AxWindowsMediaPlayer1.TabIndex = 7;
			//
			//frmVideo
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 272);
			this.Controls.Add(this.grpVideo);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVideo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Video";
			this.grpVideo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.AxWindowsMediaPlayer1).EndInit();
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.GroupBox grpVideo;
		internal System.Windows.Forms.ListBox lstVideo;
		internal AxWMPLib.AxWindowsMediaPlayer AxWindowsMediaPlayer1;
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
	}
}

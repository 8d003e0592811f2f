using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThemeEditor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmSelectorBarEditor : System.Windows.Forms.Form
	{

		// Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if( disposing && components != null )
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose( disposing );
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
            this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmSelectorBarEditor ) );
			this.pbSelectorBar = new PictureBox();
			this.tmrSelectorBar = new Timer( this.components );
			this.GroupBox1 = new GroupBox();
			this.chkShowOutline = new CheckBox();
			this.lblMix = new Label();
			this.lblHue = new Label();
			this.btnInnerColor = new Button();
			this.btnOutterColor = new Button();
			this.lblSelected = new Label();
			this.pbSelected = new PictureBox();
			this.tbMix = new TrackBar();
			this.btnOutlineColor = new Button();
			this.btnFGColor2 = new Button();
			this.btnFGColor1 = new Button();
			this.btnBGColor2 = new Button();
			this.btnBGColor1 = new Button();
			this.lblPreview = new Label();
			this.lblForeground = new Label();
			this.lblBackground = new Label();
			this.pbForeground = new PictureBox();
			this.pbBackground = new PictureBox();
			this.trbHue = new TrackBar();
			this.lblSaturation = new Label();
			this.trbSaturation = new TrackBar();
			this.btnCancel = new Button();
			this.btnOk = new Button();
			this.GroupBox1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.tbMix ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.trbHue ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.trbSaturation ) ).BeginInit();
			this.SuspendLayout();
			// 
			// pbSelectorBar
			// 
			this.pbSelectorBar.BackColor = Color.Black;
			this.pbSelectorBar.Location = new Point( 8, 248 );
			this.pbSelectorBar.Name = "pbSelectorBar";
			this.pbSelectorBar.Size = new Size( 310, 50 );
			this.pbSelectorBar.TabIndex = 0;
			this.pbSelectorBar.TabStop = false;
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add( this.chkShowOutline );
			this.GroupBox1.Controls.Add( this.lblMix );
			this.GroupBox1.Controls.Add( this.lblHue );
			this.GroupBox1.Controls.Add( this.btnInnerColor );
			this.GroupBox1.Controls.Add( this.btnOutterColor );
			this.GroupBox1.Controls.Add( this.lblSelected );
			this.GroupBox1.Controls.Add( this.pbSelected );
			this.GroupBox1.Controls.Add( this.tbMix );
			this.GroupBox1.Controls.Add( this.btnOutlineColor );
			this.GroupBox1.Controls.Add( this.btnFGColor2 );
			this.GroupBox1.Controls.Add( this.btnFGColor1 );
			this.GroupBox1.Controls.Add( this.btnBGColor2 );
			this.GroupBox1.Controls.Add( this.btnBGColor1 );
			this.GroupBox1.Controls.Add( this.lblPreview );
			this.GroupBox1.Controls.Add( this.lblForeground );
			this.GroupBox1.Controls.Add( this.lblBackground );
			this.GroupBox1.Controls.Add( this.pbForeground );
			this.GroupBox1.Controls.Add( this.pbBackground );
			this.GroupBox1.Controls.Add( this.pbSelectorBar );
			this.GroupBox1.Controls.Add( this.trbHue );
			this.GroupBox1.Controls.Add( this.lblSaturation );
			this.GroupBox1.Controls.Add( this.trbSaturation );
			this.GroupBox1.Location = new Point( 8, 8 );
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new Size( 432, 368 );
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Selector Bar Options";
			// 
			// chkShowOutline
			// 
			this.chkShowOutline.Checked = true;
			this.chkShowOutline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowOutline.Location = new Point( 328, 248 );
			this.chkShowOutline.Name = "chkShowOutline";
			this.chkShowOutline.Size = new Size( 96, 16 );
			this.chkShowOutline.TabIndex = 18;
			this.chkShowOutline.Text = "Show Outline";
			// 
			// lblMix
			// 
			this.lblMix.Location = new Point( 336, 304 );
			this.lblMix.Name = "lblMix";
			this.lblMix.Size = new Size( 80, 16 );
			this.lblMix.TabIndex = 12;
			this.lblMix.Text = "Mix";
			// 
			// lblHue
			// 
			this.lblHue.Location = new Point( 16, 304 );
			this.lblHue.Name = "lblHue";
			this.lblHue.Size = new Size( 80, 16 );
			this.lblHue.TabIndex = 17;
			this.lblHue.Text = "Hue";
			// 
			// btnInnerColor
			// 
			this.btnInnerColor.BackColor = Color.FromArgb( 163, 180, 162 );
			this.btnInnerColor.ForeColor = Color.Black;
			this.btnInnerColor.Location = new Point( 328, 56 );
			this.btnInnerColor.Name = "btnInnerColor";
			this.btnInnerColor.Size = new Size( 96, 24 );
			this.btnInnerColor.TabIndex = 6;
			this.btnInnerColor.Text = "Inner Color...";
			// 
			// btnOutterColor
			// 
			this.btnOutterColor.BackColor = Color.FromArgb( 43, 111, 28 );
			this.btnOutterColor.ForeColor = Color.Black;
			this.btnOutterColor.Location = new Point( 328, 32 );
			this.btnOutterColor.Name = "btnOutterColor";
			this.btnOutterColor.Size = new Size( 96, 24 );
			this.btnOutterColor.TabIndex = 5;
			this.btnOutterColor.Text = "Outter Color...";
			// 
			// lblSelected
			// 
			this.lblSelected.Location = new Point( 8, 16 );
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new Size( 80, 16 );
			this.lblSelected.TabIndex = 1;
			this.lblSelected.Text = "Selected";
			// 
			// pbSelected
			// 
			this.pbSelected.BackColor = Color.Black;
			this.pbSelected.Location = new Point( 8, 32 );
			this.pbSelected.Name = "pbSelected";
			this.pbSelected.Size = new Size( 310, 50 );
			this.pbSelected.TabIndex = 10;
			this.pbSelected.TabStop = false;
			// 
			// tbMix
			// 
			this.tbMix.LargeChange = 32;
			this.tbMix.Location = new Point( 328, 320 );
			this.tbMix.Maximum = 255;
			this.tbMix.Name = "tbMix";
			this.tbMix.Size = new Size( 96, 45 );
			this.tbMix.SmallChange = 32;
			this.tbMix.TabIndex = 13;
			this.tbMix.TickFrequency = 32;
			this.tbMix.Value = 192;
			// 
			// btnOutlineColor
			// 
			this.btnOutlineColor.BackColor = Color.FromArgb( 21, 165, 90 );
			this.btnOutlineColor.ForeColor = Color.Black;
			this.btnOutlineColor.Location = new Point( 328, 88 );
			this.btnOutlineColor.Name = "btnOutlineColor";
			this.btnOutlineColor.Size = new Size( 96, 24 );
			this.btnOutlineColor.TabIndex = 7;
			this.btnOutlineColor.Text = "Outline Color...";
			// 
			// btnFGColor2
			// 
			this.btnFGColor2.BackColor = Color.FromArgb( 215, 215, 215 );
			this.btnFGColor2.ForeColor = Color.Black;
			this.btnFGColor2.Location = new Point( 328, 200 );
			this.btnFGColor2.Name = "btnFGColor2";
			this.btnFGColor2.Size = new Size( 96, 24 );
			this.btnFGColor2.TabIndex = 11;
			this.btnFGColor2.Text = "Bottom Color...";
			// 
			// btnFGColor1
			// 
			this.btnFGColor1.BackColor = Color.FromArgb( 0, 65, 35 );
			this.btnFGColor1.ForeColor = Color.Black;
			this.btnFGColor1.Location = new Point( 328, 176 );
			this.btnFGColor1.Name = "btnFGColor1";
			this.btnFGColor1.Size = new Size( 96, 24 );
			this.btnFGColor1.TabIndex = 10;
			this.btnFGColor1.Text = "Top Color...";
			// 
			// btnBGColor2
			// 
			this.btnBGColor2.BackColor = Color.FromArgb( 0, 85, 70 );
			this.btnBGColor2.ForeColor = Color.Black;
			this.btnBGColor2.Location = new Point( 328, 136 );
			this.btnBGColor2.Name = "btnBGColor2";
			this.btnBGColor2.Size = new Size( 96, 24 );
			this.btnBGColor2.TabIndex = 9;
			this.btnBGColor2.Text = "Bottom Color...";
			// 
			// btnBGColor1
			// 
			this.btnBGColor1.BackColor = Color.FromArgb( 0, 124, 74 );
			this.btnBGColor1.ForeColor = Color.Black;
			this.btnBGColor1.Location = new Point( 328, 112 );
			this.btnBGColor1.Name = "btnBGColor1";
			this.btnBGColor1.Size = new Size( 96, 24 );
			this.btnBGColor1.TabIndex = 8;
			this.btnBGColor1.Text = "Top Color...";
			// 
			// lblPreview
			// 
			this.lblPreview.Location = new Point( 8, 232 );
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new Size( 144, 16 );
			this.lblPreview.TabIndex = 4;
			this.lblPreview.Text = "Animated Preview";
			// 
			// lblForeground
			// 
			this.lblForeground.Location = new Point( 8, 160 );
			this.lblForeground.Name = "lblForeground";
			this.lblForeground.Size = new Size( 144, 16 );
			this.lblForeground.TabIndex = 3;
			this.lblForeground.Text = "Animated Foreground";
			// 
			// lblBackground
			// 
			this.lblBackground.Location = new Point( 8, 88 );
			this.lblBackground.Name = "lblBackground";
			this.lblBackground.Size = new Size( 144, 16 );
			this.lblBackground.TabIndex = 2;
			this.lblBackground.Text = "Animated Background";
			// 
			// pbForeground
			// 
			this.pbForeground.BackColor = Color.Black;
			this.pbForeground.Location = new Point( 8, 176 );
			this.pbForeground.Name = "pbForeground";
			this.pbForeground.Size = new Size( 310, 50 );
			this.pbForeground.TabIndex = 2;
			this.pbForeground.TabStop = false;
			// 
			// pbBackground
			// 
			this.pbBackground.BackColor = Color.Black;
			this.pbBackground.Location = new Point( 8, 104 );
			this.pbBackground.Name = "pbBackground";
			this.pbBackground.Size = new Size( 310, 50 );
			this.pbBackground.TabIndex = 1;
			this.pbBackground.TabStop = false;
			// 
			// trbHue
			// 
			this.trbHue.LargeChange = 1;
			this.trbHue.Location = new Point( 8, 320 );
			this.trbHue.Maximum = 360;
			this.trbHue.Name = "trbHue";
			this.trbHue.Size = new Size( 144, 45 );
			this.trbHue.TabIndex = 16;
			this.trbHue.TickFrequency = 15;
			// 
			// lblSaturation
			// 
			this.lblSaturation.Location = new Point( 176, 304 );
			this.lblSaturation.Name = "lblSaturation";
			this.lblSaturation.Size = new Size( 104, 16 );
			this.lblSaturation.TabIndex = 16;
			this.lblSaturation.Text = "Saturation";
			// 
			// trbSaturation
			// 
			this.trbSaturation.LargeChange = 1;
			this.trbSaturation.Location = new Point( 168, 320 );
			this.trbSaturation.Maximum = 200;
			this.trbSaturation.Name = "trbSaturation";
			this.trbSaturation.Size = new Size( 144, 45 );
			this.trbSaturation.TabIndex = 17;
			this.trbSaturation.TickFrequency = 8;
			this.trbSaturation.Value = 100;
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new Point( 344, 384 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size( 96, 32 );
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new Point( 8, 384 );
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size( 96, 32 );
			this.btnOk.TabIndex = 14;
			this.btnOk.Text = "Ok";
			// 
			// frmSelectorBarEditor
			// 
			this.AutoScaleBaseSize = new Size( 5, 13 );
			this.ClientSize = new Size( 450, 432 );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOk );
			this.Controls.Add( this.GroupBox1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ( (Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectorBarEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Selector Bar Editor";
			this.GroupBox1.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.tbMix ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.trbHue ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.trbSaturation ) ).EndInit();
			this.ResumeLayout( false );
		}

		private Timer _tmrSelectorBar;

        internal virtual Timer tmrSelectorBar
        {
			get
			{
				return this._tmrSelectorBar;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.tmrSelectorBar_Tick );
				Timer tmrSelectorBarVal = this._tmrSelectorBar;
				if( tmrSelectorBarVal != null )
				{
					tmrSelectorBarVal.Tick -= handler;
				}
				this._tmrSelectorBar = value;
				tmrSelectorBarVal = this._tmrSelectorBar;
				if( tmrSelectorBarVal != null )
				{
					tmrSelectorBarVal.Tick += handler;
				}
			}
		}

		private PictureBox _pbSelectorBar;

        internal virtual PictureBox pbSelectorBar
        {
			get
			{
				return this._pbSelectorBar;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				PaintEventHandler handler = new PaintEventHandler( this.pbSelectorBar_Draw );
				PictureBox pbSelectorBarVal = this._pbSelectorBar;
				if( pbSelectorBarVal != null )
				{
					pbSelectorBarVal.Paint -= handler;
				}
				this._pbSelectorBar = value;
				pbSelectorBarVal = this._pbSelectorBar;
				if( pbSelectorBarVal != null )
				{
					pbSelectorBarVal.Paint += handler;
				}
			}
		}

		private GroupBox _GroupBox1;

        internal virtual GroupBox GroupBox1
        {
			get
			{
				return this._GroupBox1;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._GroupBox1 = value;
			}
		}

		private Label _lblBackground;

        internal virtual Label lblBackground
        {
			get
			{
				return this._lblBackground;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblBackground = value;
			}
		}

		private Label _lblForeground;

        internal virtual Label lblForeground
        {
			get
			{
				return this._lblForeground;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblForeground = value;
			}
		}

		private Label _lblPreview;

        internal virtual Label lblPreview
        {
			get
			{
				return this._lblPreview;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblPreview = value;
			}
		}

		private Button _btnCancel;

        internal virtual Button btnCancel
        {
			get
			{
				return this._btnCancel;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnCancel_Click );
				Button btnCancelVal = this._btnCancel;
				if( btnCancelVal != null )
				{
					btnCancelVal.Click -= handler;
				}
				this._btnCancel = value;
				btnCancelVal = this._btnCancel;
				if( btnCancelVal != null )
				{
					btnCancelVal.Click += handler;
				}
			}
		}

		private Button _btnOk;

        internal virtual Button btnOk
        {
			get
			{
				return this._btnOk;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnOk_Click );
				Button btnOkVal = this._btnOk;
				if( btnOkVal != null )
				{
					btnOkVal.Click -= handler;
				}
				this._btnOk = value;
				btnOkVal = this._btnOk;
				if( btnOkVal != null )
				{
					btnOkVal.Click += handler;
				}
			}
		}

		private Button _btnBGColor1;

        internal virtual Button btnBGColor1
        {
			get
			{
				return this._btnBGColor1;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnBGColor1_Click );
				Button btnBGColor1Val = this._btnBGColor1;
				if( btnBGColor1Val != null )
				{
					btnBGColor1Val.Click -= handler;
				}
				this._btnBGColor1 = value;
				btnBGColor1Val = this._btnBGColor1;
				if( btnBGColor1Val != null )
				{
					btnBGColor1Val.Click += handler;
				}
			}
		}

		private Button _btnOutlineColor;

        internal virtual Button btnOutlineColor
        {
			get
			{
				return this._btnOutlineColor;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnOutlineColor_Click );
				Button btnOutlineColorVal = this._btnOutlineColor;
				if( btnOutlineColorVal != null )
				{
					btnOutlineColorVal.Click -= handler;
				}
				this._btnOutlineColor = value;
				btnOutlineColorVal = this._btnOutlineColor;
				if( btnOutlineColorVal != null )
				{
					btnOutlineColorVal.Click += handler;
				}
			}
		}

		private Button _btnBGColor2;

        internal virtual Button btnBGColor2
        {
			get
			{
				return this._btnBGColor2;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnBGColor2_Click );
				Button btnBGColor2Val = this._btnBGColor2;
				if( btnBGColor2Val != null )
				{
					btnBGColor2Val.Click -= handler;
				}
				this._btnBGColor2 = value;
				btnBGColor2Val = this._btnBGColor2;
				if( btnBGColor2Val != null )
				{
					btnBGColor2Val.Click += handler;
				}
			}
		}

		private Button _btnFGColor1;

        internal virtual Button btnFGColor1
        {
			get
			{
				return this._btnFGColor1;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnFGColor1_Click );
				Button btnFGColor1Val = this._btnFGColor1;
				if( btnFGColor1Val != null )
				{
					btnFGColor1Val.Click -= handler;
				}
				this._btnFGColor1 = value;
				btnFGColor1Val = this._btnFGColor1;
				if( btnFGColor1Val != null )
				{
					btnFGColor1Val.Click += handler;
				}
			}
		}

		private Button _btnFGColor2;

        internal virtual Button btnFGColor2
        {
			get
			{
				return this._btnFGColor2;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnFGColor2_Click );
				Button btnFGColor2Val = this._btnFGColor2;
				if( btnFGColor2Val != null )
				{
					btnFGColor2Val.Click -= handler;
				}
				this._btnFGColor2 = value;
				btnFGColor2Val = this._btnFGColor2;
				if( btnFGColor2Val != null )
				{
					btnFGColor2Val.Click += handler;
				}
			}
		}

		private PictureBox _pbBackground;

        internal virtual PictureBox pbBackground
        {
			get
			{
				return this._pbBackground;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				PaintEventHandler handler = new PaintEventHandler( this.pbBackground_Draw );
				PictureBox pbBackgroundVal = this._pbBackground;
				if( pbBackgroundVal != null )
				{
					pbBackgroundVal.Paint -= handler;
				}
				this._pbBackground = value;
				pbBackgroundVal = this._pbBackground;
				if( pbBackgroundVal != null )
				{
					pbBackgroundVal.Paint += handler;
				}
			}
		}

		private PictureBox _pbForeground;

        internal virtual PictureBox pbForeground
        {
			get
			{
				return this._pbForeground;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				PaintEventHandler handler = new PaintEventHandler( this.pbForeground_Draw );
				PictureBox pbForegroundVal = this._pbForeground;
				if( pbForegroundVal != null )
				{
					pbForegroundVal.Paint -= handler;
				}
				this._pbForeground = value;
				pbForegroundVal = this._pbForeground;
				if( pbForegroundVal != null )
				{
					pbForegroundVal.Paint += handler;
				}
			}
		}

		private TrackBar _tbMix;

        internal virtual TrackBar tbMix
        {
			get
			{
				return this._tbMix;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.tbMix_Scroll );
				TrackBar tbMixVal = this._tbMix;
				if( tbMixVal != null )
				{
					tbMixVal.Scroll -= handler;
				}
				this._tbMix = value;
				tbMixVal = this._tbMix;
				if( tbMixVal != null )
				{
					tbMixVal.Scroll += handler;
				}
			}
		}

		private Label _lblMix;

        internal virtual Label lblMix
        {
			get
			{
				return this._lblMix;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblMix = value;
			}
		}

		private Label _lblSelected;

        internal virtual Label lblSelected
        {
			get
			{
				return this._lblSelected;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblSelected = value;
			}
		}

		private PictureBox _pbSelected;

        internal virtual PictureBox pbSelected
        {
			get
			{
				return this._pbSelected;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				PaintEventHandler handler = new PaintEventHandler( this.pbSelected_Draw );
				PictureBox pbSelectedVal = this._pbSelected;
				if( pbSelectedVal != null )
				{
					pbSelectedVal.Paint -= handler;
				}
				this._pbSelected = value;
				pbSelectedVal = this._pbSelected;
				if( pbSelectedVal != null )
				{
					pbSelectedVal.Paint += handler;
				}
			}
		}

		private Button _btnInnerColor;

        internal virtual Button btnInnerColor
        {
			get
			{
				return this._btnInnerColor;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnInnerColor_Click );
				Button btnInnerColorVal = this._btnInnerColor;
				if( btnInnerColorVal != null )
				{
					btnInnerColorVal.Click -= handler;
				}
				this._btnInnerColor = value;
				btnInnerColorVal = this._btnInnerColor;
				if( btnInnerColorVal != null )
				{
					btnInnerColorVal.Click += handler;
				}
			}
		}

		private Button _btnOutterColor;

        internal virtual Button btnOutterColor
        {
			get
			{
				return this._btnOutterColor;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.btnOutterColor_Click );
				Button btnOutterColorVal = this._btnOutterColor;
				if( btnOutterColorVal != null )
				{
					btnOutterColorVal.Click -= handler;
				}
				this._btnOutterColor = value;
				btnOutterColorVal = this._btnOutterColor;
				if( btnOutterColorVal != null )
				{
					btnOutterColorVal.Click += handler;
				}
			}
		}

		private TrackBar _trbHue;

        internal virtual TrackBar trbHue
        {
			get
			{
				return this._trbHue;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.trbHue_Scroll );
				TrackBar trbHueVal = this._trbHue;
				if( trbHueVal != null )
				{
					trbHueVal.Scroll -= handler;
				}
				this._trbHue = value;
				trbHueVal = this._trbHue;
				if( trbHueVal != null )
				{
					trbHueVal.Scroll += handler;
				}
			}
		}

		private Label _lblHue;

        internal virtual Label lblHue
        {
			get
			{
				return this._lblHue;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblHue = value;
			}
		}

		private Label _lblSaturation;

        internal virtual Label lblSaturation
        {
			get
			{
				return this._lblSaturation;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				this._lblSaturation = value;
			}
		}

		private TrackBar _trbSaturation;

        internal virtual TrackBar trbSaturation
        {
			get
			{
				return this._trbSaturation;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.trbSaturation_Scroll );
				TrackBar trbSaturationVal = this._trbSaturation;
				if( trbSaturationVal != null )
				{
					trbSaturationVal.Scroll -= handler;
				}
				this._trbSaturation = value;
				trbSaturationVal = this._trbSaturation;
				if( trbSaturationVal != null )
				{
					trbSaturationVal.Scroll += handler;
				}
			}
		}

		private CheckBox _chkShowOutline;

        internal virtual CheckBox chkShowOutline
        {
			get
			{
				return this._chkShowOutline;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			set
			{
				EventHandler handler = new EventHandler( this.chkShowOutline_CheckedChanged );
				CheckBox chkShowOutlineVal = this._chkShowOutline;
				if( chkShowOutlineVal != null )
				{
					chkShowOutlineVal.CheckedChanged -= handler;
				}
				this._chkShowOutline = value;
				chkShowOutlineVal = this._chkShowOutline;
				if( chkShowOutlineVal != null )
				{
					chkShowOutlineVal.CheckedChanged += handler;
				}
			}
		}
	}
}

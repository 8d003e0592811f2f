using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace ThemeEditor
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class frmAdjustColour : Form
    {

        private int OriginalHue;
        private float OriginalSaturation;
        private float OriginalBrightness;

        private bool bReady;

        private bool bChange;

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
		private IContainer components;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        [DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.Resources.ResourceManager(typeof(frmAdjustColour));
			this.trbHue = new System.Windows.Forms.TrackBar();
			this.lblHue = new System.Windows.Forms.Label();
			this.txtHue = new System.Windows.Forms.TextBox();
			this.txtSaturation = new System.Windows.Forms.TextBox();
			this.trbSaturation = new System.Windows.Forms.TrackBar();
			this.lblSaturation = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblBrightness = new System.Windows.Forms.Label();
			this.txtBrightness = new System.Windows.Forms.TextBox();
			this.trbBrightness = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.trbHue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).BeginInit();
			this.SuspendLayout();
			//trbHue
			this.trbHue.LargeChange = 1;
			this.trbHue.Location = new System.Drawing.Point(8, 24);
			this.trbHue.Maximum = 360;
			this.trbHue.Name = "trbHue";
			this.trbHue.Size = new System.Drawing.Size(288, 45);
			this.trbHue.TabIndex = 1;
			this.trbHue.TickFrequency = 15;
			//lblHue
			this.lblHue.Location = new System.Drawing.Point(16, 8);
			this.lblHue.Name = "lblHue";
			this.lblHue.Size = new System.Drawing.Size(104, 16);
			this.lblHue.TabIndex = 0;
			this.lblHue.Text = "Hue";
			//txtHue
			this.txtHue.Location = new System.Drawing.Point(304, 32);
			this.txtHue.Name = "txtHue";
			this.txtHue.Size = new System.Drawing.Size(40, 20);
			this.txtHue.TabIndex = 2;
			this.txtHue.Text = "0";
			//txtSaturation
			this.txtSaturation.Location = new System.Drawing.Point(304, 88);
			this.txtSaturation.Name = "txtSaturation";
			this.txtSaturation.Size = new System.Drawing.Size(40, 20);
			this.txtSaturation.TabIndex = 5;
			this.txtSaturation.Text = "0";
			//trbSaturation
			this.trbSaturation.LargeChange = 1;
			this.trbSaturation.Location = new System.Drawing.Point(8, 80);
			this.trbSaturation.Maximum = 200;
			this.trbSaturation.Name = "trbSaturation";
			this.trbSaturation.Size = new System.Drawing.Size(288, 45);
			this.trbSaturation.TabIndex = 4;
			this.trbSaturation.TickFrequency = 8;
			//lblSaturation
			this.lblSaturation.Location = new System.Drawing.Point(16, 64);
			this.lblSaturation.Name = "lblSaturation";
			this.lblSaturation.Size = new System.Drawing.Size(104, 16);
			this.lblSaturation.TabIndex = 3;
			this.lblSaturation.Text = "Saturation";
			//btnCancel
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(256, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			//btnOk
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 192);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(96, 32);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "Ok";
			//lblBrightness
			this.lblBrightness.Location = new System.Drawing.Point(16, 120);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new System.Drawing.Size(104, 16);
			this.lblBrightness.TabIndex = 8;
			this.lblBrightness.Text = "Brightness";
			//txtBrightness
			this.txtBrightness.Location = new System.Drawing.Point(304, 144);
			this.txtBrightness.Name = "txtBrightness";
			this.txtBrightness.Size = new System.Drawing.Size(40, 20);
			this.txtBrightness.TabIndex = 10;
			this.txtBrightness.Text = "0";
			//trbBrightness
			this.trbBrightness.LargeChange = 1;
			this.trbBrightness.Location = new System.Drawing.Point(8, 136);
			this.trbBrightness.Maximum = 200;
			this.trbBrightness.Name = "trbBrightness";
			this.trbBrightness.Size = new System.Drawing.Size(288, 45);
			this.trbBrightness.TabIndex = 9;
			this.trbBrightness.TickFrequency = 8;
			//frmAdjustColour
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 240);
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.txtBrightness);
			this.Controls.Add(this.trbBrightness);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblSaturation);
			this.Controls.Add(this.txtSaturation);
			this.Controls.Add(this.trbSaturation);
			this.Controls.Add(this.txtHue);
			this.Controls.Add(this.lblHue);
			this.Controls.Add(this.trbHue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdjustColour";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Adjust Colour";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.trbHue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).EndInit();
			this.ResumeLayout(false);

		}
		internal virtual System.Windows.Forms.Label lblHue
		{
			get { return _lblHue; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblHue = value; }
		}
		private System.Windows.Forms.Label _lblHue;
		internal virtual System.Windows.Forms.TextBox txtHue
		{
			get { return _txtHue; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler KeyPress_EventHandler = txtHue_KeyPress;
                EventHandler TextChanged_EventHandler = txtHue_TextChanged;
                if (_txtHue != null)
                {
                    _txtHue.KeyPress -= KeyPress_EventHandler;
                    _txtHue.TextChanged -= TextChanged_EventHandler;
                }

                _txtHue = value;
                if (_txtHue != null)
                {
                    _txtHue.KeyPress += KeyPress_EventHandler;
                    _txtHue.TextChanged += TextChanged_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TextBox _txtHue;
		internal virtual System.Windows.Forms.TrackBar trbHue
		{
			get { return _trbHue; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler Scroll_EventHandler = trbHue_Scroll;
                if (_trbHue != null)
                {
                    _trbHue.Scroll -= Scroll_EventHandler;
                }

                _trbHue = value;
                if (_trbHue != null)
                {
                    _trbHue.Scroll += Scroll_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TrackBar _trbHue;
		internal virtual System.Windows.Forms.TextBox txtSaturation
		{
			get { return _txtSaturation; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler KeyPress_EventHandler = txtSaturation_KeyPress;
                EventHandler TextChanged_EventHandler = txtSaturation_TextChanged;
                if (_txtSaturation != null)
                {
                    _txtSaturation.KeyPress -= KeyPress_EventHandler;
                    _txtSaturation.TextChanged -= TextChanged_EventHandler;
                }

                _txtSaturation = value;
                if (_txtSaturation != null)
                {
                    _txtSaturation.KeyPress += KeyPress_EventHandler;
                    _txtSaturation.TextChanged += TextChanged_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TextBox _txtSaturation;
		internal virtual System.Windows.Forms.TrackBar trbSaturation
		{
			get { return _trbSaturation; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler Scroll_EventHandler = trbSaturation_Scroll;
                if (_trbSaturation != null)
                {
                    _trbSaturation.Scroll -= Scroll_EventHandler;
                }

                _trbSaturation = value;
                if (_trbSaturation != null)
                {
                    _trbSaturation.Scroll += Scroll_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TrackBar _trbSaturation;
		internal virtual System.Windows.Forms.Label lblSaturation
		{
			get { return _lblSaturation; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblSaturation = value; }
		}
		private System.Windows.Forms.Label _lblSaturation;
		internal virtual System.Windows.Forms.Button btnCancel
		{
			get { return _btnCancel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler Click_EventHandler = btnCancel_Click;
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= Click_EventHandler;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += Click_EventHandler;
                }
            }
		}
		private System.Windows.Forms.Button _btnCancel;
		internal virtual System.Windows.Forms.Button btnOk
		{
			get { return _btnOk; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler Click_EventHandler = btnOk_Click;
                if (_btnOk != null)
                {
                    _btnOk.Click -= Click_EventHandler;
                }

                _btnOk = value;
                if (_btnOk != null)
                {
                    _btnOk.Click += Click_EventHandler;
                }
            }
		}
		private System.Windows.Forms.Button _btnOk;
		internal virtual System.Windows.Forms.Label lblBrightness
		{
			get { return _lblBrightness; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblBrightness = value; }
		}
		private System.Windows.Forms.Label _lblBrightness;
		internal virtual System.Windows.Forms.TextBox txtBrightness
		{
			get { return _txtBrightness; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler KeyPress_EventHandler = txtBrightness_KeyPress;
                EventHandler TextChanged_EventHandler = txtBrightness_TextChanged;
                if (_txtBrightness != null)
                {
                    _txtBrightness.KeyPress -= KeyPress_EventHandler;
                    _txtBrightness.TextChanged -= TextChanged_EventHandler;
                }

                _txtBrightness = value;
                if (_txtBrightness != null)
                {
                    _txtBrightness.KeyPress += KeyPress_EventHandler;
                    _txtBrightness.TextChanged += TextChanged_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TextBox _txtBrightness;
		internal virtual System.Windows.Forms.TrackBar trbBrightness
		{
			get { return _trbBrightness; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler Scroll_EventHandler = trbBrightness_Scroll;
                if (_trbBrightness != null)
                {
                    _trbBrightness.Scroll -= Scroll_EventHandler;
                }

                _trbBrightness = value;
                if (_trbBrightness != null)
                {
                    _trbBrightness.Scroll += Scroll_EventHandler;
                }
            }
		}
		private System.Windows.Forms.TrackBar _trbBrightness;

		public frmAdjustColour()
		{
			Load += frmAdjustColour_Load;
			bReady = false;
			bChange = false;
			InitializeComponent();
		}

		private void txtHue_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			if (!(Information.IsNumeric(e.KeyChar) | e.KeyChar == (char)8))
			{
				e.Handled = true;
			}

		}

		private void txtSaturation_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			if (!(Information.IsNumeric(e.KeyChar) | e.KeyChar == (char)8))
			{
				e.Handled = true;
			}

		}

		private void txtBrightness_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			if (!(Information.IsNumeric(e.KeyChar) | e.KeyChar == (char)8))
			{
				e.Handled = true;
			}

		}


		private void txtHue_TextChanged(System.Object sender, System.EventArgs e)
		{

			if (Globals.MyObjects.IsValidSelection() & bReady)
			{
				bChange = true;

				if (Information.IsNumeric(txtHue.Text) && (Conversions.ToSingle(txtHue.Text) >= 0 & Conversions.ToSingle(txtHue.Text) <= 360))
				{
					trbHue.Value = Conversions.ToInteger(txtHue.Text);

					Globals.MyObjects.GetSelectedObject().SetHue(trbHue.Value);
					Globals.MainForm.DrawObjects();
				}
			}

		}

		private void txtSaturation_TextChanged(System.Object sender, System.EventArgs e)
		{

			if (Globals.MyObjects.IsValidSelection() & bReady)
			{
				bChange = true;

				if (Information.IsNumeric(txtSaturation.Text) && (Conversions.ToSingle(txtSaturation.Text) >= 0 & Conversions.ToSingle(txtSaturation.Text) <= 200))
				{
					trbSaturation.Value = Conversions.ToInteger(txtSaturation.Text);
					Globals.MyObjects.GetSelectedObject().SetSaturation(Convert.ToSingle(trbSaturation.Value / 100f));
					Globals.MainForm.DrawObjects();
				}
			}

		}

		private void txtBrightness_TextChanged(System.Object sender, System.EventArgs e)
		{

			if (Globals.MyObjects.IsValidSelection() & bReady)
			{
				bChange = true;

				if (Information.IsNumeric(txtBrightness.Text) && (Conversions.ToSingle(txtBrightness.Text) >= 0 & Conversions.ToSingle(txtBrightness.Text) <= 200))
				{
					trbBrightness.Value = Conversions.ToInteger(txtBrightness.Text);
					Globals.MyObjects.GetSelectedObject().SetBrightness(Convert.ToSingle(trbBrightness.Value / 100f));
					Globals.MainForm.DrawObjects();
				}
			}

		}


		private void trbHue_Scroll(System.Object sender, System.EventArgs e)
		{

			txtHue.Text = trbHue.Value.ToString();
			if (Globals.MyObjects.IsValidSelection())
			{
				bChange = true;
			}

		}

		private void trbSaturation_Scroll(System.Object sender, System.EventArgs e)
		{

			txtSaturation.Text = trbSaturation.Value.ToString();
			if (Globals.MyObjects.IsValidSelection())
			{
				bChange = true;
			}

		}

		private void trbBrightness_Scroll(System.Object sender, System.EventArgs e)
		{

			txtBrightness.Text = trbBrightness.Value.ToString();
			if (Globals.MyObjects.IsValidSelection())
			{
				bChange = true;
			}

		}

		private void frmAdjustColour_Load(object sender, EventArgs e)
		{

			if (Globals.MyObjects.IsValidSelection())
			{
				bReady = true;

				OriginalHue = Globals.MyObjects.GetSelectedObject().Hue;
				OriginalSaturation = Globals.MyObjects.GetSelectedObject().Saturation;
				OriginalBrightness = Globals.MyObjects.GetSelectedObject().Brightness;

				txtHue.Text = Globals.MyObjects.GetSelectedObject().Hue.ToString();
				txtSaturation.Text = Convert.ToInt32(Math.Round(Globals.MyObjects.GetSelectedObject().Saturation * 100)).ToString();
				txtBrightness.Text = Convert.ToInt32(Math.Round(Globals.MyObjects.GetSelectedObject().Brightness * 100)).ToString();
			}

		}

		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{

			Globals.bSaveOnExit = true;
			this.Close();

		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{

			//Cancel and set colours back to where they were when first loaded
			if (Globals.MyObjects.IsValidSelection())
			{
				Globals.MyObjects.GetSelectedObject().SetHue(OriginalHue);
				Globals.MyObjects.GetSelectedObject().SetSaturation(OriginalSaturation);
				Globals.MyObjects.GetSelectedObject().SetBrightness(OriginalBrightness);
				Globals.MainForm.DrawObjects();
			}

			this.Close();

		}

	}
}

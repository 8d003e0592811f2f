using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GameExFlashPlayer;
public partial class Form1 {
    private IContainer components;
    private AxShockwaveFlashObjects.AxShockwaveFlash _Flash;

    [DebuggerNonUserCode]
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

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
        Flash = new AxShockwaveFlashObjects.AxShockwaveFlash();
        ((ISupportInitialize)Flash).BeginInit();
        SuspendLayout();
        Flash.Dock = DockStyle.Fill;
        Flash.Enabled = true;
        Flash.Location = new Point(0, 0);
        Flash.Name = "Flash";
        Flash.OcxState = (AxHost.State)resources.GetObject("Flash.OcxState");
        Flash.Size = new Size(800, 450);
        Flash.TabIndex = 0;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.Black;
        ClientSize = new Size(800, 450);
        ControlBox = false;
        Controls.Add(Flash);
        FormBorderStyle = FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "Form1";
        ShowIcon = false;
        Text = "GameE Flash Player";
        ((ISupportInitialize)Flash).EndInit();
        ResumeLayout(false);
    }

    internal virtual AxShockwaveFlashObjects.AxShockwaveFlash Flash
    {
        get
        {
            return _Flash;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _Flash = value;
        }
    }
}

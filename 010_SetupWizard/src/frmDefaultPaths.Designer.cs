namespace SetupWizard
{
    partial class frmDefaultPaths
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefaultPaths));
            this.lblEmuPath1 = new System.Windows.Forms.Label();
            this.butEmuPath1 = new System.Windows.Forms.Button();
            this.txtEmuPath1 = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.lblAssetPath1 = new System.Windows.Forms.Label();
            this.butAssetPath1 = new System.Windows.Forms.Button();
            this.txtAssetPath1 = new System.Windows.Forms.TextBox();
            this.lblRomPath1 = new System.Windows.Forms.Label();
            this.butRomPath1 = new System.Windows.Forms.Button();
            this.txtRomPath1 = new System.Windows.Forms.TextBox();
            this.chkAlwaysShow = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblEmuPath1
            // 
            this.lblEmuPath1.AutoSize = true;
            this.lblEmuPath1.Location = new System.Drawing.Point(12, 34);
            this.lblEmuPath1.Name = "lblEmuPath1";
            this.lblEmuPath1.Size = new System.Drawing.Size(76, 13);
            this.lblEmuPath1.TabIndex = 8;
            this.lblEmuPath1.Text = "Emulator Path:";
            // 
            // butEmuPath1
            // 
            this.butEmuPath1.Location = new System.Drawing.Point(314, 50);
            this.butEmuPath1.Name = "butEmuPath1";
            this.butEmuPath1.Size = new System.Drawing.Size(36, 20);
            this.butEmuPath1.TabIndex = 7;
            this.butEmuPath1.Text = "...";
            this.butEmuPath1.UseVisualStyleBackColor = true;
            this.butEmuPath1.Click += new System.EventHandler(this.butEmuPath1_Click);
            // 
            // txtEmuPath1
            // 
            this.txtEmuPath1.Location = new System.Drawing.Point(12, 50);
            this.txtEmuPath1.Name = "txtEmuPath1";
            this.txtEmuPath1.Size = new System.Drawing.Size(296, 20);
            this.txtEmuPath1.TabIndex = 6;
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(338, 20);
            this.lblText.TabIndex = 5;
            this.lblText.Text = "Select your default paths for importing and downloading:";
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(243, 182);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(107, 27);
            this.butCancel.TabIndex = 10;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(12, 182);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(107, 27);
            this.butOK.TabIndex = 9;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // lblAssetPath1
            // 
            this.lblAssetPath1.AutoSize = true;
            this.lblAssetPath1.Location = new System.Drawing.Point(12, 73);
            this.lblAssetPath1.Name = "lblAssetPath1";
            this.lblAssetPath1.Size = new System.Drawing.Size(61, 13);
            this.lblAssetPath1.TabIndex = 13;
            this.lblAssetPath1.Text = "Asset Path:";
            // 
            // butAssetPath1
            // 
            this.butAssetPath1.Location = new System.Drawing.Point(314, 89);
            this.butAssetPath1.Name = "butAssetPath1";
            this.butAssetPath1.Size = new System.Drawing.Size(36, 20);
            this.butAssetPath1.TabIndex = 12;
            this.butAssetPath1.Text = "...";
            this.butAssetPath1.UseVisualStyleBackColor = true;
            this.butAssetPath1.Click += new System.EventHandler(this.butAssetPath1_Click);
            // 
            // txtAssetPath1
            // 
            this.txtAssetPath1.Location = new System.Drawing.Point(12, 89);
            this.txtAssetPath1.Name = "txtAssetPath1";
            this.txtAssetPath1.Size = new System.Drawing.Size(296, 20);
            this.txtAssetPath1.TabIndex = 11;
            // 
            // lblRomPath1
            // 
            this.lblRomPath1.AutoSize = true;
            this.lblRomPath1.Location = new System.Drawing.Point(12, 112);
            this.lblRomPath1.Name = "lblRomPath1";
            this.lblRomPath1.Size = new System.Drawing.Size(57, 13);
            this.lblRomPath1.TabIndex = 16;
            this.lblRomPath1.Text = "Rom Path:";
            // 
            // butRomPath1
            // 
            this.butRomPath1.Location = new System.Drawing.Point(314, 128);
            this.butRomPath1.Name = "butRomPath1";
            this.butRomPath1.Size = new System.Drawing.Size(36, 20);
            this.butRomPath1.TabIndex = 15;
            this.butRomPath1.Text = "...";
            this.butRomPath1.UseVisualStyleBackColor = true;
            this.butRomPath1.Click += new System.EventHandler(this.butRomPath1_Click);
            // 
            // txtRomPath1
            // 
            this.txtRomPath1.Location = new System.Drawing.Point(12, 128);
            this.txtRomPath1.Name = "txtRomPath1";
            this.txtRomPath1.Size = new System.Drawing.Size(296, 20);
            this.txtRomPath1.TabIndex = 14;
            // 
            // chkAlwaysShow
            // 
            this.chkAlwaysShow.AutoSize = true;
            this.chkAlwaysShow.Location = new System.Drawing.Point(14, 158);
            this.chkAlwaysShow.Name = "chkAlwaysShow";
            this.chkAlwaysShow.Size = new System.Drawing.Size(89, 17);
            this.chkAlwaysShow.TabIndex = 17;
            this.chkAlwaysShow.Text = "Always Show";
            this.chkAlwaysShow.UseVisualStyleBackColor = true;
            // 
            // frmDefaultPaths
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 225);
            this.Controls.Add(this.chkAlwaysShow);
            this.Controls.Add(this.lblRomPath1);
            this.Controls.Add(this.butRomPath1);
            this.Controls.Add(this.txtRomPath1);
            this.Controls.Add(this.lblAssetPath1);
            this.Controls.Add(this.butAssetPath1);
            this.Controls.Add(this.txtAssetPath1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.lblEmuPath1);
            this.Controls.Add(this.butEmuPath1);
            this.Controls.Add(this.txtEmuPath1);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDefaultPaths";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Default Paths";
            this.Load += new System.EventHandler(this.frmDefaultPaths_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblEmuPath1;
        private System.Windows.Forms.Button butEmuPath1;
        private System.Windows.Forms.TextBox txtEmuPath1;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Label lblAssetPath1;
        private System.Windows.Forms.Button butAssetPath1;
        private System.Windows.Forms.TextBox txtAssetPath1;
        private System.Windows.Forms.Label lblRomPath1;
        private System.Windows.Forms.Button butRomPath1;
        private System.Windows.Forms.TextBox txtRomPath1;
        private System.Windows.Forms.CheckBox chkAlwaysShow;
    }
}

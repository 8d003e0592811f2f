namespace SetupWizard
{
    partial class frmSystemProfileSort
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSystemProfileSort));
            this.butOK = new System.Windows.Forms.Button();
            this.rdoName = new System.Windows.Forms.RadioButton();
            this.grpSortBy = new System.Windows.Forms.GroupBox();
            this.rdoEmulator = new System.Windows.Forms.RadioButton();
            this.rdoCategory = new System.Windows.Forms.RadioButton();
            this.rdoSystem = new System.Windows.Forms.RadioButton();
            this.butCancel = new System.Windows.Forms.Button();
            this.grpSortBy.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(7, 114);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(126, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // rdoName
            // 
            this.rdoName.AutoSize = true;
            this.rdoName.Location = new System.Drawing.Point(13, 19);
            this.rdoName.Name = "rdoName";
            this.rdoName.Size = new System.Drawing.Size(53, 17);
            this.rdoName.TabIndex = 1;
            this.rdoName.TabStop = true;
            this.rdoName.Text = "Name";
            this.rdoName.UseVisualStyleBackColor = true;
            // 
            // grpSortBy
            // 
            this.grpSortBy.Controls.Add(this.rdoEmulator);
            this.grpSortBy.Controls.Add(this.rdoCategory);
            this.grpSortBy.Controls.Add(this.rdoSystem);
            this.grpSortBy.Controls.Add(this.rdoName);
            this.grpSortBy.Location = new System.Drawing.Point(7, 3);
            this.grpSortBy.Name = "grpSortBy";
            this.grpSortBy.Size = new System.Drawing.Size(126, 105);
            this.grpSortBy.TabIndex = 2;
            this.grpSortBy.TabStop = false;
            this.grpSortBy.Text = "Sort By";
            // 
            // rdoEmulator
            // 
            this.rdoEmulator.AutoSize = true;
            this.rdoEmulator.Location = new System.Drawing.Point(13, 79);
            this.rdoEmulator.Name = "rdoEmulator";
            this.rdoEmulator.Size = new System.Drawing.Size(66, 17);
            this.rdoEmulator.TabIndex = 4;
            this.rdoEmulator.TabStop = true;
            this.rdoEmulator.Text = "Emulator";
            this.rdoEmulator.UseVisualStyleBackColor = true;
            // 
            // rdoCategory
            // 
            this.rdoCategory.AutoSize = true;
            this.rdoCategory.Location = new System.Drawing.Point(13, 59);
            this.rdoCategory.Name = "rdoCategory";
            this.rdoCategory.Size = new System.Drawing.Size(67, 17);
            this.rdoCategory.TabIndex = 3;
            this.rdoCategory.TabStop = true;
            this.rdoCategory.Text = "Category";
            this.rdoCategory.UseVisualStyleBackColor = true;
            // 
            // rdoSystem
            // 
            this.rdoSystem.AutoSize = true;
            this.rdoSystem.Location = new System.Drawing.Point(13, 39);
            this.rdoSystem.Name = "rdoSystem";
            this.rdoSystem.Size = new System.Drawing.Size(59, 17);
            this.rdoSystem.TabIndex = 2;
            this.rdoSystem.TabStop = true;
            this.rdoSystem.Text = "System";
            this.rdoSystem.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(7, 139);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(126, 23);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // frmSystemProfileSort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(139, 172);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.grpSortBy);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEmuSort";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Emulator Sort";
            this.Load += new System.EventHandler(this.frmSystemProfileSort_Load);
            this.grpSortBy.ResumeLayout(false);
            this.grpSortBy.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.RadioButton rdoName;
        private System.Windows.Forms.GroupBox grpSortBy;
        private System.Windows.Forms.RadioButton rdoEmulator;
        private System.Windows.Forms.RadioButton rdoCategory;
        private System.Windows.Forms.RadioButton rdoSystem;
        private System.Windows.Forms.Button butCancel;
    }
}

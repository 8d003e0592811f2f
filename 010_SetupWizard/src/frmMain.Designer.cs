namespace SetupWizard
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.butHome = new System.Windows.Forms.ToolStripButton();
            this.butExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.butNext = new System.Windows.Forms.ToolStripButton();
            this.butBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.butDefault = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.butShowPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.butFontLess = new System.Windows.Forms.ToolStripButton();
            this.butFontMore = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.butLanguage = new System.Windows.Forms.ToolStripDropDownButton();
            this.butGenerateHTML = new System.Windows.Forms.ToolStripButton();
            this.pnlLeft.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.panel2);
            this.pnlLeft.Controls.Add(this.panel1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(160, 385);
            this.pnlLeft.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 199);
            this.panel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 199);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(160, 186);
            this.panel1.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(160, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(474, 385);
            this.pnlMain.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butHome,
            this.butExit,
            this.toolStripSeparator4,
            this.butNext,
            this.butBack,
            this.toolStripSeparator1,
            this.butDefault,
            this.toolStripSeparator3,
            this.butShowPanel,
            this.toolStripSeparator2,
            this.butFontLess,
            this.butFontMore,
            this.toolStripSeparator5,
            this.butLanguage,
            this.butGenerateHTML});
            this.toolStrip1.Location = new System.Drawing.Point(0, 385);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(634, 55);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // butHome
            // 
            this.butHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butHome.Image = ((System.Drawing.Image)(resources.GetObject("butHome.Image")));
            this.butHome.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butHome.Name = "butHome";
            this.butHome.Size = new System.Drawing.Size(52, 52);
            this.butHome.Text = "Home";
            this.butHome.Click += new System.EventHandler(this.butHome_Click);
            // 
            // butExit
            // 
            this.butExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butExit.Image = ((System.Drawing.Image)(resources.GetObject("butExit.Image")));
            this.butExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(52, 52);
            this.butExit.Text = "Exit";
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(16, 55);
            // 
            // butNext
            // 
            this.butNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNext.Image = ((System.Drawing.Image)(resources.GetObject("butNext.Image")));
            this.butNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(52, 52);
            this.butNext.Text = "Next";
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // butBack
            // 
            this.butBack.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butBack.Image = ((System.Drawing.Image)(resources.GetObject("butBack.Image")));
            this.butBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(52, 52);
            this.butBack.Text = "Back";
            this.butBack.Click += new System.EventHandler(this.butBack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(16, 55);
            // 
            // butDefault
            // 
            this.butDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDefault.Image = ((System.Drawing.Image)(resources.GetObject("butDefault.Image")));
            this.butDefault.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDefault.Name = "butDefault";
            this.butDefault.Size = new System.Drawing.Size(52, 52);
            this.butDefault.Text = "Defaults";
            this.butDefault.Click += new System.EventHandler(this.butDefault_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(16, 55);
            // 
            // butShowPanel
            // 
            this.butShowPanel.Checked = true;
            this.butShowPanel.CheckOnClick = true;
            this.butShowPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.butShowPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butShowPanel.Image = ((System.Drawing.Image)(resources.GetObject("butShowPanel.Image")));
            this.butShowPanel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butShowPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butShowPanel.Name = "butShowPanel";
            this.butShowPanel.Size = new System.Drawing.Size(52, 52);
            this.butShowPanel.Text = "Show Panel";
            this.butShowPanel.Click += new System.EventHandler(this.butShowPanel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(16, 55);
            // 
            // butFontLess
            // 
            this.butFontLess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butFontLess.Image = ((System.Drawing.Image)(resources.GetObject("butFontLess.Image")));
            this.butFontLess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butFontLess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butFontLess.Name = "butFontLess";
            this.butFontLess.Size = new System.Drawing.Size(52, 52);
            this.butFontLess.Text = "Font Less";
            this.butFontLess.Click += new System.EventHandler(this.butFontLess_Click);
            // 
            // butFontMore
            // 
            this.butFontMore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butFontMore.Image = ((System.Drawing.Image)(resources.GetObject("butFontMore.Image")));
            this.butFontMore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butFontMore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butFontMore.Name = "butFontMore";
            this.butFontMore.Size = new System.Drawing.Size(52, 52);
            this.butFontMore.Text = "Font More";
            this.butFontMore.Click += new System.EventHandler(this.butFontMore_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AutoSize = false;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(16, 55);
            // 
            // butLanguage
            // 
            this.butLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butLanguage.Image = ((System.Drawing.Image)(resources.GetObject("butLanguage.Image")));
            this.butLanguage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butLanguage.Name = "butLanguage";
            this.butLanguage.Size = new System.Drawing.Size(61, 52);
            this.butLanguage.Text = "Language";
            this.butLanguage.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.butLanguage_DropDownItemClicked);
            // 
            // butGenerateHTML
            // 
            this.butGenerateHTML.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butGenerateHTML.Image = ((System.Drawing.Image)(resources.GetObject("butGenerateHTML.Image")));
            this.butGenerateHTML.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.butGenerateHTML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butGenerateHTML.Name = "butGenerateHTML";
            this.butGenerateHTML.Size = new System.Drawing.Size(52, 52);
            this.butGenerateHTML.Text = "Snapshot";
            this.butGenerateHTML.Visible = false;
            this.butGenerateHTML.Click += new System.EventHandler(this.butGenerateHTML_Click);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(634, 440);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 478);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[APPNAME] Setup Wizard [VERSION] - By Sam Carter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.pnlLeft.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton butHome;
        private System.Windows.Forms.ToolStripButton butBack;
        private System.Windows.Forms.ToolStripButton butDefault;
        private System.Windows.Forms.ToolStripButton butShowPanel;
        private System.Windows.Forms.ToolStripButton butFontLess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton butFontMore;
        private System.Windows.Forms.ToolStripButton butNext;
        private System.Windows.Forms.ToolStripButton butExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton butGenerateHTML;
        private System.Windows.Forms.ToolStripDropDownButton butLanguage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    }
}

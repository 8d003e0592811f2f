/*
 * Shows the program's log in a window after an error, and may offer to send an error report. When
 * the form loads, it waits two seconds and loads the INI settings into the shared Module1.Ini. It
 * then copies log\log.txt from the startup folder into a read-only text box and stores that text
 * in Module1.LogStr. If the log lacks the "--**--" marker, differs from log_lastsubmitted.txt, and
 * ErrorReportingEnabled allows it, the ReportError dialog opens. The control properties attach
 * event handlers whenever a control is assigned.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using inireader;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ShowLog
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ShowLog : Form
    {
        /// <summary>
        /// Backing fields for the controls. InitializeComponent assigns them through the properties
        /// below, so the handlers get attached.
        /// </summary>
        [AccessedThroughProperty("Panel1")]
        private Panel withEventsField__Panel1;
        [AccessedThroughProperty("Button1")]
        private Button withEventsField__Button1;
        [AccessedThroughProperty("PictureBox1")]
        private PictureBox withEventsField__PictureBox1;
        [AccessedThroughProperty("txtLog")]
        private TextBox withEventsField_txtLog;
        [AccessedThroughProperty("Label1")]
        private Label withEventsField__Label1;

        public ShowLog()
        {
            // Hooking Load before InitializeComponent is fine, because Load fires only when the
            // form is first shown.
            Load += new System.EventHandler(ShowLog_Load);
            InitializeComponent();
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Nothing here assigns components, so it can be null, and the null check skips it.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Sits in finally so the base form is still disposed if disposing the container
                // throws.
                base.Dispose(disposing);
            }
        }
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The form adds txtLog (Fill) before Button1 (Bottom) and Panel1 (Top). Docking lays out
        /// the last-added control first, so the text box gets only the space left between the top
        /// banner and the bottom button.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowLog));
            this.Panel1 = new Panel();
            this.Button1 = new Button();
            this.txtLog = new TextBox();
            this.PictureBox1 = new PictureBox();
            this.Label1 = new Label();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
            this.SuspendLayout();
            //
            //Panel1
            //
            this.Panel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 90);
            this.Panel1.BorderStyle = BorderStyle.Fixed3D;
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Controls.Add(this.PictureBox1);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(622, 164);
            this.Panel1.TabIndex = 0;
            //
            //Button1
            //
            this.Button1.Dock = DockStyle.Bottom;
            this.Button1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Button1.Location = new System.Drawing.Point(0, 386);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(622, 31);
            this.Button1.TabIndex = 1;
            this.Button1.Text = "Close this Window";
            this.Button1.UseVisualStyleBackColor = true;
            //
            //txtLog
            //
            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(0, 164);
            this.txtLog.Margin = new Padding(9);
            this.txtLog.MaxLength = 3276700;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(622, 222);
            this.txtLog.TabIndex = 2;
            this.txtLog.WordWrap = false;
            //
            //PictureBox1
            //
            this.PictureBox1.Dock = DockStyle.Top;
            this.PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            this.PictureBox1.Location = new System.Drawing.Point(0, 0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(618, 107);
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            //
            //Label1
            //
            this.Label1.Dock = DockStyle.Bottom;
            this.Label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Label1.ForeColor = Color.White;
            this.Label1.Location = new System.Drawing.Point(0, 102);
            this.Label1.Name = "Label1";
            this.Label1.Padding = new Padding(5);
            this.Label1.Size = new System.Drawing.Size(618, 58);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "An error occurred in GameEx. Review the log file below. It will identify why th" + "e error occurred for you to rectify, or provide useful information to the GameE" + "x team.";
            //
            //ShowLog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 417);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.Panel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ShowLog";
            this.Text = "GameEx Error";
            this.WindowState = FormWindowState.Maximized;
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// A plain accessor, because no handler is tied to the panel.
        /// </summary>
        internal virtual Panel Panel1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return withEventsField__Panel1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__Panel1 = value;
            }
        }
        internal virtual Button Button1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return withEventsField__Button1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Unhooks Click from the old button before storing the new one and then hooks it
                // onto the new one. Replacing the control never leaves the handler on two buttons,
                // and assigning null just unhooks it.
                EventHandler handler = Button1_Click;
                var _withEventsField__Button1 = withEventsField__Button1;
                if (_withEventsField__Button1 != null)
                {
                    _withEventsField__Button1.Click -= handler;
                }
                withEventsField__Button1 = value;
                _withEventsField__Button1 = withEventsField__Button1;
                if (_withEventsField__Button1 != null)
                {
                    _withEventsField__Button1.Click += handler;
                }
            }
        }
        internal virtual PictureBox PictureBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return withEventsField__PictureBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField__PictureBox1 = value;
            }
        }
        internal virtual TextBox txtLog
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return withEventsField_txtLog;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap pattern as Button1, applied to TextChanged.
                EventHandler handler = txtLog_TextChanged;
                var _withEventsField_txtLog = withEventsField_txtLog;
                if (_withEventsField_txtLog != null)
                {
                    _withEventsField_txtLog.TextChanged -= handler;
                }
                withEventsField_txtLog = value;
                _withEventsField_txtLog = withEventsField_txtLog;
                if (_withEventsField_txtLog != null)
                {
                    _withEventsField_txtLog.TextChanged += handler;
                }
            }
        }
        internal virtual Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return withEventsField__Label1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap pattern, applied to the label's Click.
                EventHandler handler = Label1_Click;
                var _withEventsField__Label1 = withEventsField__Label1;
                if (_withEventsField__Label1 != null)
                {
                    _withEventsField__Label1.Click -= handler;
                }
                withEventsField__Label1 = value;
                _withEventsField__Label1 = withEventsField__Label1;
                if (_withEventsField__Label1 != null)
                {
                    _withEventsField__Label1.Click += handler;
                }
            }
        }
        /// <summary>
        /// Only closes this window; any work the form started has already finished in Load.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowLog_Load(object sender, EventArgs e)
        {
            //wait a little bit to allow GameEx to recover
            System.Threading.Thread.Sleep(2000);

            //get the INI data
            Module1.Ini = new inireadernet(System.Windows.Forms.Application.StartupPath + "\\" + "config" + "\\" + "gameex.ini");

            //this file is located in the log folder
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + "log" + "\\" + "log.txt"))
            {
                //read and write its contents into the txtLog
                var myStream = System.IO.File.OpenText(System.Windows.Forms.Application.StartupPath + "\\" + "log" + "\\" + "log.txt");
                // Appends to an empty box, so txtLog.Text then equals the file's contents.
                txtLog.AppendText(myStream.ReadToEnd());
                // Closes the reader before the variable is reused for the second file.
                myStream.Close();myStream.Dispose();myStream=null;

                //check the logged data
                Module1.LogStr = txtLog.Text;

                //double check to see if the log has been sent already
                string tmpStr = "";

                // Without this file, tmpStr stays empty, so any non-empty log counts as not yet
                // submitted.
                if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + "log" + "\\" + "log_lastsubmitted.txt"))
                {
                    myStream = System.IO.File.OpenText(System.Windows.Forms.Application.StartupPath + "\\" + "log" + "\\" + "log_lastsubmitted.txt");
                    tmpStr = myStream.ReadToEnd();
                    myStream.Close();myStream.Dispose();myStream=null;
                }

                // A report is offered only when both tests pass. IndexOf returns -1 when the
                // marker is absent, and the false flag makes the comparison exact and
                // case-sensitive, so an identical previous submission suppresses the report.
                if (txtLog.Text.IndexOf("--**--", StringComparison.Ordinal) <= -1 && Operators.CompareString(tmpStr, Module1.LogStr, false) != 0)
                {
                    // A missing key defaults to "true". Lowercasing lets values such as "TRUE" or
                    // "On" match below.
                    string tmpSetting = (Module1.Ini.ReadString("Internal", "ErrorReportingEnabled", "true")).ToLower();
                    // The non-short-circuit | evaluates all three comparisons, and any one match
                    // enables reporting. For example, "1" passes, while "yes" or "0" does not.
                    if (Operators.CompareString(tmpSetting, "1", false) == 0 | Operators.CompareString(tmpSetting, "on", false) == 0 | Operators.CompareString(tmpSetting, "true", false) == 0)
                    {
                        // Shown modally, so Load completes only after the report dialog closes.
                        global::ShowLog.My.MyProject.Forms.ReportError.ShowDialog();
                    }

                }
            }

        }



        /// <summary>
        /// Attached through the Label1 property, but does nothing.
        /// </summary>
        private void Label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached through the txtLog property, but does nothing.
        /// </summary>
        private void txtLog_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

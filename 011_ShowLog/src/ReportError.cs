/*
 * Dialog that posts the log text to the address in the ini's [Internal] ErrorReportURL, then saves
 * the same text as log_lastsubmitted.txt in the log folder under the startup path. Cancel closes
 * with DialogResult.Cancel through CancelButton. Send sets OK only after both steps succeed, so on
 * any failure a message shows and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace ShowLog
{
    /// <summary>
    /// Offers to send the log (Module1.LogStr) to the GameEx team. The log is posted to the address
    /// in [Internal] ErrorReportURL of config\gameex.ini; after a send it is saved as
    /// log\log_lastsubmitted.txt, so ShowLog does not offer the same log again.
    /// </summary>
    public class ReportError : Form
    {
        internal Label Label1;
        internal Button btnSend;
        internal Button btnCancel;

        public ReportError()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Label1 = new Label();
            this.btnSend = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.Label1.Font = new Font("Microsoft Sans Serif", 10F);
            this.Label1.Location = new Point(12, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(376, 60);
            this.Label1.Text = "Would you like to send this error log to the GameEx team? It helps them find and fix the problem.";
            this.btnSend.Location = new Point(196, 84);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(92, 28);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new EventHandler(btnSend_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(296, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.Text = "Don't Send";
            this.AcceptButton = this.btnSend;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 124);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportError";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Report Error";
            this.ResumeLayout(false);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.UploadString(Module1.Ini.ReadString("Internal", "ErrorReportURL", ""), Module1.LogStr);
                }
                // Written only after the upload returns without throwing.
                System.IO.File.WriteAllText(Application.StartupPath + "\\" + "log" + "\\" + "log_lastsubmitted.txt", Module1.LogStr);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The log could not be sent: " + ex.Message, "Report Error");
            }
        }
    }
}

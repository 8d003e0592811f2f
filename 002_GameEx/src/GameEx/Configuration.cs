/*
 * Shows a small fixed dialog that loads two cursor-hider settings from the ini into a checkbox and
 * a text box, and writes them back when Save is clicked. The values are read once, in the
 * constructor. Save writes both keys, flushes and closes the form, while Exit only closes it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>
    /// The cursor hider's settings: [CursorHider] DoNotHideInGameEx and DoNotHide (emulator names
    /// split by ';') in the front end's ini, the file Initialize reads.
    /// </summary>
    public class Configuration : Form
    {
        private CheckBox chkDoNotHideInGameEx = new CheckBox { Text = "Do not hide the cursor in GameEx", Left = 12, Top = 12, Width = 300 };
        private Label lblDoNotHide = new Label { Text = "Do not hide for these emulators (a;b;c):", Left = 12, Top = 44, Width = 300 };
        private TextBox txtDoNotHide = new TextBox { Left = 12, Top = 66, Width = 300 };
        private Button butSave = new Button { Text = "Save", Left = 12, Top = 100 };
        private Button butExit = new Button { Text = "Exit", Left = 237, Top = 100 };
        /// <summary>
        /// The path is built from the working directory at the moment the form is created, so a
        /// different working directory reads a different file.
        /// </summary>
        private IniReader ini = new IniReader(Directory.GetCurrentDirectory() + @"\config\gameex.ini");

        public Configuration()
        {
            Text = "Configuration";
            ClientSize = new System.Drawing.Size(324, 136);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { chkDoNotHideInGameEx, lblDoNotHide, txtDoNotHide, butSave, butExit });
            chkDoNotHideInGameEx.Checked = ini.ReadBoolean("CursorHider", "DoNotHideInGameEx", false);
            txtDoNotHide.Text = ini.ReadString("CursorHider", "DoNotHide", "");
            butSave.Click += butSave_Click;
            // Exit closes without writing, so any edits are discarded.
            butExit.Click += (s, e) => Close();
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            ini.Write("CursorHider", "DoNotHideInGameEx", chkDoNotHideInGameEx.Checked);
            ini.Write("CursorHider", "DoNotHide", txtDoNotHide.Text);
            // Flush runs only after both values are written, and Close comes last.
            ini.Flush();
            Close();
        }
    }
}

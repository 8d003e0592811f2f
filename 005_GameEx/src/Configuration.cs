/*
 * Shows a small fixed-size dialog for the sound volume. It loads the volume from the front end's
 * ini, lets the user pick a value from 0 to 9, and on Save writes it back and flushes before
 * closing. Exit closes without writing anything.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>
    /// The sound volume, [ArcadeSoundPlugin] Volume 0-9 in the front end's ini (played at (Volume + 1) * 10 %).
    /// </summary>
    public class Configuration : Form
    {
        private Label lblVolume = new Label { Text = "Volume (0-9):", Left = 12, Top = 14, Width = 100 };
        private NumericUpDown numVolume = new NumericUpDown { Minimum = 0, Maximum = 9, Left = 120, Top = 12, Width = 60 };
        private Button butSave = new Button { Text = "Save", Left = 12, Top = 48 };
        private Button butExit = new Button { Text = "Exit", Left = 120, Top = 48 };
        /// <summary>
        /// The path is built from the working directory at the moment the form is created, so the
        /// dialog reads the ini under whatever folder is current then.
        /// </summary>
        private IniReader ini = new IniReader(Directory.GetCurrentDirectory() + "\\config\\gameex.ini");

        public Configuration()
        {
            Text = "Configuration";
            ClientSize = new System.Drawing.Size(210, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { lblVolume, numVolume, butSave, butExit });
            // Clamped to 0-9 because setting NumericUpDown.Value outside Minimum..Maximum throws.
            // An ini value of 12 shows as 9, and a missing key reads as the default 8.
            numVolume.Value = Math.Max(0, Math.Min(9, ini.ReadInteger("ArcadeSoundPlugin", "Volume", 8)));
            butSave.Click += butSave_Click;
            butExit.Click += (s, e) => Close();
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            ini.Write("ArcadeSoundPlugin", "Volume", (int)numVolume.Value);
            // Flushed before Close, so the write is pushed out while the form and its IniReader
            // are still in use.
            ini.Flush();
            Close();
        }
    }
}

/*
 * Shows a fixed-size dialog with the plug-in's ini file as editable text and the path of the maps
 * folder. Save overwrites the file with the text box contents and closes the dialog. Exit closes
 * it without writing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>
    /// Shows and edits PlugInUltraStik.ini next to the plug-in, and names the UltraStikMaps folder
    /// the maps are taken from.
    /// </summary>
    public class Configuration : Form
    {
        /// <summary>
        /// Both paths are built from the folder of the assembly that holds this class, not from the
        /// current directory.
        /// </summary>
        private static readonly string AppPath = Path.GetDirectoryName(typeof(Configuration).Assembly.Location);
        private readonly string iniFile = Path.Combine(AppPath, "PlugInUltraStik.ini");
        private Label lblMaps = new Label { Left = 12, Top = 8, Width = 460 };
        private TextBox txtIni = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Left = 12, Top = 32, Width = 460, Height = 300 };
        private Button butSave = new Button { Text = "Save", Left = 12, Top = 340 };
        private Button butExit = new Button { Text = "Exit", Left = 397, Top = 340 };

        public Configuration()
        {
            Text = "UltraStik Configuration";
            ClientSize = new System.Drawing.Size(484, 376);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { lblMaps, txtIni, butSave, butExit });
            lblMaps.Text = "Maps: " + Path.Combine(AppPath, "UltraStikMaps");
            // A missing file shows as empty text, and Save then creates it.
            txtIni.Text = File.Exists(iniFile) ? File.ReadAllText(iniFile) : "";
            butSave.Click += (s, e) => { File.WriteAllText(iniFile, txtIni.Text); Close(); };
            butExit.Click += (s, e) => Close();
        }
    }
}

/*
 * Lets the user pick three default folders, for emulators, assets and roms, and choose whether
 * this dialog appears again. Load copies the saved values into the text boxes. The browse buttons
 * replace a box's text only when a folder is actually chosen. OK stores all three boxes, creates
 * missing folders and writes settings. Cancel saves only the Always Show choice, which
 * ShowDefaultPathDialog checks before opening this form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DataManager;

namespace SetupWizard
{
    // this class does not require datatable validation

    public partial class frmDefaultPaths : Form
    {
        public frmDefaultPaths()
        {
            InitializeComponent();
        }

        private void frmDefaultPaths_Load(object sender, EventArgs e)
        {
            // Reloads settings so the boxes show the last saved values rather than in-memory ones.
            ConfigIO.ReadSettings();

            txtEmuPath1.Text = Settings.SetupWizard.EmuPath1;
            txtAssetPath1.Text = Settings.SetupWizard.AssetPath1;
            txtRomPath1.Text = Settings.SetupWizard.RomPath1;

            chkAlwaysShow.Checked = MySettings.SetupWizard.DefaultPathPrompt;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            Settings.SetupWizard.EmuPath1 = txtEmuPath1.Text;
            Settings.SetupWizard.AssetPath1 = txtAssetPath1.Text;
            Settings.SetupWizard.RomPath1 = txtRomPath1.Text;

            MySettings.SetupWizard.DefaultPathPrompt = chkAlwaysShow.Checked;

            // All three creations share one try, so the first failure, such as an empty box, shows
            // its message and skips the rest. Settings are still written and the dialog still
            // closes with OK.
            try
            {
                if (!Directory.Exists(Settings.SetupWizard.EmuPath1))
                {
                    Directory.CreateDirectory(Settings.SetupWizard.EmuPath1);
                }

                if (!Directory.Exists(Settings.SetupWizard.AssetPath1))
                {
                    Directory.CreateDirectory(Settings.SetupWizard.AssetPath1);
                }

                if (!Directory.Exists(Settings.SetupWizard.RomPath1))
                {
                    Directory.CreateDirectory(Settings.SetupWizard.RomPath1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            ConfigIO.WriteSettings();

            this.DialogResult = DialogResult.OK;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Path edits are discarded, but the Always Show choice is still saved.
            MySettings.SetupWizard.DefaultPathPrompt = chkAlwaysShow.Checked;
            ConfigIO.WriteSettings();

            this.DialogResult = DialogResult.Cancel;
        }

        private void butEmuPath1_Click(object sender, EventArgs e)
        {
            string selectedPath = null;

            // The current text is used as the starting folder; the box is left unchanged if no
            // folder is selected.
            if (FileIO.TrySelectFolder(Globals.MainForm, txtEmuPath1.Text, ref selectedPath))
            {
                txtEmuPath1.Text = selectedPath;
            }
        }

        private void butAssetPath1_Click(object sender, EventArgs e)
        {
            string selectedPath = null;

            if (FileIO.TrySelectFolder(Globals.MainForm, txtAssetPath1.Text, ref selectedPath))
            {
                txtAssetPath1.Text = selectedPath;
            }
        }

        private void butRomPath1_Click(object sender, EventArgs e)
        {
            string selectedPath = null;

            if (FileIO.TrySelectFolder(Globals.MainForm, txtRomPath1.Text, ref selectedPath))
            {
                txtRomPath1.Text = selectedPath;
            }
        }
    }
}

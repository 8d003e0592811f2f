/*
 * Modal picker for how system profiles are sorted. Load selects Name, OK copies the checked radio
 * button into the public SystemProfileSortType field and closes with OK, and Cancel closes without
 * touching that field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SetupWizard
{
    public partial class frmSystemProfileSort : Form
    {
        /// <summary>
        /// Read by the caller after an OK result; it keeps its previous value on Cancel.
        /// </summary>
        public SystemProfileSortType SystemProfileSortType;

        public frmSystemProfileSort()
        {
            InitializeComponent();
        }

        private void frmSystemProfileSort_Load(object sender, EventArgs e)
        {
            // Guarantees a checked option, so OK always finds one to copy.
            rdoName.Checked = true;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (rdoName.Checked)
            {
                this.SystemProfileSortType = SystemProfileSortType.Name;
            }
            else if (rdoSystem.Checked)
            {
                this.SystemProfileSortType = SystemProfileSortType.System;
            }
            else if(rdoCategory.Checked)
            {
                this.SystemProfileSortType = SystemProfileSortType.Category;
            }
            else if(rdoEmulator.Checked)
            {
                this.SystemProfileSortType = SystemProfileSortType.Emulator;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

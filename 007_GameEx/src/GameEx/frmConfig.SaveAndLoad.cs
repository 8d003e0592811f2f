/*
 * Part of the configuration form handling its lifecycle and saving. Construction gives every
 * plugin tab the system control background. Loading creates the global ProgramManager with the
 * form and the assembly's directory, then fills each settings area. The save and exit buttons
 * write config, input maps and events, and closing the form shuts the ProgramManager down.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using GameEx;

namespace GameEx
{
    public partial class frmConfig : System.Windows.Forms.Form
    {
        public frmConfig()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            //assign colors
            foreach (TabPage tabPage in tabPlugin.TabPages)
            {
                tabPage.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        #region " Definitions "

        private string[] InputCodeType = new string[] {"Key Code","Joystick Code","Mouse Code"};
        private string[] LCDSystemNames = new string[] {"BetaBrite","BPP-440","CrystalFontz 631","CrystalFontz 632/4","PJRC","ProLite"};
        private string[] BaudRateNames = new string[] {"9600","19200","38400","57600","115200"};
        private string[] DataBitNames = new string[] {"5","6","7","8"};
        private string[] ParityNames = new string[] {"N","O","E","M","S"};
        private string[] StopBitNames = new string[] {"0","1","2","1.5"};
        private string[] LCDSizeNames = new string[] {"20x4","24x8","40x4"};
        private string[] LCDFontNames = new string[] {"0","1","2","3"};
        private string[] ScrollSpeedNames = new string[] {"0","1","2","3","4","5","6","7"};

        #endregion

        #region " Configuration "

        /// <summary>
        /// Writes three stores in this order; nothing here catches, so a failure stops the later
        /// writes and propagates to the click handler.
        /// </summary>
        private void SaveSettings()
        {
            ConfigIO.WriteConfig();
            Global.InputMaps.WriteInputMaps();
            Global.Events.WriteEvents();
        }

        private void butSave_Click(object sender, System.EventArgs e)
        {
            SaveSettings();
        }

        private void butExit_Click(object sender, System.EventArgs e)
        {
            SaveSettings();
            // Closing raises FormClosed, which runs Configuration_FormClosed after the save.
            Close();
        }

        private void Config_Load(object sender, System.EventArgs e)
        {
            try
            {
                toolStripStatusLabel1.Text = "Version 2.87 - By Alex Sample";

                // Created before the Populate calls, which run after it.
                Global.ProgramManager = new ProgramManager();
                Global.ProgramManager.Initialize(this, Path.GetDirectoryName(GetType().Assembly.Location));

                //Make the tab pages visible
                foreach (TabPage tabPage in tabPlugin.TabPages)
                {
                    tabPage.Show();
                }

                // Fill form data
                PopulateLCD();
                PopulateLEDInputMap();
                PopulateProfileEditor();
                PopulateEvents();
                PopulateOptions();
            }
            catch (Exception caughtEx)
            {
                // Any failure during load is logged and the form still opens with whatever was
                // filled in before the error.
                LogFile.WriteEntry("Config_Load", "Config", caughtEx.Message, caughtEx.StackTrace);
            }
        }

        private void Configuration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the ProgramManager session started in Config_Load, whichever way the form is
            // closed.
            Global.ProgramManager.Shutdown();
        }
        #endregion
    }
}

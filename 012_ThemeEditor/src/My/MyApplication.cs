/*
 * Starts the program through the Visual Basic application framework, which creates frmMain and
 * ends the program when that form closes; the test assembly may use internal members.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ThemeEditor.Tests")]

namespace ThemeEditor.My
{
    /// <summary>The program's start: the application framework runs frmMain as the main form.</summary>
    internal partial class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication()
        {
            // More than one copy of the editor may run at once.
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.frmMain;
        }

        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }
    }
}

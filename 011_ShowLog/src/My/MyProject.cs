using System;
using System.Windows.Forms;

namespace ShowLog.My
{
    /// <summary>
    /// The program's start and the Visual Basic default-instance form access that ShowLog.cs uses
    /// (My.MyProject.Forms.ReportError), after the pattern of 012's My/Application.Designer.cs.
    /// </summary>
    internal static class MyProject
    {
        [STAThread]
        internal static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new global::ShowLog.ShowLog());
        }

        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private ReportError m_ReportError;

            public ReportError ReportError
            {
                get
                {
                    m_ReportError = Create__Instance__(m_ReportError);
                    return m_ReportError;
                }
            }

            // A form that was closed and disposed is created again on the next access.
            private static T Create__Instance__<T>(T Instance) where T : Form, new()
            {
                return Instance == null || Instance.IsDisposed ? new T() : Instance;
            }
        }
    }
}

/*
 * Shows a small progress window that runs a caller's loop one step per timer tick on the UI
 * thread. The Load handler starts the timer. Each tick stops it, updates the bar, calls
 * OnUpdateLoop with the step index, and then either restarts the timer or fills the bar and
 * closes, so steps never overlap. OnUpdateLoop should be assigned before the form loads.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SetupWizard
{
    public partial class frmProcessing : Form
    {
        private int m_loopValue;
        private int m_loopCount;
        private bool m_reverseLoop;
        private System.Windows.Forms.Timer m_timer;

        public delegate void UpdateLoopDelegate(int loopValue, int loopCount);
        public UpdateLoopDelegate OnUpdateLoop;

        public frmProcessing(int loopCount, int loopInterval, bool reverseLoop)
        {
            InitializeComponent();

            m_loopValue = 0;
            m_loopCount = loopCount;
            m_reverseLoop = reverseLoop;
            
            m_timer = new System.Windows.Forms.Timer();
            // An interval of 0 becomes 1, the smallest value the WinForms timer accepts.
            m_timer.Interval = loopInterval == 0 ? 1 : loopInterval;
            m_timer.Tick += new EventHandler(OnUpdateLoopTimer);
        }

        private void frmProcessing_Load(object sender, EventArgs e)
        {
            m_timer.Start();
        }

        private void OnUpdateLoopTimer(object sender, EventArgs e)
        {
            m_timer.Stop();

            UpdateProgressBar();

            // callback to for loop processing
            if (OnUpdateLoop != null)
            {
                // With reverseLoop set, the index counts down: for loopCount 4 the callback gets
                // 3, 2, 1, 0 while the bar shows 0, 25, 50, 75, and then 100 before closing.
                OnUpdateLoop(m_reverseLoop ? m_loopCount - m_loopValue - 1 : m_loopValue, m_loopCount);
            }

            if (m_loopValue < m_loopCount - 1)
            {
                m_loopValue++;
            }
            else
            {
                progressBar1.Value = 100;

                // pause to let the window paint
                Thread.Sleep(100);

                this.Close();
                return;
            }
            m_timer.Start();
        }

        private void UpdateProgressBar()
        {
            progressBar1.Value = (int)Math.Round((float)m_loopValue / (float)m_loopCount * 100);
        }
    }
}

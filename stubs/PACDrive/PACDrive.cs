// Stand-in for the PacDrive USB LED boards (PacDrive32.dll), which can't be had here. The boards are
// virtual, kept in memory: State holds what the plug-in last sent to each of the 16 outputs, so a
// test can read the lights back. NumDevices comes from PACDRIVE_DEVICES (default 1). Pulses run on a
// timer and report OnPulseComplete.
using System;
using System.Threading;

namespace GameEx
{
    class PACDrive
    {
        public delegate void PulseCompleteHandler(EventNode Event);
        public event PulseCompleteHandler OnPulseComplete;

        public bool Enabled = true;
        public int NumDevices;
        public bool[][] State = new bool[16][];

        private readonly object m_lock = new object();
        private Timer m_pulseTimer;

        public PACDrive()
        {
            NumDevices = Convert.StrToInt(Environment.GetEnvironmentVariable("PACDRIVE_DEVICES") ?? "1");
            for (int i = 0; i < 16; i++)
                State[i] = new bool[16];
        }

        public void SetLEDState(int device, bool[] state)
        {
            if (!Enabled || device >= NumDevices) return;
            lock (m_lock) Array.Copy(state, State[device], 16);
        }

        public void SetLEDStateAll(bool state)
        {
            for (int i = 0; i < NumDevices; i++)
            {
                bool[] all = new bool[16];
                for (int j = 0; j < 16; j++) all[j] = state;
                SetLEDState(i, all);
            }
        }

        public void SetSingleLEDState(int device, int led, bool state)
        {
            if (!Enabled || device >= NumDevices) return;
            lock (m_lock) State[device][led] = state;
        }

        /// <summary>Flashes the output numPulse times, leaves it off and reports complete; false when there is no such board.</summary>
        public bool SetSingleLEDPulse(EventNode Event, int device, int led, int numPulse)
        {
            if (!Enabled || device < 0 || device >= NumDevices) return false;
            StopPulse();
            int toggles = numPulse * 2;
            lock (m_lock)
            {
                m_pulseTimer = new Timer(delegate
                {
                    bool done;
                    lock (m_lock)
                    {
                        toggles--;
                        State[device][led] = toggles % 2 == 1;
                        done = toggles <= 0;
                        if (done && m_pulseTimer != null) { m_pulseTimer.Dispose(); m_pulseTimer = null; }
                    }
                    if (done && OnPulseComplete != null) OnPulseComplete(Event);
                }, null, 0, 200);
            }
            return true;
        }

        public void StopPulse()
        {
            lock (m_lock)
            {
                if (m_pulseTimer != null) { m_pulseTimer.Dispose(); m_pulseTimer = null; }
            }
        }
    }
}

// Stand-in for the LED-Wiz USB output boards (LEDWiz32.dll), which can't be had here. The boards are
// virtual, kept in memory: State and Intensity hold what the plug-in last sent to each output, so a
// test can read the lights back. NumDevices comes from LEDWIZ_DEVICES (default 1). Pulses run on a
// timer and report OnPulseComplete as the real board's driver does.
using System;
using System.Threading;

namespace GameEx
{
    class LEDWiz
    {
        public delegate void PulseCompleteHandler(EventNode Event);
        public event PulseCompleteHandler OnPulseComplete;

        public bool Enabled = true;
        public int PulseSpeed = 2;
        public int NumDevices;
        public bool[][] State = new bool[16][];
        public byte[][] Intensity = new byte[16][];

        private readonly object m_lock = new object();
        private Timer m_pulseTimer;

        public LEDWiz()
        {
            NumDevices = Convert.StrToInt(Environment.GetEnvironmentVariable("LEDWIZ_DEVICES") ?? "1");
            for (int i = 0; i < 16; i++)
            {
                State[i] = new bool[32];
                Intensity[i] = new byte[32];
            }
        }

        public void SetLEDState(int device, bool[] state)
        {
            if (!Enabled || device >= NumDevices) return;
            lock (m_lock) Array.Copy(state, State[device], 32);
        }

        /// <summary>The board's bank command: four bytes, one bit per output (bit 0 of byte 0 is output 1).</summary>
        public void SetLEDState(int device, byte bank0, byte bank1, byte bank2, byte bank3, int pulse)
        {
            byte[] banks = { bank0, bank1, bank2, bank3 };
            bool[] state = new bool[32];
            for (int i = 0; i < 32; i++)
                state[i] = (banks[i / 8] & (1 << (i % 8))) != 0;
            SetLEDState(device, state);
        }

        /// <summary>Brightness 0..49 for each of the 32 outputs.</summary>
        public void SetLEDIntensity(int device, byte[] intensity)
        {
            if (!Enabled || device >= NumDevices) return;
            lock (m_lock) Array.Copy(intensity, Intensity[device], 32);
        }

        public void SetLEDIntensityAll(int intensity)
        {
            for (int i = 0; i < NumDevices; i++)
            {
                byte[] all = new byte[32];
                for (int j = 0; j < 32; j++) all[j] = (byte)intensity;
                SetLEDIntensity(i, all);
            }
        }

        public void SetLEDStateAll(bool state)
        {
            for (int i = 0; i < NumDevices; i++)
            {
                bool[] all = new bool[32];
                for (int j = 0; j < 32; j++) all[j] = state;
                SetLEDState(i, all);
            }
        }

        public void SetSingleLEDState(int device, int led, bool state)
        {
            if (!Enabled || device >= NumDevices) return;
            lock (m_lock) State[device][led] = state;
        }

        public void SetRGBLEDState(int device, int[] leds, bool[] state)
        {
            for (int i = 0; i < leds.Length; i++)
                SetSingleLEDState(device, leds[i], state[i]);
        }

        public bool SetSingleLEDPulse(EventNode Event, int device, int led, int numPulse)
        {
            return SetRGBLEDPulse(Event, device, new int[] { led }, numPulse);
        }

        /// <summary>Flashes the outputs numPulse times, leaves them off and reports complete; false when there is no such board.</summary>
        public bool SetRGBLEDPulse(EventNode Event, int device, int[] leds, int numPulse)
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
                        foreach (int led in leds) State[device][led] = toggles % 2 == 1;
                        done = toggles <= 0;
                        if (done && m_pulseTimer != null) { m_pulseTimer.Dispose(); m_pulseTimer = null; }
                    }
                    if (done && OnPulseComplete != null) OnPulseComplete(Event);
                }, null, 0, 100 * Math.Max(1, PulseSpeed));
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

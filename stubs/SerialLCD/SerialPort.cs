// Stand-in for the serial LCD and LED-sign port layer (the displays on COM ports can't be had here).
// COMn maps to the device file in LCD_COMn, else /dev/ttyS(n-1); when that file exists the text also
// goes out through System.IO.Ports. Every text written, open device or not, is recorded in Sent
// ("COMn:text") so a test can read the displays back. ComPort lists and configures the ports.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameEx
{
    class SerialPort
    {
        public enum ParityType { None, Odd, Even, Mark, Space }
        public enum StopBitsType { None, One, Two, OnePointFive }

        public static readonly List<string> Sent = new List<string>();

        private readonly int m_portNum;
        private System.IO.Ports.SerialPort m_port;
        private bool m_open;

        public SerialPort(int portNum, int baudRate, int dataBits, ParityType parity, StopBitsType stopBits)
        {
            m_portNum = portNum;
            string device = DeviceName(portNum);
            if (File.Exists(device))
                m_port = new System.IO.Ports.SerialPort(device, baudRate, (System.IO.Ports.Parity)parity, dataBits, (System.IO.Ports.StopBits)stopBits);
        }

        public static string DeviceName(int portNum)
        {
            return Environment.GetEnvironmentVariable("LCD_COM" + portNum) ?? "/dev/ttyS" + (portNum - 1);
        }

        public bool IsOpen { get { return m_open; } }

        public void Open()
        {
            if (m_port != null)
                m_port.Open();
            m_open = true;
        }

        public void Close()
        {
            if (m_port != null && m_port.IsOpen)
                m_port.Close();
            m_open = false;
        }

        public void Write(string text)
        {
            lock (Sent) Sent.Add("COM" + m_portNum + ":" + text);
            if (m_port != null && m_port.IsOpen)
            {
                byte[] bytes = System.Text.Encoding.GetEncoding(28591).GetBytes(text);
                m_port.Write(bytes, 0, bytes.Length);
            }
        }
    }

    class ComPort
    {
        /// <summary>The first COM port number (1-based) whose device is there; 1 when none is.</summary>
        public static int GetFirstAvailPort()
        {
            for (int i = 1; i <= 16; i++)
                if (File.Exists(SerialPort.DeviceName(i)))
                    return i;
            return 1;
        }

        /// <summary>The Windows port settings dialog has no counterpart here: it tells where the port points.</summary>
        public static void ConfigPort(IntPtr hwnd, int portNum)
        {
            System.Windows.Forms.MessageBox.Show("COM" + portNum + " is " + SerialPort.DeviceName(portNum), "COM" + portNum);
        }
    }
}

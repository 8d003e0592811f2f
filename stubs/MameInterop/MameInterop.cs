// Stand-in for the MAME output interop library (MameInterop), which speaks MAME's Windows output
// protocol and can't be had here. This one reads MAME's network output instead (mame -output network:
// lines "name = value" on a TCP port, by default localhost:8000; MAME_OUTPUT="host:port" points
// elsewhere) and raises the same events: start, stop, pause, unpause and every other output.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameEx
{
    public class MameInterop : IDisposable
    {
        public delegate void MameStartHandler(string ROMName);
        public delegate void MameStopHandler();
        public delegate void MamePausedHandler();
        public delegate void MameUnPausedHandler();
        public delegate void MameOutputHandler(string name, int state);

        public event MameStartHandler OnMameStart;
        public event MameStopHandler OnMameStop;
        public event MamePausedHandler OnMamePaused;
        public event MameUnPausedHandler OnMameUnPaused;
        public event MameOutputHandler OnMameOutput;

        private Thread reader;
        private TcpClient client;
        private volatile bool disposed;

        public void Initialize(int clientId, string name)
        {
            string[] address = (Environment.GetEnvironmentVariable("MAME_OUTPUT") ?? "localhost:8000").Split(':');
            reader = new Thread(() => Read(address[0], int.Parse(address[1]))) { IsBackground = true, Name = name };
            reader.Start();
        }

        private void Read(string host, int port)
        {
            while (!disposed)
            {
                try
                {
                    using (client = new TcpClient(host, port))
                    using (var stream = new StreamReader(client.GetStream()))
                    {
                        // Lines end in '\r' (or '\n'): each is raised as soon as its end arrives.
                        var line = new StringBuilder();
                        int c;
                        while (!disposed && (c = stream.Read()) >= 0)
                        {
                            if (c != '\r' && c != '\n') line.Append((char)c);
                            else if (line.Length > 0) { Raise(line.ToString()); line.Clear(); }
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (!disposed) Thread.Sleep(1000); // MAME not running: try again
            }
        }

        private void Raise(string line)
        {
            int eq = line.IndexOf('=');
            if (eq < 0) return;
            string name = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
            int state;
            int.TryParse(value, out state);
            if (name == "mame_start") OnMameStart?.Invoke(value);
            else if (name == "mame_stop") OnMameStop?.Invoke();
            else if (name == "pause" && state != 0) OnMamePaused?.Invoke();
            else if (name == "pause") OnMameUnPaused?.Invoke();
            else OnMameOutput?.Invoke(name, state);
        }

        public void Dispose()
        {
            disposed = true;
            client?.Close();
        }
    }
}

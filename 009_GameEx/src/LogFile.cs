using System;
using System.IO;
using System.Management;

namespace GameEx
{
    /// <summary>
    /// The plug-in's log: time-stamped lines appended to FileName. Nothing is written until
    /// FileName is set.
    /// </summary>
    public static class LogFile
    {
        public static string FileName { get; set; }

        public static void ClearLog()
        {
            if (FileName != null)
                File.WriteAllText(FileName, "");
        }

        public static void WriteEntry(string message)
        {
            if (FileName != null)
                File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }

        public static void WriteEntry(string method, string className, string message, string stackTrace)
        {
            WriteEntry(string.Format("{0}.{1}: {2}{3}{4}", className, method, message, Environment.NewLine, stackTrace));
        }

        /// <summary>
        /// Logs the operating system, runtime and processor, from WMI where it answers (Windows),
        /// else from the runtime's own view.
        /// </summary>
        public static void OutputSystemConfiguration()
        {
            WriteEntry("OS: " + Environment.OSVersion + ", CLR " + Environment.Version + ", " + Environment.ProcessorCount + " processors, 64-bit: " + Environment.Is64BitProcess);
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem"))
                    foreach (ManagementObject os in searcher.Get())
                        WriteEntry("WMI OS: " + os["Caption"] + " " + os["Version"]);
            }
            catch (Exception e)
            {
                WriteEntry("WMI not available: " + e.Message);
            }
        }
    }
}

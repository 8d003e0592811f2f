/*
 * Appends timestamped lines to the plug-in's log file. One overload adds a stack trace on the
 * following lines, and another writes only when verbose logging is on. A shared lock keeps lines
 * from different threads from interleaving, and any write failure is swallowed.
 */
using System;
using System.IO;

namespace GameEx
{
    /// <summary>
    /// The plug-in's log: one line per entry, appended to Settings.Files.LogFile (set by
    /// ProgramManager). Writing never throws.
    /// </summary>
    class LogFile
    {
        private static readonly object m_lock = new object();

        public static void WriteEntry(string message)
        {
            try
            {
                lock (m_lock)
                {
                    // Entries written before the log path is set are dropped silently.
                    if (Settings.Files.LogFile != null)
                        File.AppendAllText(Settings.Files.LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
            }
        }

        public static void WriteEntry(string method, string className, string message, string stackTrace)
        {
            // Produces "ClassName.Method: message", with the stack trace on the next line.
            WriteEntry(string.Format("{0}.{1}: {2}{3}{4}", className, method, message, Environment.NewLine, stackTrace));
        }

        public static void VerboseWriteEntry(string method, string className, string message)
        {
            if (Settings.General.VerboseLogging)
                WriteEntry(string.Format("{0}.{1}: {2}", className, method.Trim(), message));
        }
    }
}

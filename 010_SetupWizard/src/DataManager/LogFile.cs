/*
 * Appends timestamped lines to the log at FileName, which must be set first; ClearLog empties the
 * log and creates its folder if needed.
 */
using System;
using System.IO;

namespace DataManager
{
    public class LogFile
    {
        public static string FileName = null;

        public static void ClearLog()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, string.Empty);
        }

        public static void WriteLine(string text)
        {
            try
            {
                // If FileName is still null or the file can't be written, the exception is
                // swallowed and the line is lost.
                File.AppendAllText(FileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine));
            }
            catch { } // the log never stops the program
        }

        public static void WriteLine(string className, string methodName, string message, string stackTrace)
        {
            // An entry spans several lines: "Class.Method: message" and then the stack trace,
            // which gets no timestamp of its own.
            WriteLine(string.Format("{0}.{1}: {2}{3}{4}", className, methodName, message, Environment.NewLine, stackTrace));
        }
    }
}

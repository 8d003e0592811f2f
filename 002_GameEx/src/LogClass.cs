/*
 * Appends timestamped, tab-indented lines to a text file, and each instance can be switched off
 * through EnableLogging.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;

public class LogClass
{
    public enum LogType
    {
        Blank = -1,
        Info = 0,
        Errors = 1,
        Warning = 2,
        General = 3,
        Statistic = 4
    }

    public string LogFile;
    private int DefaultTabs2Use;
    public Boolean EnableLogging;

    public LogClass(string path, int DefaultTabs = 0)
    {
        EnableLogging = true;
        LogFile = path;
        DefaultTabs2Use = DefaultTabs;
    }

    /// <summary>
    /// A TABs value of -1 means the constructor default is used. The loop writes TABs + 1 tab
    /// characters, so 0 gives one tab and 2 gives three. Blank writes only a line break. The file
    /// is opened as file number 1 and closed in finally on every call.
    /// </summary>
    public void Log(string text, LogType LogType = LogType.General, int TABs = -1)
    {
        if (!EnableLogging)
        {
            return;
        }

        if (TABs == -1)
        {
            TABs = DefaultTabs2Use;
        }

        lock("")
        {
            string output = "";
            for (int i = 0; i <= TABs; i++)
            {
                output += "\t";
            }

            FileSystem.FileOpen(1, LogFile, OpenMode.Append, OpenAccess.Write, OpenShare.Shared, -1);
            try
            {

            if (LogType == LogClass.LogType.Blank)
            {
                FileSystem.Print(1, "\r\n");
            }
            else
            {
                FileSystem.Print(1, DateAndTime.DateString + "\t" + DateAndTime.TimeString + "\t" + LogType.ToString() + "\t" + output + text + "\r\n");
            }
            }
            finally
            {
                FileSystem.FileClose(1);
            }
        }
    }
}

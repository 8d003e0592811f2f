using System;
using System.Collections;
using System.IO;
using inireader;

/// <summary>
/// The queue of what goes to the online service (build A's a overloads; the other version's LauncherState in
/// Project1.cs holds the same queue as Commands): log lines, played or removed games with their play counts and
/// MAME high scores, and clear requests. The service's sender is not in this program, so the queue is only filled.
/// </summary>
internal sealed partial class EmulatorRegistry
{
    /// <summary>One queued entry: IsLog a log line, IsClearRequest a clear request, else a game (Slot its online id).</summary>
    public struct OnlineItem
    {
        public string Text;
        public int Slot;
        public DateTime Time;
        public long StartTicks;
        public bool IsSent;
        public bool IsLog;
        public bool IsClearRequest;
        public string Top;
        public string Second;
        public string Third;
    }

    public static ArrayList OnlineQueue = new ArrayList();

    static inireadernet hiScores;

    /// <summary>Queues a log line while the queue holds at most 200 entries.</summary>
    public static void a(string text)
    {
        if (OnlineQueue.Count <= 200)
            OnlineQueue.Add(new OnlineItem { IsLog = true, Text = text });
    }

    /// <summary>Queues a clear request (the remote's exitgame).</summary>
    public static void a()
    {
        if (OnlineQueue.Count <= 200)
            OnlineQueue.Add(new OnlineItem { IsClearRequest = true, Text = "clear" });
    }

    /// <summary>Queues a game found in DATA\GameExOnlineList.txt (fields split by "|[S]|": 0 the online id, 3 the
    /// emulator, 5 the ROM, 11 the name; MAME, emulator 0, is matched by ROM), with its play count, last play and,
    /// for MAME, the top three of DATA\MAMEHiScores.ini as "name|score". Nothing is queued for a game not listed.</summary>
    public static void a(string text, string romName, string gameName, int emuNumber, bool isSent)
    {
        string listPath = AppState.car + "\\DATA\\GameExOnlineList.txt";
        if (!File.Exists(listPath) || OnlineQueue.Count > 100)
            return;
        string key = StringUtil.aj(emuNumber == 0 || gameName == "" || gameName.Length > 256 ? romName : gameName);
        int onlineId = FindOnlineId(listPath, emuNumber, 11, key);
        if (onlineId == -1)
            onlineId = FindOnlineId(listPath, emuNumber, 5, StringUtil.aj(romName));
        if (onlineId == -1)
            return;
        DateTime lastPlayed = default;
        DateTime.TryParse(Database.GetLastPlayedForRom(emuNumber, romName, gameName), out lastPlayed);
        string[] scores = { "", "", "" };
        if (emuNumber == 0)
        {
            hiScores = hiScores ?? new inireadernet(AppState.car + "\\DATA\\MAMEHiScores.ini");
            scores[0] = hiScores.ReadString(romName, "hi_1", "");
            if (scores[0] != "")
            {
                scores[1] = hiScores.ReadString(romName, "hi_2", "");
                scores[2] = hiScores.ReadString(romName, "hi_3", "");
                string[] fields = StringUtil.ax(hiScores.ReadString(romName, "fields", ""), "|");
                int nameIndex = -1, scoreIndex = -1;
                for (int index = 0; index < fields.Length; index++)
                {
                    string field = StringUtil.aj(StringUtil.ba(fields[index]));
                    if (field == "name")
                        nameIndex = index;
                    if (field == "score")
                        scoreIndex = index;
                }
                for (int slot = 0; fields.Length > 1 && scoreIndex >= 0 && slot <= 2; slot++)
                {
                    string[] values = StringUtil.ax(scores[slot], "|");
                    scores[slot] = values.Length < 2 ? "" : (nameIndex >= 0 ? StringUtil.ba(values[nameIndex]) : "") + "|"
                        + StringUtil.ba(values[scoreIndex].Replace(",", "").Replace("\t", "").Replace(" ", ""));
                }
            }
        }
        OnlineQueue.Add(new OnlineItem
        {
            Text = text, Slot = onlineId, Time = lastPlayed, IsSent = isSent,
            StartTicks = Database.GetTimesPlayedForRom(emuNumber, romName, gameName),
            Top = scores[0], Second = scores[1], Third = scores[2]
        });
    }

    static int FindOnlineId(string listPath, int emuNumber, int field, string key)
    {
        using (StreamReader reader = FileLogHelper.OpenTextReader(listPath))
            while (!reader.EndOfStream)
            {
                string[] fields = StringUtil.ax(reader.ReadLine(), "|[S]|");
                if (fields.Length > 2 && int.Parse(fields[3]) == emuNumber && StringUtil.aj(fields[field]) == key)
                    return int.Parse(fields[0]);
            }
        return -1;
    }
}

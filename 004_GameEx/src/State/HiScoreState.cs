using inireader;

/// <summary>MAME high scores: Reader = the games hiscore.dat knows (sorted, "name " entries), Scores =
/// DATA\MAMEHiScores.ini, the scores read so far.</summary>
internal class HiScoreState
{
    public static string[] Reader;
    public static inireadernet Scores;
}

/// <summary>B name of HiScoreState.</summary>
internal sealed class HiScoreCache : HiScoreState
{
    public static string[] a { get => Reader; set => Reader = value; }
    public static inireadernet b { get => Scores; set => Scores = value; }
}

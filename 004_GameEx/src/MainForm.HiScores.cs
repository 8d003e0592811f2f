using System;
using System.IO;
using System.Linq;

// MAME high scores: the games hiscore.dat knows, and a game's scores read from MAME's hi\<game>.hi through
// Hi2Txt (LoadHighScoreText, MainForm.vb.cs) into DATA\MAMEHiScores.ini.
public partial class MainForm
{
    /// <summary>
    /// The games whose scores Hi2Txt can read (HiScoreState.Reader, sorted, each "name "): the game lines
    /// ("name1,name2:") of hiscore.dat in MAME's plugins\hiscore folder or beside MAME; none without the file.
    /// </summary>
    private void nd()
    {
        foreach (string dat in new[] { CoreInfo.o + "\\plugins\\hiscore\\hiscore.dat", CoreInfo.o + "\\hiscore.dat" })
        {
            if (FileHelper.dhm(dat))
            {
                string[] names = File.ReadAllLines(StringUtil.@as(dat, "\\", FileHelper.caz))
                    .Where(line => line.EndsWith(":") && !line.StartsWith(";") && !line.StartsWith("@"))
                    .SelectMany(line => line.TrimEnd(':').Split(',')).Select(name => name.Trim().ToLower() + " ").ToArray();
                Array.Sort(names);
                HiScoreState.Reader = names;
                return;
            }
        }
    }

    /// <summary>A game's scores imported (ValidateEmulators, each hi\*.hi): LoadHighScoreText, changed when new.</summary>
    private void CreateHiScoreReader() => nd();

    private void ImportHiScore(string gameName, bool useCache, ref bool changed)
    {
        bool updated = false;
        LoadHighScoreText(gameName, useCache, ref updated);
        changed |= updated;
    }
}

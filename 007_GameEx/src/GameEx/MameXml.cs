/*
 * Runs the configured MAME program with redirected output. It streams the -listxml output into a
 * list of game names and descriptions, or reads the first line of the -help text as a version.
 * Both first check that the program exists, and log and absorb any failure, so a missing or
 * failing MAME gives an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace GameEx
{
    /// <summary>
    /// MAME's game list, read from "mame -listxml" when the MAME program is set and there;
    /// empty otherwise.
    /// </summary>
    class MameXml
    {
        public class GameNode
        {
            public string Name;
            public string Description;
        }

        public List<GameNode> GameArray = new List<GameNode>();

        public MameXml()
        {
            string exe = Settings.Mame.Files.Exe;
            if (string.IsNullOrEmpty(exe) || !File.Exists(exe))
                return;
            try
            {
                using (Process mame = Start(exe, "-listxml"))
                using (XmlReader reader = XmlReader.Create(mame.StandardOutput, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    GameNode node = null;
                    while (reader.Read())
                    {
                        if (reader.NodeType != XmlNodeType.Element)
                            continue;
                        // Elements at depth 1 are the entries under the root, and both "machine"
                        // and "game" are accepted as a game entry.
                        if (reader.Depth == 1 && (reader.Name == "machine" || reader.Name == "game"))
                            GameArray.Add(node = new GameNode { Name = reader.GetAttribute("name") });
                        else if (node != null && reader.Depth == 2 && reader.Name == "description")
                            node.Description = reader.ReadElementContentAsString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("MameXml", "MameXml", ex.Message, ex.StackTrace);
            }
        }

        private static Process Start(string exe, string arguments)
        {
            // Redirecting standard output requires UseShellExecute to be false. The working
            // directory is MAME's own folder, so relative paths MAME uses resolve there.
            return Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true, WorkingDirectory = Path.GetDirectoryName(exe) });
        }

        /// <summary>The version MAME reports in its help text's first line; null without MAME.</summary>
        public static string GetMameVersion(string exe)
        {
            if (string.IsNullOrEmpty(exe) || !File.Exists(exe))
                return null;
            try
            {
                using (Process mame = Start(exe, "-help"))
                {
                    string line = mame.StandardOutput.ReadLine();
                    // The rest of the output is drained so MAME is not left blocked on a full pipe
                    // when the process object is disposed.
                    mame.StandardOutput.ReadToEnd();
                    return line;
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("GetMameVersion", "MameXml", ex.Message, ex.StackTrace);
                return null;
            }
        }
    }
}

/*
 * Reads and writes the keys of an ini file and keeps no cached state: each call reloads all the
 * lines, and each write rewrites the whole file. FindKey walks the lines once and returns the
 * first matching key line along with where a new key of that section belongs. The Read methods
 * parse the text that ReadString returns, and the Write methods format a value and pass it to
 * WriteString. Keys that come before the first section header are never found.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ThemeEditor
{
    /// <summary>
    /// A theme's ini file. Every read opens the file and every write goes straight back to disk,
    /// so two instances on the same file see each other's writes. Sections and keys match without
    /// regard to case; a rectangle is stored as "X,Y,Width,Height".
    /// </summary>
    public class IniFile
    {
        private readonly string fileName;

        public IniFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The value is everything after the key's first '=', trimmed: "Width = 800" gives "800",
        /// and "Key=a=b" gives "a=b". A key that is present with nothing after '=' gives an empty
        /// string, not def.
        /// </summary>
        public string ReadString(string section, string key, string def)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key, out _);
            if (index < 0)
                return def;
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public int ReadInteger(string section, string key, int def)
        {
            int value;
            // A missing key passes null, which TryParse rejects, so a missing key and text such as
            // "14.5" both give def.
            return int.TryParse(ReadString(section, key, null), out value) ? value : def;
        }

        public bool ReadBoolean(string section, string key, bool def)
        {
            string value = ReadString(section, key, null);
            if (value == null)
                return def;
            int number;
            // Any whole number counts, with nonzero meaning true: "1" and "-1" give true and "0"
            // gives false. Other text is read as "True" or "false" in any case, and anything else,
            // such as "yes", gives def.
            if (int.TryParse(value, out number))
                return number != 0;
            bool flag;
            return bool.TryParse(value, out flag) ? flag : def;
        }

        public Rectangle ReadRectangle(string section, string key, Rectangle def)
        {
            string value = ReadString(section, key, null);
            if (value == null)
                return def;
            string[] parts = value.Split(',');
            int[] numbers = new int[4];
            // The value needs exactly four comma-separated whole numbers, with spaces allowed:
            // "10, 20, 300, 40" works, while three parts or one non-number gives def.
            if (parts.Length != 4)
                return def;
            for (int i = 0; i < 4; i++)
            {
                if (!int.TryParse(parts[i].Trim(), out numbers[i]))
                    return def;
            }
            return new Rectangle(numbers[0], numbers[1], numbers[2], numbers[3]);
        }

        /// <summary>A null value removes the key.</summary>
        public void WriteString(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int sectionEnd;
            // When the key exists, its line is rewritten with the key as passed, so the file takes
            // the caller's casing. Otherwise the key goes at sectionEnd, after the section's last
            // non-blank line, so blank lines before the next header stay below it.
            int index = FindKey(lines, section, key, out sectionEnd);
            // Removing deletes only the first matching line, so a later duplicate of the key
            // becomes the one that is read.
            if (value == null)
            {
                if (index >= 0)
                    lines.RemoveAt(index);
            }
            else if (index >= 0)
                lines[index] = key + "=" + value;
            else if (sectionEnd >= 0)
                lines.Insert(sectionEnd, key + "=" + value);
            else
            {
                // A missing section is added at the end of the file with the key under it.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(fileName, lines.ToArray());
        }

        public void WriteInteger(string section, string key, int value)
        {
            WriteString(section, key, value.ToString());
        }

        public void WriteBoolean(string section, string key, bool value)
        {
            // bool.ToString writes "True" or "False", which ReadBoolean reads back through
            // bool.TryParse.
            WriteString(section, key, value.ToString());
        }

        public void WriteRectangle(string section, string key, Rectangle value)
        {
            WriteString(section, key, value.X + "," + value.Y + "," + value.Width + "," + value.Height);
        }

        private List<string> ReadLines()
        {
            return File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName)) : new List<string>();
        }

        /// <summary>
        /// The line of the key, or -1; sectionEnd is where a new key of the section goes (after
        /// its last non-blank line), or -1 when the section is missing.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A header's name is trimmed inside the brackets and compared without case, so
                    // "[ Main ]" matches "main". A second header of the same section moves
                    // sectionEnd to follow that header.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                    continue;
                }
                if (!inSection)
                    continue;
                // Any non-blank line counts, comment lines included, so sectionEnd ends up after
                // the section's last text.
                if (line.Length > 0)
                    sectionEnd = i + 1;
                int equals = line.IndexOf('=');
                // The check equals > 0 skips lines that start with '='; the text before '=' is
                // trimmed and compared without case.
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}

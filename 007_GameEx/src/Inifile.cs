/*
 * Keeps an INI file in memory as a case-insensitive map of sections, each holding a
 * case-insensitive map of keys. It also keeps comment and other unrecognized lines so they can be
 * written back. The file is read once, in the constructor. After that, every Read call works only
 * on the in-memory maps, while WriteString, DeleteKey and DeleteSection change the maps and mark
 * them dirty. Flush rebuilds the whole file from the maps and writes it only when dirty; it is
 * called from Dispose and from the finalizer.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One key entry. Text holds the lines that came just before it in the file, such as comments and
/// blanks, so Flush can write them back above the key. Key keeps the casing the file or caller
/// used.
/// </summary>
public class IniKeyNode
{
    public string[] Text;
    public string Key;
    public string Value;

    public IniKeyNode(string key, string value)
    {
        Key = key;
        Value = value;
    }

    public IniKeyNode(string[] text, string key, string value)
    {
        Text = text;
        Key = key;
        Value = value;
    }
}

/// <summary>
/// One section. Text holds the lines that came before its header, and KeyHash is indexed by
/// lowercased key name.
/// </summary>
public class IniSectionNode
{
    public string[] Text;
    public string Name;
    public Dictionary<string, IniKeyNode> KeyHash;

    public IniSectionNode(string name)
    {
        Name = name;
        KeyHash = new Dictionary<string, IniKeyNode>();
    }

    public IniSectionNode(string[] text, string name)
    {
        Text = text;
        Name = name;
        KeyHash = new Dictionary<string, IniKeyNode>();
    }
}

public class IniFile : IDisposable
{
    string m_fileName;
    /// <summary>
    /// Set by every write or delete, and cleared only after Flush has written the file.
    /// </summary>
    bool m_fileChanged;
    Dictionary<string, IniSectionNode> m_sectionHash;
    /// <summary>
    /// Lines left after the last stored key or section. Flush appends them at the end of the file.
    /// </summary>
    string[] m_trailingText;

    public Dictionary<string, IniSectionNode> SectionHash
    {
        get { return m_sectionHash; }
    }

    ~IniFile()
    {
        Flush();
    }

    public IniFile(string fileName)
    {
        m_fileName = fileName;
        m_sectionHash = new Dictionary<string, IniSectionNode>();

        ReadIniFile(fileName);
    }

    /// <summary>
    /// If the file does not exist, the maps stay empty, and the first Flush after a write creates
    /// the file.
    /// </summary>
    void ReadIniFile(string fileName)
    {
        if (!File.Exists(fileName))
            return;

        string[] fileLines = File.ReadAllLines(fileName);
        IniSectionNode iniSection = null;
        char[] delimiterChars = { '=' };
        List<string> prependTextLines = new List<string>();

        foreach (string fileLine in fileLines)
        {
            string textLine = fileLine.Trim();

            // Empty lines and # comments are kept in the buffer and attached to the next new
            // section or key. Whitespace-only lines are not empty here, but they reach the final
            // else branch and are buffered the same way.
            if (String.IsNullOrEmpty(fileLine) || textLine.StartsWith("#"))
            {
                prependTextLines.Add(fileLine);
            }
            else if (textLine.StartsWith("[") && textLine.EndsWith("]"))
            {
                string sectionName = textLine.Substring(1, textLine.Length - 2);
                // A repeated section header reuses the existing section, so its keys merge into
                // the first one. The buffered text is not cleared in that case and carries
                // forward.
                if (!m_sectionHash.TryGetValue(sectionName.ToLower(), out iniSection))
                {
                    iniSection = new IniSectionNode(prependTextLines.ToArray(), sectionName);
                    m_sectionHash.Add(sectionName.ToLower(), iniSection);
                    prependTextLines.Clear();
                }
            }
            else if (textLine.Contains("="))
            {
                // Key lines that appear before any section header are dropped, along with their
                // text.
                if (iniSection != null)
                {
                    // The split happens at the first '=' only. For example, "path=a=b" gives key
                    // "path" and value "a=b".
                    string[] arrayLine = textLine.Split(delimiterChars, 2);
                    if (arrayLine.Length == 2)
                    {
                        string key = arrayLine[0].Trim();
                        string val = arrayLine[1].Trim();

                        // When a key is duplicated, the first value wins. The later line is
                        // dropped, and its preceding text passes on to the next key that gets
                        // stored.
                        if (!iniSection.KeyHash.ContainsKey(key.ToLower()))
                        {
                            iniSection.KeyHash.Add(key.ToLower(), new IniKeyNode(prependTextLines.ToArray(), key, val));
                            prependTextLines.Clear();
                        }
                    }
                }
            }
            else
            {
                prependTextLines.Add(fileLine);
            }
        }

        m_trailingText = prependTextLines.ToArray();
    }

    public void WriteBoolean(string Section, string Key, bool Value)
    {
        WriteString(Section, Key, Value.ToString());
    }

    public void WriteInteger(string Section, string Key, int Value)
    {
        WriteString(Section, Key, Value.ToString());
    }

    /// <summary>
    /// Passing a null Key and a null Value deletes the whole section, and passing a null Value
    /// deletes just the key. Sections and keys created here have no preceding text. Lookups use the
    /// lowercased name, while the stored Name and Key keep the caller's casing.
    /// </summary>
    public void WriteString(string Section, string Key, string Value)
    {
        if (Key == null && Value == null)
        {
            DeleteSection(Section);
            return;
        }

        if (Value == null)
        {
            DeleteKey(Section, Key);
            return;
        }

        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            IniKeyNode iniKey = null;
            if (iniSection.KeyHash.TryGetValue(Key.ToLower(), out iniKey))
            {
                iniKey.Value = Value;
            }
            else
            {
                iniKey = new IniKeyNode(Key, Value);
                iniSection.KeyHash.Add(Key.ToLower(), iniKey);
            }
        }
        else
        {
            iniSection = new IniSectionNode(Section);
            iniSection.KeyHash.Add(Key.ToLower(), new IniKeyNode(Key, Value));
            m_sectionHash.Add(Section.ToLower(), iniSection);
        }

        m_fileChanged = true;
    }

    /// <summary>
    /// Does nothing unless something changed. Each key is written as Key=Value with no spaces,
    /// whatever spacing the original line had.
    /// </summary>
    public void Flush()
    {
        if (!m_fileChanged)
            return;

        string sectionName = null;
        List<string> textLines = new List<string>();

        foreach (KeyValuePair<string, IniSectionNode> item in m_sectionHash)
        {
            if (sectionName != item.Key)
            {
                sectionName = item.Key;

                if (item.Value.Text != null)
                    textLines.AddRange(item.Value.Text);

                textLines.Add(String.Format("[{0}]", item.Value.Name));
            }

            foreach (KeyValuePair<string, IniKeyNode> item1 in item.Value.KeyHash)
            {
                if (item1.Value.Text != null)
                    textLines.AddRange(item1.Value.Text);

                textLines.Add(String.Format("{0}={1}", item1.Value.Key, item1.Value.Value));
            }
        }

        if (m_trailingText != null)
            textLines.AddRange(m_trailingText);

        File.WriteAllLines(m_fileName, textLines.ToArray());
        m_fileChanged = false;
    }

    /// <summary>
    /// Returns null when the section or key is missing. The match ignores case because both maps
    /// are indexed by lowercased names.
    /// </summary>
    public string ReadString(string Section, string Key)
    {
        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            IniKeyNode iniKey = null;
            if (iniSection.KeyHash.TryGetValue(Key.ToLower(), out iniKey))
            {
                return iniKey.Value;
            }
        }

        return null;
    }

    public string ReadStringDefault(string Section, string Key, string Default)
    {
        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            IniKeyNode iniKey = null;
            if (iniSection.KeyHash.TryGetValue(Key.ToLower(), out iniKey))
            {
                return iniKey.Value;
            }
        }

        return Default;
    }

    public int ReadInteger(string Section, string Key)
    {
        return Convert.StrToInt(ReadString(Section, Key));
    }

    public int ReadIntegerDefault(string Section, string Key, int Default)
    {
        // The default is turned into text and goes through the same parser as a stored value.
        return Convert.StrToInt(ReadStringDefault(Section, Key, Default.ToString()));
    }

    public bool ReadBoolean(string Section, string Key)
    {
        return Convert.StrToBool(ReadString(Section, Key));
    }

    public bool ReadBooleanDefault(string Section, string Key, bool Default)
    {
        // bool.ToString gives "True" or "False", and that text is passed to StrToBool.
        return Convert.StrToBool(ReadStringDefault(Section, Key, Default.ToString()));
    }

    /// <summary>
    /// Marks the file dirty even when the section or key did not exist.
    /// </summary>
    public void DeleteKey(string Section, string Key)
    {
        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            iniSection.KeyHash.Remove(Key.ToLower());
        }

        m_fileChanged = true;
    }

    public void DeleteSection(string Section)
    {
        m_sectionHash.Remove(Section.ToLower());

        m_fileChanged = true;
    }

    /// <summary>
    /// Returns section names as first written, not in lowercase.
    /// </summary>
    public List<string> EnumerateSections()
    {
        string sectionName = null;
        List<string> sectionList = new List<string>();

        foreach (KeyValuePair<string, IniSectionNode> item in m_sectionHash)
        {
            if (sectionName != item.Key)
            {
                sectionName = item.Key;
                sectionList.Add(item.Value.Name);
            }
        }

        return sectionList;
    }

    public List<string> EnumerateSectionKeys(string Section)
    {
        List<string> keyList = new List<string>();

        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            foreach (KeyValuePair<string, IniKeyNode> item in iniSection.KeyHash)
            {
                keyList.Add(item.Value.Key);
            }
        }

        return keyList;
    }

    /// <summary>
    /// Returns the live node objects. Changing a node's Value here changes the in-memory data but
    /// does not mark the file dirty, so Flush will not write it unless some other change does.
    /// </summary>
    public List<IniKeyNode> EnumerateSectionArray(string Section)
    {
        List<IniKeyNode> keyList = new List<IniKeyNode>();

        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            foreach (KeyValuePair<string, IniKeyNode> item in iniSection.KeyHash)
            {
                keyList.Add(item.Value);
            }
        }

        return keyList;
    }

    /// <summary>
    /// Returns the section's own dictionary rather than a copy, or null when the section is
    /// missing, whereas the other enumerators return an empty list. Edits made through it do not
    /// set the dirty flag.
    /// </summary>
    public Dictionary<string, IniKeyNode> EnumerateSectionHash(string Section)
    {
        IniSectionNode iniSection = null;
        if (m_sectionHash.TryGetValue(Section.ToLower(), out iniSection))
        {
            return iniSection.KeyHash;
        }

        return null;
    }

    /// <summary>
    /// Writes the file back only if something changed since it was loaded or last flushed.
    /// </summary>
    public void Dispose()
    {
        Flush();
    }
}

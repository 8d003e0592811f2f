using System;
using System.Data;
using System.Net;
using System.Xml;

/// <summary>
/// Build B's feed reader (ed, MainForm.GridNavigationKeys.cs: the news page and the video feeds): reads an RSS feed into a DataSet
/// with the tables channel, items and image and lower-case column names, as the pages read them. a() hands back the
/// feed's XML, which AppState.hc keeps so that a later a(hc[i], true) reads the feed again without fetching it.
/// </summary>
internal sealed class ed
{
    private string xml = "";
    private DataSet feed;

    /// <summary>Reads the feed at source (a URL or file), or source itself when it is the feed's XML; false when it can't.</summary>
    public bool a(string source, bool fromCache)
    {
        try
        {
            string text = source ?? "";
            if (!text.TrimStart().StartsWith("<"))
            {
                using (var client = new WebClient())
                    text = client.DownloadString(text);
            }
            var document = new XmlDocument();
            document.LoadXml(text);
            XmlNode channel = document.SelectSingleNode("//channel");
            if (channel == null)
                return false;
            var result = new DataSet();
            Fill(result, "channel", new[] { channel }, "title", "link", "description", "lastbuilddate");
            Fill(result, "items", channel.SelectNodes("item"), "title", "link", "description");
            Fill(result, "image", new[] { channel.SelectSingleNode("image") }, "url", "title", "link");
            xml = text;
            feed = result;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>The feed a() read.</summary>
    public DataSet djb() => feed;

    /// <summary>The feed's XML.</summary>
    public string a() => xml;

    /// <summary>One table of the given columns with a row per node; its child elements' text under their lower-case names ("" when absent).</summary>
    private static void Fill(DataSet result, string name, System.Collections.IEnumerable nodes, params string[] columns)
    {
        DataTable table = result.Tables.Add(name);
        foreach (string column in columns)
            table.Columns.Add(column);
        foreach (XmlNode node in nodes)
        {
            DataRow row = table.NewRow();
            foreach (string column in columns)
                row[column] = "";
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    string column = child.LocalName.ToLowerInvariant();
                    if (child.NodeType == XmlNodeType.Element && table.Columns.Contains(column))
                        row[column] = child.InnerText;
                }
            }
            table.Rows.Add(row);
        }
    }
}

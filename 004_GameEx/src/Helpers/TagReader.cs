using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The tags of a music file as the playlist reads them: Read (B: a) takes the file, the sound handle and a format
/// such as "%UTF8(%IFV2(%TITL,%TITL,name))" and gives the text it makes. %TITL, %ARTI, %ALBM, %GNRE, %TRCK,
/// %YEAR and %CMNT are the file's ID3v2 frames, else its ID3v1 tag; %IFV1(a,b) is b when a is not empty,
/// %IFV2(a,b,c) b when a is not empty, else c; %UTF8(a) is a (the text is already Unicode).
/// </summary>
internal static class TagReader
{
	public static string a(string path, object handle, string format) => Read(path, handle, format);

	public static string Read(string path, object handle, string format)
	{
		Dictionary<string, string> tags = ReadTags(path);
		int pos = 0;
		return Evaluate(format ?? "", ref pos, tags, false);
	}

	/// <summary>The text from pos up to the end, or up to the "," or ")" that ends an argument.</summary>
	static string Evaluate(string format, ref int pos, Dictionary<string, string> tags, bool inArgument)
	{
		StringBuilder text = new StringBuilder();
		while (pos < format.Length)
		{
			char ch = format[pos];
			if (inArgument && (ch == ',' || ch == ')'))
				break;
			if (ch != '%')
			{
				text.Append(ch);
				pos++;
				continue;
			}
			int start = ++pos;
			while (pos < format.Length && char.IsLetterOrDigit(format[pos]))
				pos++;
			string name = format.Substring(start, pos - start).ToUpperInvariant();
			if (pos < format.Length && format[pos] == '(')
			{
				List<string> args = new List<string>();
				pos++;
				while (pos < format.Length)
				{
					args.Add(Evaluate(format, ref pos, tags, true));
					if (pos >= format.Length || format[pos++] == ')')
						break;
				}
				text.Append(Function(name, args));
			}
			else
			{
				string value;
				text.Append(tags.TryGetValue(name, out value) ? value : "");
			}
		}
		return text.ToString();
	}

	static string Function(string name, List<string> args)
	{
		string Arg(int i) => i < args.Count ? args[i] : "";
		switch (name)
		{
			case "IFV1": return Arg(0) != "" ? Arg(1) : "";
			case "IFV2": return Arg(0) != "" ? Arg(1) : Arg(2);
			default: return Arg(0);
		}
	}

	static readonly Dictionary<string, string> frameNames = new Dictionary<string, string>
	{
		{ "TIT2", "TITL" }, { "TPE1", "ARTI" }, { "TALB", "ALBM" }, { "TCON", "GNRE" }, { "TRCK", "TRCK" },
		{ "TYER", "YEAR" }, { "TDRC", "YEAR" }, { "COMM", "CMNT" },
		{ "TT2", "TITL" }, { "TP1", "ARTI" }, { "TAL", "ALBM" }, { "TCO", "GNRE" }, { "TRK", "TRCK" },
		{ "TYE", "YEAR" }, { "COM", "CMNT" }
	};

	static Dictionary<string, string> ReadTags(string path)
	{
		Dictionary<string, string> tags = new Dictionary<string, string>();
		byte[] data = File.ReadAllBytes(path);
		if (data.Length >= 128 && Encoding.ASCII.GetString(data, data.Length - 128, 3) == "TAG")
		{
			int v1 = data.Length - 125;
			tags["TITL"] = Latin1(data, v1, 30);
			tags["ARTI"] = Latin1(data, v1 + 30, 30);
			tags["ALBM"] = Latin1(data, v1 + 60, 30);
			tags["YEAR"] = Latin1(data, v1 + 90, 4);
			tags["CMNT"] = Latin1(data, v1 + 94, 30);
			if (data[v1 + 122] == 0 && data[v1 + 123] != 0)
				tags["TRCK"] = data[v1 + 123].ToString();
		}
		if (data.Length >= 10 && Encoding.ASCII.GetString(data, 0, 3) == "ID3")
		{
			int version = data[3];
			int end = Math.Min(data.Length, 10 + Syncsafe(data, 6));
			int pos = 10;
			if ((data[5] & 0x40) != 0 && version >= 3)
				pos += (version == 4 ? Syncsafe(data, 10) : BigEndian(data, 10, 4) + 4);
			int idLength = version == 2 ? 3 : 4;
			int headerLength = version == 2 ? 6 : 10;
			while (pos + headerLength <= end && data[pos] != 0)
			{
				string id = Encoding.ASCII.GetString(data, pos, idLength);
				int size = version == 4 ? Syncsafe(data, pos + 4) : BigEndian(data, pos + idLength, idLength);
				int body = pos + headerLength;
				if (size <= 0 || body + size > end)
					break;
				string name;
				if (frameNames.TryGetValue(id, out name) && (id[0] == 'T' || name == "CMNT"))
				{
					string value = Text(data, body, size, name == "CMNT");
					if (value != "")
						tags[name] = value;
				}
				pos = body + size;
			}
		}
		return tags;
	}

	static int Syncsafe(byte[] data, int pos) => (data[pos] << 21) | (data[pos + 1] << 14) | (data[pos + 2] << 7) | data[pos + 3];

	static int BigEndian(byte[] data, int pos, int count)
	{
		int value = 0;
		for (int i = 0; i < count; i++)
			value = (value << 8) | data[pos + i];
		return value;
	}

	static string Latin1(byte[] data, int pos, int count) => Encoding.GetEncoding(28591).GetString(data, pos, count).TrimEnd('\0', ' ');

	/// <summary>A text frame: its encoding byte, then the text (a comment has a language and a description first).</summary>
	static string Text(byte[] data, int pos, int size, bool comment)
	{
		byte kind = data[pos];
		int skip = comment ? 4 : 1;
		if (size <= skip)
			return "";
		bool bigEndian = kind == 2 || kind == 1 && data[pos + skip] == 0xFE;
		Encoding encoding = kind == 3 ? Encoding.UTF8 : kind == 0 ? Encoding.GetEncoding(28591) : bigEndian ? Encoding.BigEndianUnicode : Encoding.Unicode;
		string[] parts = encoding.GetString(data, pos + skip, size - skip).Split('\0');
		string text = comment && parts.Length > 1 ? parts[1] : parts[0];
		return text.Trim('\uFEFF', '\uFFFE', ' ');
	}
}

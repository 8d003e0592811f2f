using System;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>
/// A Windows shortcut (.lnk) to write, as the Media Center entries are made: b() the description, a() the
/// arguments or the window style, d() the target, c() the working folder, djq() writes the file. The shell-link
/// layout is written directly (the target as the link's local path), so ShortcutFile reads it back.
/// </summary>
internal sealed class ShortcutBuilder
{
	private readonly string path;
	private string description = "", arguments = "", target = "", workingFolder = "";
	private int showCommand = 1;

	public ShortcutBuilder(string path)
	{
		this.path = path;
	}

	public void b(string text) => description = text ?? "";
	public void a(string text) => arguments = text ?? "";
	public void d(string text) => target = text ?? "";
	public void c(string text) => workingFolder = text ?? "";
	public void a(ProcessWindowStyle style) => showCommand = style == ProcessWindowStyle.Maximized ? 3 : style == ProcessWindowStyle.Minimized ? 7 : 1;

	public void djq()
	{
		using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
		{
			// Header: size, the shell link class id, flags (link info, name, working folder, arguments, Unicode).
			writer.Write(0x4C);
			writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
			writer.Write(0x2 | 0x4 | 0x10 | 0x20 | 0x80);
			writer.Write(0x20);
			writer.Write(new byte[24]);
			writer.Write(0);
			writer.Write(0);
			writer.Write(showCommand);
			writer.Write(new byte[12]);
			// Link info: a volume id with an empty label, then the local path and an empty suffix.
			byte[] localPath = Encoding.Default.GetBytes(target + "\0");
			const int headerSize = 0x1C, volumeSize = 0x11;
			writer.Write(headerSize + volumeSize + localPath.Length + 1);
			writer.Write(headerSize);
			writer.Write(1);
			writer.Write(headerSize);
			writer.Write(headerSize + volumeSize);
			writer.Write(0);
			writer.Write(headerSize + volumeSize + localPath.Length);
			writer.Write(volumeSize);
			writer.Write(3);
			writer.Write(0);
			writer.Write(0x10);
			writer.Write((byte)0);
			writer.Write(localPath);
			writer.Write((byte)0);
			foreach (string text in new[] { description, workingFolder, arguments })
			{
				writer.Write((ushort)text.Length);
				writer.Write(Encoding.Unicode.GetBytes(text));
			}
			writer.Write(0);
		}
	}
}

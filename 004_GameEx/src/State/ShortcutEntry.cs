/// <summary>A shortcut game of MainForm.blk: b its name in the list, e the program it runs (quoted, with its arguments, when the shortcut has some), c its working folder.</summary>
internal struct ShortcutEntry
{
	public string b, c, e;
}

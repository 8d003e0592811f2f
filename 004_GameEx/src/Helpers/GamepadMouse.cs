using System;
using System.Windows.Forms;

/// <summary>
/// The keyboard as the gamepad-to-mouse loop reads it: a(...) starts it when an application with EmulateMouse
/// starts, b() and dgm(...) end it (the key table needs no device to take or let go), b(...) reads the keys once a pass, c(name)
/// tells whether the named key (a DirectInput key name: "leftarrow", "numpad4", "leftcontrol", "d7") was
/// held at that read. The state comes from InputState's key table (VolumeInfo.ax), which the window's key events fill.
/// </summary>
internal static class GamepadMouse
{
	static readonly System.Collections.Generic.HashSet<Keys> held = new System.Collections.Generic.HashSet<Keys>();

	public static void a(bool exclusive) => held.Clear();

	public static void b()
	{
		held.Clear();
	}

	public static void dgm(bool exclusive) => b();

	public static void b(bool wait)
	{
		held.Clear();
		foreach (Keys key in new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.NumPad2, Keys.NumPad4, Keys.NumPad6, Keys.NumPad8, Keys.LControlKey, Keys.LMenu, Keys.D7, Keys.L, Keys.H })
			if ((VolumeInfo.ax((int)key) & 0x8000) != 0)
				held.Add(key);
	}

	public static bool c(string name)
	{
		string key = name.ToLowerInvariant().Replace("arrow", "").Replace("numpad", "NumPad").Replace("leftcontrol", "LControlKey").Replace("leftalt", "LMenu");
		return Enum.TryParse(key, true, out Keys parsed) && held.Contains(parsed);
	}
}

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Presses or releases a key for the program that has the focus (keybd_event), so that gamepad moves reach
/// it as keys. Device 1 is the keyboard, the only one the code sends to. Off Windows no key is injected.
/// </summary>
internal static class KeySender
{
	[DllImport("user32.dll", EntryPoint = "keybd_event")]
	static extern void NativeKeyEvent(byte key, byte scan, int flags, int extra);

	public static void a(int device, byte key, bool release, bool extended = false)
	{
		if (device != 1 || Environment.OSVersion.Platform != PlatformID.Win32NT)
			return;
		NativeKeyEvent(key, 0, (extended ? 1 : 0) | (release ? 2 : 0), 0);
	}
}

/*
 * Pairs a display name with an integer key code, taken from a character, a raw integer or a
 * Win32.VirtualKeys value.
 */
namespace GameEx
{
	/// <summary>
	/// Stores key code details
	/// </summary>
	class KeyCodeNode
	{
		public string Name;
		public int KeyCode;

		public KeyCodeNode(string name, char keycode)
		{
			Name = name;
			// The byte cast keeps only the low eight bits of the lookup result, so any higher bits
			// are dropped.
			KeyCode = (byte)Win32.VkKeyScan(keycode);
		}

		public KeyCodeNode(string name, int keycode)
		{
			Name = name;
			KeyCode = keycode;
		}

		public KeyCodeNode(string name, Win32.VirtualKeys keycode)
		{
			Name = name;
			KeyCode = (int)keycode;
		}
	}
}

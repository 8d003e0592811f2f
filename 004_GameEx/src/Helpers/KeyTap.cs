/// <summary>
/// Taps a key (press, then release) by its key code through KeySender: MainForm.LaunchGame.cs's RestoreEmulatorDisplay
/// taps the emulator's three keys d, e, f (i.g, i.h, i.i say which) again after the game, and build B's
/// MainForm.vb.cs (SendKeyStates, as DataBank.dji) taps each key ChatState.ak flags. A tap, because the pressed
/// state the callers undo (a lock key toggled, or a key left held) ends released either way. Off Windows
/// KeySender sends nothing.
/// </summary>
internal class da
{
	/// <summary>The one tapper MainForm.LaunchGame.cs calls.</summary>
	public static readonly da b = new da();

	public void djf(short key)
	{
		KeySender.a(1, (byte)key, false);
		KeySender.a(1, (byte)key, true);
	}
}

/// <summary>da under build B's name (MainForm.vb.cs).</summary>
internal sealed class DataBank : da
{
	public static void dji(short key) => b.djf(key);
}

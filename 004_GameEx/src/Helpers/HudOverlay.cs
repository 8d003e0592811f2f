/// <summary>
/// The DirectInput keyboard read of the main loop (c(), readable Refresh), polled when keyboard input goes through
/// DirectInput (InputState2.bze). Here the keys come from the window's key events, so a read is KeyDecoder's poll.
/// </summary>
internal static class HudOverlay
{
	public static void c() => KeyDecoder.Poll();

	public static void Refresh() => c();
}

/// <summary>
/// The keyboard as the code polls it (InputState.ax(vk) / GetKeyState(vk), e.g. ax(27) for Esc): a table of
/// the keys held, by Win32 virtual-key code (the WinForms Keys values), set from the window's KeyDown and
/// KeyUp. A held key reads as the high bit, as the Win32 calls give it.
/// </summary>
internal partial class InputState
{
    static readonly bool[] held = new bool[256];

    public static void SetKey(int vk, bool down)
    {
        if (vk >= 0 && vk < held.Length)
            held[vk] = down;
    }

    public static int ax(int vk) => vk >= 0 && vk < held.Length && held[vk] ? -32768 : 0;

    public static int GetKeyState(int vk) => ax(vk);

    /// <summary>B build's name of ax (GetAsyncKeyState; e.g. ay(166), the browser Back key).</summary>
    public static int ay(int vk) => ax(vk);

    public static int ReadButton(int vk) => ax(vk);
}

/// <summary>
/// Build B's name of the gamepads (JoystickInput): brw lists the pads, a(pad, ...) reads one into InputState.brs
/// (c the stick's X, d its Y, a the buttons; bru the buttons too), b() is the exit combination held, e() a poll
/// while a game runs, f() takes the pads again once it has ended. n is the pad chosen for the game (-1 none).
/// </summary>
internal sealed class GamepadBridge : JoystickInput
{
    /// <summary>A pad; g: its stick's axes are read the other way round (nothing sets it).</summary>
    public struct Pad
    {
        public bool g;
    }

    static Pad[] pads = new Pad[0];
    public static int n = -1;

    public static Pad[] brw
    {
        get
        {
            if (pads.Length != Device.Count)
                pads = new Pad[Device.Count];
            return pads;
        }
    }

    public static bool a(int pad, bool wait)
    {
        SlimDX.DirectInput.JoystickState state = Device.State(pad);
        if (state == null)
            return false;
        InputState.brs.c = state.X;
        InputState.brs.d = state.Y;
        InputState.brs.a = state.GetButtons();
        InputState.bru = InputState.brs.a;
        return true;
    }

    public static new bool b() => Device.b();

    public static void e() => h();

    public static void f() => Device.i();
}

/// <summary>
/// The keyboard as a DirectInput device (MainForm's bhb, with the start setting that asks for it): a(...) takes it,
/// b() and dgk(...) let it go and take it again after a game. It reads the window's key table, as GamepadMouse
/// (build B's name of this device) does, so there is no device to take and taking it succeeds.
/// </summary>
internal sealed class DirectInputKeyboard
{
    public bool a(bool exclusive)
    {
        GamepadMouse.a(exclusive);
        return true;
    }

    public void b() => GamepadMouse.b();

    public void dgk(bool exclusive) => GamepadMouse.dgm(exclusive);
}

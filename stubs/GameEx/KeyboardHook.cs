// Stand-in for the system-wide keyboard and mouse hook (a Windows hook on all input, which Linux has not): it
// keeps the handlers it is given and whether it is started; no input outside the window reaches them.
// Compiled into GameEx (004_GameEx/GameEx.csproj links it).
using System.Windows.Forms;

internal sealed class KeyboardHook
{
	MouseEventHandler mouse;
	KeyEventHandler keyDown, keyUp;
	KeyPressEventHandler keyPress;

	public bool Started { get; private set; }

	public void a(MouseEventHandler handler) => mouse += handler;
	public void a(KeyEventHandler handler) => keyDown += handler;
	public void a(KeyPressEventHandler handler) => keyPress += handler;
	public void c(KeyEventHandler handler) => keyUp += handler;

	/// <summary>Starts the hook.</summary>
	public void a() => Started = true;

	/// <summary>Stops the hook.</summary>
	public void b() => Started = false;
}

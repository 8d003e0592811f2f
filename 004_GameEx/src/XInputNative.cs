/*
 * Binds two functions of the native XInputInterface library: one fills a gamepad state struct by
 * reference, the other sets left and right motor values.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

internal sealed class XInputNative
{
    [DllImport("XInputInterface", EntryPoint="XInputGamePadGetState")]
    public static extern uint XInputGamePadGetState(uint userIndex, ref GameEx.GamePadState.GamePadStateData state);
    [DllImport("XInputInterface", EntryPoint="XInputGamePadSetState")]
    public static extern void XInputGamePadSetState(uint userIndex, float leftMotor, float rightMotor);
}

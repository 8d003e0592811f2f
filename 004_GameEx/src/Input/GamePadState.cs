using System.Runtime.InteropServices;

namespace GameEx
{
    /// <summary>
    /// An XInput pad as the game-input mapping reads it (InputState.brt, from DeviceSource.a): dfe() whether it is
    /// connected, dfg() its pad of directions (a up, b down, c left, d right), dff() its buttons (a Start, b Back,
    /// c and d the sticks pressed, e and f the shoulders, h A, i B, j X, k Y): XInput's button bits in that order.
    /// A reading of 0 (Pressed) is a press. The state comes from the native XInputInterface library (XInputNative),
    /// which Windows has; elsewhere the call fails and the caller stops asking.
    /// </summary>
    internal sealed class GamePadState
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct GamePadStateData
        {
            public uint PacketNumber;
            public ushort Buttons;
            public byte LeftTrigger;
            public byte RightTrigger;
            public short ThumbLX;
            public short ThumbLY;
            public short ThumbRX;
            public short ThumbRY;
        }

        public enum Reading
        {
            Pressed,
            Released
        }

        /// <summary>A group of buttons: a() is the bit first, b() the next, and so on.</summary>
        public sealed class ButtonGroup
        {
            readonly int bits;

            public ButtonGroup(int bits, int first)
            {
                this.bits = bits >> first;
            }

            Reading Bit(int index) => (bits >> index & 1) != 0 ? Reading.Pressed : Reading.Released;

            public Reading a() => Bit(0);
            public Reading b() => Bit(1);
            public Reading c() => Bit(2);
            public Reading d() => Bit(3);
            public Reading e() => Bit(4);
            public Reading f() => Bit(5);
            public Reading h() => Bit(8);
            public Reading i() => Bit(9);
            public Reading j() => Bit(10);
            public Reading k() => Bit(11);
        }

        readonly bool connected;
        readonly GamePadStateData data;

        public GamePadState(bool connected, GamePadStateData data)
        {
            this.connected = connected;
            this.data = data;
        }

        public bool dfe() => connected;

        public ButtonGroup dfg() => new ButtonGroup(data.Buttons, 0);

        public ButtonGroup dff() => new ButtonGroup(data.Buttons, 4);
    }
}

/// <summary>The four XInput pads.</summary>
internal enum DeviceId
{
    One,
    Two,
    Three,
    Four
}

/// <summary>Reads an XInput pad (XInputInterface's XInputGamePadGetState answers 0 for a connected pad).</summary>
internal static class DeviceSource
{
    public static GameEx.GamePadState a(DeviceId pad)
    {
        GameEx.GamePadState.GamePadStateData data = default;
        bool connected = XInputNative.XInputGamePadGetState((uint)pad, ref data) == 0;
        return new GameEx.GamePadState(connected, data);
    }
}

/*
 * Enums that classify a joystick input and the direction it moved.
 */
namespace SetupWizard
{
    public enum JoyType
    {
        /// <summary>
        /// Minus one marks no input, so the real members start at zero.
        /// </summary>
        None = -1,
        XAxis,
        YAxis,
        ZAxis,
        RZAxis,
        Hatswitch,
        Button
    }

    public enum JoyDirection
    {
        None = -1,
        Left,
        Right,
        Up,
        Down,
        Negative,
        Positive
    }
}

using System.Drawing;

internal sealed partial class ControlSettings
{
    /// <summary>The font the settings name (w: general, k: title); the code keeps its Name, which is the
    /// family actually found, so a missing font falls back to the system's.</summary>
    public static Font a(string family, float size, FontStyle style) => new Font(family, size, style);
}

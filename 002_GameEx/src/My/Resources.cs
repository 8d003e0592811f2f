using System.Drawing;

namespace HideCursor.My.Resources
{
    /// <summary>
    /// The plug-in's resources. Each get gives a new Icon, because SetSystemCursor destroys the
    /// handle it is given.
    /// </summary>
    internal static class Resources
    {
        internal static Icon transparent
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("HideCursor.Resources.transparent.ico")); }
        }
    }
}

using System.Drawing;
using System.Resources;

namespace HideCursor.My.Resources
{
    /// <summary>
    /// The plug-in's resources. Each get gives a new Icon, because SetSystemCursor destroys the
    /// handle it is given.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("HideCursor.Resources", typeof(Resources).Assembly);

        internal static Icon transparent
        {
            get { return (Icon)resourceMan.GetObject("transparent"); }
        }
    }
}

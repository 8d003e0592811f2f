// Compile-only shells, so the part builds while its dialogs are written (issue 6, branch part-012b):
// each shell goes as soon as the real class comes into the build.
using System.Windows.Forms;

namespace AxWMPLib
{
}

namespace WMPLib
{
}

namespace ThemeEditor
{
    public partial class frmAbout : Form
    {
    }

    public partial class frmVideo : Form
    {
    }

    public partial class frmScroller : Form
    {
    }

    public partial class frmAudio : Form
    {
    }

    internal class ImportMameWah
    {
        public static string DestinationLayout;
        public static string DestinationImage;
        public static bool bImport;

        public static void OpenMameWahLayout()
        {
        }
    }
}

using System;

// MCE export (view 2000, -|-MCEEXPORT-|-): what RebuildAppList (MainForm.RebuildAppList.cs) reads.
public partial class MainForm
{
    /// <summary>
    /// View 2000, between the loading state (ll) and the lists it exports. Nothing in the code at hand shows what su
    /// does: no other caller, no twin in either build and no state the export is seen to read from it.
    /// </summary>
    private void su()
    {
    }

    /// <summary>The title of a MAME game (its description in GameList.k) by its rom name; "" when it is none.</summary>
    private string pf(object rom)
    {
        string name = ObjectText.ToText(rom);
        for (int index = 1; GameList.k != null && index <= StringUtil.bl(GameList.k); index++)
        {
            if (StringCompare.a(GameList.k[index].d, name, false) == 0 && StringCompare.a(name, "", false) != 0)
                return GameList.k[index].e;
        }
        return "";
    }

    /// <summary>The user's Start Menu folder; where the platform names none (Mono), Windows' own place for it under the
    /// user's application data.</summary>
    private static string StartMenuFolder()
    {
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
        return folder != "" ? folder : Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Windows\\Start Menu";
    }
}

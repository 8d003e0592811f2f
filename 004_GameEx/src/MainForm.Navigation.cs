using System.Windows.Forms;

/// <summary>The caption row's names in build B (ProcessNavigation, MainForm.ProcessNavigation.cs): B's letters are A's plus one.</summary>
public partial class MainForm : Form
{
    /// <summary>B's qj: the caption of slot index of the caption row (the add-in pages' stations, "" elsewhere).</summary>
    private string qk(int index) => qj(index);

    /// <summary>B's gd, after the list view is switched from the row's view caption (bq).</summary>
    private void ge() => gd();
}

using System;

// Methods labelled for another job that the MAME list reaches (issue 23): copies for the lead to join.
public partial class MainForm
{
    /// <summary>A value as a date (ValidateEmulators: the write time of DATA\gamelist.txt).</summary>
    private DateTime ToDateTime(object value) => Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(value);

    /// <summary>
    /// The MAME launch of HandleSelection (build B's os, after the plug-ins accepted the game): RunGame (MainForm.17.cs)
    /// with its extra MAME arguments, as LaunchGame runs it for the MAME slot (EmulatorRegistry.bl 0).
    /// </summary>
    private bool os(string extraArguments)
    {
        EmulatorRegistry.bl = 0;
        RunGame(extraArguments);
        return true;
    }
}

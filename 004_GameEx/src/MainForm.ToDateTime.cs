using System;

// Methods labelled for another job that the MAME list reaches.
public partial class MainForm
{
    /// <summary>A value as a date (ValidateEmulators: the write time of DATA\gamelist.txt).</summary>
    private DateTime ToDateTime(object value) => Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(value);
}

/*
 * Static scan settings: caching off, progress and error display on, and an attempt counter
 * starting at zero.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


internal static class ScanState
{
    public static bool UseCache = false;
    public static bool ShowProgress = true;
    public static bool ShowErrors = true;
    public static int Attempts;
}

/*
 * Holds one process-wide Enabled flag, which starts as true.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics.CodeAnalysis;

[StandardModule]
internal sealed class GlobalFlags
{

	public static bool Enabled = true;
}

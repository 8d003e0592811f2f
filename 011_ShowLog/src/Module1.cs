using Microsoft.VisualBasic.CompilerServices;
using inireader;
using System.Windows.Forms;
using Microsoft.VisualBasic;


namespace ShowLog
{
	/// <summary>
	/// Holds the shared state for the whole program.
	/// </summary>
	[StandardModule()]
	sealed class Module1
	{
		
		/// <summary>
		/// Global INI instance accessible from anywhere
		/// </summary>
		public static inireadernet Ini;
		/// <summary>
		/// Global log text
		/// </summary>
		public static string LogStr = "";
	}
}

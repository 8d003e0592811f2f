using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GameEx
{
	/// <summary>
	/// The Windows calls FileUtil makes: the network drive mapping (mpr.dll) and the user's video folder
	/// (shell32). Its callers ask only on Windows, or catch the failure elsewhere.
	/// </summary>
	internal static partial class Win32
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct NETRESOURCE
		{
			public uint dwScope;
			public uint dwType;
			public uint dwDisplayType;
			public uint dwUsage;
			public string lpLocalName;
			public string lpRemoteName;
			public string lpComment;
			public string lpProvider;
		}

		[DllImport("mpr.dll", CharSet = CharSet.Auto)]
		public static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

		[DllImport("mpr.dll", CharSet = CharSet.Auto)]
		public static extern uint WNetAddConnection2(ref NETRESOURCE netResource, string password, string userName, uint flags);

		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		public static extern bool SHGetSpecialFolderPath(IntPtr owner, StringBuilder path, int folder, bool create);
	}
}

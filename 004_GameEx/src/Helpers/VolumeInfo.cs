using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Build B's name of InputState (the key table ax/ay and ShowWindow cd are InputState's), with the Win32 calls
/// only build B makes: GetDriveType (a), GetVolumeInformation (b), mouse_event (q), SetForegroundWindow (ah).
/// Off Windows the drive calls answer from DriveInfo, mouse_event moves the pointer only, and ah does nothing.
/// </summary>
internal sealed class VolumeInfo : InputState
{
	static readonly bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;

	[DllImport("kernel32.dll", EntryPoint = "GetDriveType")]
	static extern int NativeDriveType(string root);

	[DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
	static extern int NativeVolumeInformation(string root, System.Text.StringBuilder name, int nameSize, ref uint serial, ref int maxComponent, ref int flags, System.Text.StringBuilder fileSystem, int fileSystemSize);

	[DllImport("user32.dll", EntryPoint = "mouse_event")]
	static extern void NativeMouseEvent(int flags, int dx, int dy, int data, int extra);

	[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
	static extern bool NativeForeground(IntPtr window);

	/// <summary>0 unknown, 1 no root, 2 removable, 3 fixed, 4 network, 5 CD-ROM, 6 RAM disk.</summary>
	public static int a(ref string root)
	{
		if (windows)
			return NativeDriveType(root);
		try
		{
			switch (new DriveInfo(root).DriveType)
			{
				case DriveType.NoRootDirectory: return 1;
				case DriveType.Removable: return 2;
				case DriveType.Fixed: return 3;
				case DriveType.Network: return 4;
				case DriveType.CDRom: return 5;
				case DriveType.Ram: return 6;
			}
		}
		catch (Exception)
		{
		}
		return 0;
	}

	public static int GetDriveType(ref string root) => a(ref root);

	public static int b(ref string root, ref string volumeName, int nameSize, ref uint serialNumber, ref int maxComponentLength, ref int fileSystemFlags, ref string fileSystemName, int fileSystemNameSize)
	{
		try
		{
			if (windows)
			{
				var name = new System.Text.StringBuilder(nameSize);
				var fileSystem = new System.Text.StringBuilder(fileSystemNameSize);
				int result = NativeVolumeInformation(root, name, nameSize, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, fileSystem, fileSystemNameSize);
				volumeName = name.ToString();
				fileSystemName = fileSystem.ToString();
				return result;
			}
			var drive = new DriveInfo(root);
			volumeName = drive.VolumeLabel;
			fileSystemName = drive.DriveFormat;
			maxComponentLength = 255;
			return 1;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	public static int GetVolumeInformation(ref string root, ref string volumeName, int nameSize, ref uint serialNumber, ref int maxComponentLength, ref int fileSystemFlags, ref string fileSystemName, int fileSystemNameSize)
		=> b(ref root, ref volumeName, nameSize, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, fileSystemNameSize);

	/// <summary>mouse_event: flag 1 moves the pointer by dx, dy; 2/4 press/release the left button, 8/16 the right.</summary>
	public static void q(int flags, int dx, int dy, int data, int extra)
	{
		if (windows)
			NativeMouseEvent(flags, dx, dy, data, extra);
		else if ((flags & 1) != 0)
			Cursor.Position = new System.Drawing.Point(Cursor.Position.X + dx, Cursor.Position.Y + dy);
	}

	public static bool ah(IntPtr window) => windows && NativeForeground(window);
}

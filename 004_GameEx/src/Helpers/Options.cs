using System;
using System.Runtime.InteropServices;

/// <summary>
/// Screen options: g = draw on the secondary screen (DisplayOnSecondary), c = NoWaitVSync, cax = tested before the
/// device is reset (nothing here sets it); caw = the screen mode at start. a() reads the primary screen's mode, a(w, h, hz) tries a
/// mode and a(mode) sets one back, through EnumDisplaySettings / ChangeDisplaySettings. Off Windows the mode is
/// read from the screen's bounds and no mode is changed (false), which the callers take as "keep this resolution".
/// </summary>
internal static class Options
{
	public static bool g;
	public static bool c;
	public static bool cax;
	public static InputState.DisplayInfo caw;

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	struct DeviceMode
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DeviceName;
		public short SpecVersion, DriverVersion, Size, DriverExtra;
		public int Fields, PositionX, PositionY, Orientation, FixedOutput;
		public short Color, Duplex, YResolution, TTOption, Collate;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string FormName;
		public short LogPixels;
		public int BitsPerPel, PelsWidth, PelsHeight, DisplayFlags, DisplayFrequency;
		public int IcmMethod, IcmIntent, MediaType, DitherType, Reserved1, Reserved2, PanningWidth, PanningHeight;
	}

	[DllImport("user32.dll", EntryPoint = "EnumDisplaySettingsA")]
	static extern bool EnumDisplaySettings(string device, int mode, ref DeviceMode devMode);

	[DllImport("user32.dll", EntryPoint = "ChangeDisplaySettingsA")]
	static extern int ChangeDisplaySettings(ref DeviceMode devMode, int flags);

	static bool Windows => Environment.OSVersion.Platform == PlatformID.Win32NT;

	public static InputState.DisplayInfo a()
	{
		if (!Windows)
		{
			var bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			return new InputState.DisplayInfo { Width = bounds.Width, Height = bounds.Height, BitsPerPixel = System.Windows.Forms.Screen.PrimaryScreen.BitsPerPixel };
		}
		var mode = new DeviceMode { Size = (short)Marshal.SizeOf(typeof(DeviceMode)) };
		EnumDisplaySettings(null, -1, ref mode);
		return new InputState.DisplayInfo { Width = mode.PelsWidth, Height = mode.PelsHeight, Frequency = mode.DisplayFrequency, BitsPerPixel = mode.BitsPerPel };
	}

	/// <summary>Sets width × height at the refresh rate; false when the screen can't take that mode.</summary>
	public static bool a(int width, int height, int frequency)
	{
		InputState.DisplayInfo current = a();
		return a(new InputState.DisplayInfo { Width = width, Height = height, Frequency = frequency, BitsPerPixel = current.BitsPerPixel });
	}

	public static bool a(InputState.DisplayInfo display)
	{
		if (!Windows || display.Width == 0)
			return false;
		var mode = new DeviceMode { Size = (short)Marshal.SizeOf(typeof(DeviceMode)) };
		EnumDisplaySettings(null, -1, ref mode);
		mode.PelsWidth = display.Width;
		mode.PelsHeight = display.Height;
		mode.DisplayFrequency = display.Frequency;
		mode.BitsPerPel = display.BitsPerPixel;
		// DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT | DM_DISPLAYFREQUENCY
		mode.Fields = 0x40000 | 0x80000 | 0x100000 | 0x400000;
		return ChangeDisplaySettings(ref mode, 0) == 0;
	}
}

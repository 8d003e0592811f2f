using System;
using System.Runtime.InteropServices;
using static BassLibrary;

/// <summary>
/// The program's calls into the BASS audio library (bass.dll, basscd.dll, basswma.dll): streams and music
/// files for the menu sounds, jukebox and radio, audio-CD ids and tracks, and the WMA encoder that rips a CD.
/// Build A calls this class AudioHelper. The libraries can't be had: the calls go to their stand-in, BassLibrary
/// (stubs/GameEx/Bass.cs), which keeps the streams and makes no sound.
/// </summary>
internal class HandleHelper
{
	/// <summary>BASS_ChannelIsActive's answers.</summary>
	public static class ProcessKind
	{
		public const int a = 0, b = 1, c = 2, d = 3;
	}

	/// <summary>Where a stream is opened from: the file named (not memory).</summary>
	public enum OpenSource { a = 0, File = 0 }

	public static class OpenFlags
	{
		public const int a = 0, g = 0x40000;
	}

	public static class StreamFlags
	{
		public const int AutoFree = 0x40000;
	}

	const int Unicode = unchecked((int)0x80000000);

	/// <summary>Runs a library call; a library that can't be loaded gives the failure answer.</summary>
	protected static T Call<T>(Func<T> call, T failed)
	{
		try
		{
			return call();
		}
		catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
		{
			return failed;
		}
	}

	/// <summary>Stops and frees a stream and clears its handle.</summary>
	public static void bb(ref int handle)
	{
		int stream = handle;
		if (stream != 0)
			Call(() => BASS_ChannelStop(stream) & BASS_StreamFree(stream), false);
		handle = 0;
	}

	public static int hi(int handle) => Call(() => BASS_ChannelIsActive(handle), ProcessKind.a);

	public static long hy(int handle, int mode) => Call(() => BASS_ChannelGetPosition(handle, mode), 0L);

	public static bool hx(int handle, long position, int mode) => Call(() => BASS_ChannelSetPosition(handle, position, mode), false);

	public static bool ho(int handle, int restart) => Call(() => BASS_ChannelPlay(handle, restart != 0), false);

	public static bool ChannelPlay(int handle, int restart) => ho(handle, restart);

	public static bool ChannelSetAttribute(int handle, int attribute, double value) => Call(() => BASS_ChannelSetAttribute(handle, attribute, (float)value), false);

	/// <summary>Reads up to length bytes of decoded data into the array that buffer starts.</summary>
	public static int ie(int handle, ref byte buffer, int length)
	{
		try
		{
			return BASS_ChannelGetData(handle, ref buffer, length);
		}
		catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
		{
			return -1;
		}
	}

	public static int ce(OpenSource source, ref string file, long offset, long length, int flags)
	{
		string path = file;
		return Call(() => BASS_StreamCreateFile(false, path, offset, length, flags | Unicode), 0);
	}

	public static int StreamCreateFile(OpenSource source, ref string file, long offset, long length, int flags) => ce(source, ref file, offset, length, flags);

	public static int gj(ref string url, int offset, int flags, object download, int user)
	{
		string address = url;
		return Call(() => BASS_StreamCreateURL(address, offset, flags | Unicode, IntPtr.Zero, IntPtr.Zero), 0);
	}

	/// <summary>An audio CD's id (id 2: the CDDB query string); "" with no disc.</summary>
	public static string bn(int drive, int id) => Call(() => Marshal.PtrToStringAnsi(BASS_CD_GetID(drive, id)) ?? "", "");

	public static string CdGetId(int drive, int id) => bn(drive, id);

	/// <summary>The drive's door: 2 lock, 3 unlock.</summary>
	public static bool bh(int drive, int action) => Call(() => BASS_CD_Door(drive, action), false);

	public static int bp(int drive, int track, int flags) => Call(() => BASS_CD_StreamCreate(drive, track, flags), 0);

	public static int co(int frequency, int channels, int flags, int bitrate, ref string file)
	{
		string path = file;
		return Call(() => BASS_WMA_EncodeOpenFile(frequency, channels, flags, bitrate, path), 0);
	}

	public static bool cu(int handle, ref string tag, ref string value, int form)
	{
		string name = tag, text = value;
		return Call(() => BASS_WMA_EncodeSetTag(handle, name, text, form), false);
	}

	public static bool cv(int handle, ref byte buffer, int length)
	{
		try
		{
			return BASS_WMA_EncodeWrite(handle, ref buffer, length);
		}
		catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException || e is BadImageFormatException)
		{
			return false;
		}
	}

	public static void cw(int handle) => Call(() => { BASS_WMA_EncodeClose(handle); return true; }, false);
}

using System;
using System.Runtime.InteropServices;
using static BassLibrary;

/// <summary>
/// Build A's name of HandleHelper (the BASS calls), with the calls only build A and the readable files make.
/// </summary>
internal sealed class AudioHelper : HandleHelper
{
	/// <summary>BASS_ChannelIsActive's answers under build A's name: b playing, d paused.</summary>
	public static class zg
	{
		public const int a = 0, b = 1, c = 2, d = 3;
	}

	/// <summary>A stream's source: the file named (not memory).</summary>
	public enum AudioDevice { a = 0, File = 0 }

	public static class AudioOpenMode
	{
		public const int a = 0;
		/// <summary>Loops (BASS_SAMPLE_LOOP): a theme's music repeats while the theme shows.</summary>
		public const int h = 4;
	}

	/// <summary>Opens a file as a stream.</summary>
	public static int gh(AudioDevice source, ref string file, long offset, long length, int flags) => StreamCreateFile(OpenSource.File, ref file, offset, length, flags);

	/// <summary>Loads a tracker module (BASS_MusicLoad) at the given sample rate.</summary>
	public static int ci(AudioDevice source, ref string file, long offset, long length, int flags, int frequency)
	{
		string path = file;
		return Call(() => BASS_MusicLoad(false, path, offset, (int)length, flags | unchecked((int)0x80000000), frequency), 0);
	}

	/// <summary>Stops a sound that plays.</summary>
	public static bool bo(int handle) => Call(() => BASS_ChannelStop(handle), false);

	public static bool FreeSound(int handle) => bo(handle);

	public static void Stop(ref int handle) => bb(ref handle);

	public static int GetState(int handle) => hi(handle);

	public static int hj(int handle) => hi(handle);

	/// <summary>The output volume, 0 to 1 (BASS_SetVolume).</summary>
	public static bool SetVolume(ref double volume)
	{
		float level = (float)Math.Max(0d, Math.Min(1d, volume));
		return Call(() => BASS_SetVolume(level), false);
	}

	/// <summary>Karaoke's "unmutemic": gx unmutes the microphone line while a song plays, gy mutes it again.
	/// The sound card's mixer is a device and is not rebuilt: both leave the microphone as it is.</summary>
	public static void gx(IntPtr window)
	{
	}

	public static void gy()
	{
	}
}

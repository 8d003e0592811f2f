// Stand-in for the Unity engine (not rebuilt): the platform the program runs on and the console
// log, which is all that 004's FileLogHelper and ArtworkResolver (FileUtil's body) ask of it, and the clock
// WeatherOverlay times its fetches by.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		LinuxPlayer,
		WSAPlayerX64,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform => Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX ? RuntimePlatform.LinuxPlayer : RuntimePlatform.WindowsPlayer;
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>ResourceReleaser under build A's name: disposes and clears the caller's reference.</summary>
internal sealed class BitmapHelper : ResourceReleaser
{
	public static void a(ref Bitmap bitmap) => ReleaseBitmap(ref bitmap);
	public static void a(ref Image image) => ReleaseImage(ref image);
	public static void a(ref DataTable table) => ReleaseDataTable(ref table);
	public static void Free(ref DataTable table) => ReleaseDataTable(ref table);
}

/// <summary>ResourceReleaser under build B's name.</summary>
internal sealed class ResourceDisposer : ResourceReleaser
{
	public static void a(ref Bitmap bitmap) => ReleaseBitmap(ref bitmap);
	public static void a(ref Image image) => ReleaseImage(ref image);
	public static void a(ref Graphics graphics) => ReleaseGraphics(ref graphics);
	public static void a(ref StreamWriter writer) => ReleaseStreamWriter(ref writer);
	public static void a(ref StreamReader reader) => ReleaseStreamReader(ref reader);
	public static void a(ref TextWriter writer) => ReleaseTextWriter(ref writer);
	public static void Release(ref StreamWriter writer) => ReleaseStreamWriter(ref writer);
}

namespace GameEx
{
	/// <summary>
	/// The calls into the BASS audio library (bass.dll / libbass.so, not shipped) that
	/// ResourceReleaser makes; where the library is missing each call throws and is caught there.
	/// </summary>
	internal static class Bass
	{
		[DllImport("bass")]
		public static extern bool BASS_ChannelStop(int handle);

		[DllImport("bass")]
		public static extern bool BASS_StreamFree(int handle);

		[DllImport("bass")]
		public static extern bool BASS_SampleStop(int handle);

		[DllImport("bass")]
		public static extern bool BASS_SampleFree(int handle);
	}
}

/// <summary>
/// The flag FileLogHelper reads to drop its case cache. It is declared in Module1.vb.cs, which stays out
/// of the build with the rest of ArtworkResolver (FileUtil's body) until the port's state is there;
/// this part goes when those files join.
/// </summary>
internal static partial class ArtworkResolver
{
	public static bool IsPaused;
}

/// <summary>o: the CD drive that holds an audio disc (-1 none; readable files call it CdDrive); s: further
/// media paths joined to the configured ones.</summary>
internal static class ExtraPaths
{
	public static int o = -1;
	public static string s = "";

	public static int CdDrive { get => o; set => o = value; }
}

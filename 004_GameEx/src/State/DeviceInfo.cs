/// <summary>The TV device: caa says one is available (MainForm writes it to TV/Available; without it and a
/// channel list the TV entry is text only). Nothing in the first commit sets it.</summary>
internal static class DeviceInfo
{
    public static bool caa;
}

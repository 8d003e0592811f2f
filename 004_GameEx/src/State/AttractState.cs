/// <summary>
/// Attract mode: b = the idle time before it starts, in seconds ([AttractModeTimer] minutes × 60; 0 = off);
/// c = emulators play in it ([EmusAttractMode]); d = their sound is muted ([MuteEmuAttractMode]);
/// e = its audio mode ([AttractModeAudio]; 1 and 3 play the game's music).
/// </summary>
internal class AttractState
{
    public static int b;
    public static bool c;
    public static bool d;
    public static int e;
}

/// <summary>B name of AttractState.</summary>
internal sealed class DisplayInfo : AttractState
{
}

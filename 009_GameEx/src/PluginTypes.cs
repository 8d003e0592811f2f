/*
 * Declares a struct that holds a version string and two enums with fixed numeric values, for
 * plug-in types and screen saver event types.
 */
namespace GameEx
{
    public struct GameExInfo
    {
        public string GameExVersion;
    }

    public enum Plugin_Type
    {
        Emulator = 0,
        Stand_Alone = 1
    }

    /// <summary>The Event_ScreenSaver types.</summary>
    public enum EventType
    {
        Complete = 0,
        Started = 1,
        Stopped = 2
    }
}

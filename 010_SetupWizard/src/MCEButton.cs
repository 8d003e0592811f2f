/*
 * Gives each remote-control button an explicit, consecutive value from 0 to 52, so an integer that
 * is stored or passed around maps back to exactly one button.
 */
namespace SetupWizard
{
    public enum MCEButton
    {
        /// <summary>
        /// Zero is the default value of an unset field, so an unset button reads as unknown rather
        /// than as a real key.
        /// </summary>
        MCE_UNKNOWN = 0,
        MCE_OK = 1,
        MCE_MOVEUP = 2,
        MCE_MOVELEFT = 3,
        MCE_MOVERIGHT = 4,
        MCE_MOVEDOWN = 5,
        MCE_BACK = 6,
        MCE_NUMBER1 = 7,
        MCE_NUMBER2 = 8,
        MCE_NUMBER3 = 9,
        MCE_NUMBER4 = 10,
        MCE_NUMBER5 = 11,
        MCE_NUMBER6 = 12,
        MCE_NUMBER7 = 13,
        MCE_NUMBER8 = 14,
        MCE_NUMBER9 = 15,
        /// <summary>
        /// NUMBER0 comes after NUMBER9 with the value 16, so the digit buttons are not ordered by
        /// their digit; map digits by name, not by arithmetic on the value.
        /// </summary>
        MCE_NUMBER0 = 16,
        MCE_CLEAR = 17,
        MCE_ENTER = 18,
        MCE_PAUSE = 19,
        MCE_PLAY = 20,
        MCE_RECORD = 21,
        MCE_REPLAY = 22,
        MCE_REWIND = 23,
        MCE_FORWARD = 24,
        MCE_SKIP = 25,
        MCE_CHANNELDOWN = 26,
        MCE_CHANNELUP = 27,
        MCE_STOP = 28,
        MCE_START = 29,
        MCE_MOREINFO = 30,
        MCE_DVDANGLE = 31,
        MCE_DVDAUDIO = 32,
        MCE_DVDMENU = 33,
        MCE_DVDSUBTITLE = 34,
        MCE_TELETEXT = 35,
        MCE_RED = 36,
        MCE_GREEN = 37,
        MCE_YELLOW = 38,
        MCE_BLUE = 39,
        MCE_TVPOWER = 40,
        MCE_GUIDE = 41,
        MCE_MUTE = 42,
        MCE_MYTV = 43,
        MCE_MYMUSIC = 44,
        MCE_MYPICTURES = 45,
        MCE_MYVIDEOS = 46,
        MCE_RECORDEDTV = 47,
        MCE_OEM1 = 48,
        MCE_OEM2 = 49,
        MCE_LIVETV = 50,
        MCE_VOLUMEDOWN = 51,
        MCE_VOLUMEUP = 52
    }
}

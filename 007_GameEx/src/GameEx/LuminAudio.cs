/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace GameEx
{
    class LuminAudio
    {
        public LuminAudio()
        {
        }
    }
}

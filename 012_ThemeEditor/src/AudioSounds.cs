/*
 * Enumerates five sound slots, numbered 0 through 4 in declaration order.
 */
namespace ThemeEditor
{
	
	
    public enum AudioSounds
	{
		IntroSound,
		SelectSound,
		FocusSound,
		LaunchSound,
		ExitScreensaver
	}
}

/*
 * Chooses which save pass writes an object: SaveThemeIni takes only Normal objects, and SaveIni
 * takes a chosen type.
 */
namespace ThemeEditor
{
	
	
    public enum ThemeObjectIniType
	{
		Normal,
        Hidden,
		Modules,
		Emulator,
        CP
	}
}

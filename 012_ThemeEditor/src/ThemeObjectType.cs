/*
 * Kind of theme object; AddSizeSel never resizes TextAutosize or ImagePlaceholder, and SetMainFont
 * targets both text kinds.
 */
namespace ThemeEditor
{
	
	
    public enum ThemeObjectType
	{
		NotLoaded,
		Image,
		ImagePlaceholder,
		Text,
		TextAutosize
	}
}

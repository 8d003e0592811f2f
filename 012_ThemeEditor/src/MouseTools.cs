/*
 * Hit result from IsHit: NoTool means a miss, and each Size value picks which edges AddSizeSel
 * moves.
 */
namespace ThemeEditor
{
    // Mouse tools enum
    public enum MouseTools
	{
		NoTool,
		MoveObject,
		SizeDown,
		SizeDownRight,
		SizeRight,
		SizeUpRight,
		SizeUp,
		SizeUpLeft,
		SizeLeft,
		SizeDownLeft
	}
}

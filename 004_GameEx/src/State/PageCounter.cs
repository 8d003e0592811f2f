/// <summary>
/// The e-book viewer's page extraction (the tmppdf-N.png files of a book): Count the pages written so far,
/// Cancel set to end the extraction before the files are deleted.
/// </summary>
internal static class PageCounter
{
	public static volatile int Count;
	public static volatile bool Cancel;
}

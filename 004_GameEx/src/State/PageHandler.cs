/// <summary>
/// The handler kept beside each page image of the page view (LaunchFlags.p.r, ScrollState.p.r): released with
/// diw() (B: diz()) when the pages are rebuilt or the view closes. Nothing in the code makes one yet, so the
/// slots stay empty and the release loops pass over them.
/// </summary>
internal class PageHandler
{
	public void diw()
	{
	}

	// B name
	public void diz() => diw();
}

/// <summary>An Epic game of MainForm.bll (epicGames in Banner.Uplay.cs): a (Name) its name in the list, c, d and e
/// the parts of its launcher address (namespace, catalog item and app name).</summary>
internal struct EpicLaunchInfo
{
	public string a, c, d, e;
	public string Name { get => a; set => a = value; }
}

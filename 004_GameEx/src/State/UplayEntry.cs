public partial class MainForm
{
	/// <summary>A Uplay game of MainForm.blj (uplayGames in Banner.Uplay.cs): a (Name) its title, SnapImage and
	/// BoxImage its image files in the launcher's cache\assets folder, Exe and InstallPath what Uplaydata.ini
	/// keeps for the launch (MainForm.LaunchGame.cs reads them back as "exe" and "path").</summary>
	internal struct UplayEntry
	{
		public string a;
		public string Name { get => a; set => a = value; }
		public string SnapImage, BoxImage, Exe, InstallPath;
	}
}

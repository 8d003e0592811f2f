public partial class MainForm
{
	/// <summary>A Uplay game of MainForm.blj: a its title.</summary>
	internal struct UplayEntry
	{
		public string a;
	}
}

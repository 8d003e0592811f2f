public partial class MainForm
{
	/// <summary>A GOG game of MainForm.gogGames (Banner.Uplay.cs's ImportGogGames): GameId the key the exclusions
	/// match, Title its name in the list.</summary>
	internal struct GogGameRecord
	{
		public string GameId, Title;
	}
}

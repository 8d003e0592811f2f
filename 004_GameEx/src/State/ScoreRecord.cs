/// <summary>A game's hall-of-fame entry (BackgroundImages.ci.boo): b its score, 0..100.</summary>
internal sealed class ScoreRecord
{
    public float b;
}

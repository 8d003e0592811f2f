/// <summary>The files an add-in hands back for a playlist item: b the paths, a their count.</summary>
internal sealed partial class AddInFileSet
{
    public string[] b;
    public int a;
}

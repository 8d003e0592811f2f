/// <summary>An Application item's program: a its path, b its command line, c its key map, d whether it wants the mouse emulated.</summary>
internal sealed partial class AddInDefinition
{
    public bool d;
    public string b;
    public string a;
    public string c;
}

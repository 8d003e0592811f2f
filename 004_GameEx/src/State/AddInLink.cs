/// <summary>An item of an add-in's list: a its title, b its text, agn its kind, f its path, c its snap, d whether it is
/// an external application, g the program of an Application item.</summary>
internal sealed partial class AddInLink
{
    public string c;
    public string a;
    public string b;
    public string f;
    public bool d;
    public global::GameEx.AddInListItemType agn;
    public AddInDefinition g;
}

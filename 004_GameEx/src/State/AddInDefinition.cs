internal sealed partial class AddInDefinition
{
    public static bool d;
    public static object b;
    public static object a;
    public static object c;
}


internal sealed partial class AddInLink
{
    public static object c;
    public static object a;
}


internal sealed partial class AddInFileSet
{
    public static string[] b;
    public static int a;
}


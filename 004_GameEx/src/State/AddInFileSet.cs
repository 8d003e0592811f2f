using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class AddInFileSet
{
    public static string[] b;
    public static int a;
}


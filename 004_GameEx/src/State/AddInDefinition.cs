using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class AddInDefinition
{
    public static bool d;
    public static object b;
    public static object a;
    public static object c;
}


internal sealed partial class ViewRefresher
{
    public static object l;
    public static object i;
    public static object n;
    public static bool bzu;
    public static object v;
    public static object h;
}


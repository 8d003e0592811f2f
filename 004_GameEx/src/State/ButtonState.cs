using System.Collections;

/// <summary>ButtonState (A): launch and drive flags; e (the drive letters) is in Helpers/BoolParserNeeds.cs.</summary>
internal sealed partial class ButtonState
{
    /// <summary>Sound handles freed before a game starts.</summary>
    public static ArrayList a;
    public static bool b;
    public static int j;
    public static bool n;
    public static string s;
    public static bool t;
}

internal sealed partial class AdvancedConfigState
{
    /// <summary>
    /// One shared instance, created when the type loads, so readers never find it null.
    /// </summary>
    public static BsjInfo bsj = new BsjInfo();
    public class BsjInfo
    {
        public bool bsk;
        public string o;
        public bool g;
        public string j;
        /// <summary>
        /// Starts as an empty array, not null, so its Length can be read before anything fills it;
        /// t does likewise.
        /// </summary>
        public string[] s = new string[0];
        public string k;
        public string l;
        public string m;
        public string n;
        public bool b;
        public bool h;
        public string[] t = new string[0];
        public bool c;
        public bool r;
        public bool d;
    }
}


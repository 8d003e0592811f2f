internal sealed partial class AdvancedConfigState
{
    public static BsjInfo bsj = new BsjInfo();
    public class BsjInfo
    {
        public bool bsk;
        public string o;
        public bool g;
        public string j;
        public object s;
        public string k;
        public string l;
        public string m;
        public string n;
        public bool b;
        public bool h;
        public object t;
        public bool c;
        public object r;
        public bool d;
    }
}


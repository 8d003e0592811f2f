internal sealed partial class InputConfig
{
    /// <summary>
    /// Created once, when InputConfig is first used, together with the FInfo held in its f field,
    /// so bsk.f can be read at once without a null check.
    /// </summary>
    public static BskInfo bsk = new BskInfo();
    public struct InputState
    {
        public bool a;
        public bool c;
        public bool bso;
        public bool b;
        public bool e;
        public bool f;
        public bool g;
        public bool h;
        public bool i;
        public bool j;
        public bool k;
        public bool l;
        public bool m;
        public bool n;
        public bool o;
        public bool p;
    }
    /// <summary>
    /// A class, so InputConfig.bsk is one shared instance: a field set through bsk is seen by every
    /// later reader of bsk.
    /// </summary>
    public class BskInfo
    {
        public FInfo f = new FInfo();
        public bool h;
        public int i;
        public bool g;
    }
    public class FInfo
    {
        public byte a;
        public byte bsn;
        public byte b;
        public byte d;
        public byte e;
        public byte f;
        public byte g;
        public byte h;
        public byte i;
        public byte j;
        public byte k;
        public byte l;
        public byte m;
        public byte n;
        public byte o;
        public byte p;
    }
}


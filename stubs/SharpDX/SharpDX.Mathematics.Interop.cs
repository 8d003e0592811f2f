// Stand-in for SharpDX.Mathematics.Interop (SharpDX's plain value types), for the Direct3D 9 stand-in beside it.
namespace SharpDX.Mathematics.Interop
{
    /// <summary>A colour, one byte a channel.</summary>
    public struct RawColorBGRA
    {
        public byte B, G, R, A;

        public RawColorBGRA(byte b, byte g, byte r, byte a)
        {
            B = b;
            G = g;
            R = r;
            A = a;
        }
    }

    /// <summary>A rectangle by its edges, in pixels.</summary>
    public struct RawRectangle
    {
        public int Left, Top, Right, Bottom;

        public RawRectangle(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public struct RawVector3
    {
        public float X, Y, Z;

        public RawVector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>A sprite transform; the stand-in applies its 2D scale (M11, M22) and offset (M41, M42).</summary>
    public struct RawMatrix
    {
        public float M11, M22, M41, M42;
    }
}

// Stand-in for SlimDX's math types, named SlimDX4 in the project's code (the SlimDX build for .NET 4), for the
// Direct3D 9 stand-in beside it. Only the members the code calls; the matrices are the usual left-handed ones.
using System;

namespace SlimDX4
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Private here, unlike SlimDX, where Normalize, Cross and Dot are public; a zero-length
        /// vector comes back unchanged.
        /// </summary>
        static Vector3 Normalize(Vector3 v)
        {
            float length = (float)Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            return length == 0 ? v : new Vector3(v.X / length, v.Y / length, v.Z / length);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }

        static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        internal static Matrix LookAt(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 z = Normalize(new Vector3(target.X - eye.X, target.Y - eye.Y, target.Z - eye.Z));
            Vector3 x = Normalize(Cross(up, z));
            Vector3 y = Cross(z, x);
            return new Matrix
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Dot(x, eye), M42 = -Dot(y, eye), M43 = -Dot(z, eye), M44 = 1
            };
        }
    }

    public struct Color4
    {
        public float Red, Green, Blue, Alpha;

        public static explicit operator Color4(System.Drawing.Color color)
        {
            return new Color4 { Red = color.R / 255f, Green = color.G / 255f, Blue = color.B / 255f, Alpha = color.A / 255f };
        }
    }

    /// <summary>A row-major 4x4 transform.</summary>
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        /// <summary>Roll about z, then pitch about x, then yaw about y.</summary>
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            float cy = (float)Math.Cos(yaw), sy = (float)Math.Sin(yaw);
            float cp = (float)Math.Cos(pitch), sp = (float)Math.Sin(pitch);
            float cr = (float)Math.Cos(roll), sr = (float)Math.Sin(roll);
            return new Matrix
            {
                M11 = cr * cy + sr * sp * sy, M12 = sr * cp, M13 = sr * sp * cy - cr * sy,
                M21 = cr * sp * sy - sr * cy, M22 = cr * cp, M23 = sr * sy + cr * sp * cy,
                M31 = cp * sy, M32 = -sp, M33 = cp * cy,
                M44 = 1
            };
        }

        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up) { return Vector3.LookAt(eye, target, up); }

        public static Matrix PerspectiveFovLH(float fieldOfView, float aspectRatio, float nearPlane, float farPlane)
        {
            float yScale = (float)(1 / Math.Tan(fieldOfView / 2));
            return new Matrix
            {
                M11 = yScale / aspectRatio,
                M22 = yScale,
                M33 = farPlane / (farPlane - nearPlane),
                M34 = 1,
                M43 = -nearPlane * farPlane / (farPlane - nearPlane)
            };
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ThemeEditor
{
    /// <summary>
    /// Colour matrices for an image's hue, saturation and brightness. Each *Matrix call multiplies
    /// its change into the matrix passed in, so calls add up in order.
    /// </summary>
    internal class ColourProcessing
    {
        // Luminance weights of red, green and blue.
        private const float LumR = 0.213f;
        private const float LumG = 0.715f;
        private const float LumB = 0.072f;

        /// <summary>Rotates the hue by the given degrees around the grey axis.</summary>
        public static void HueRotateMatrix(ref ColorMatrix cm, int degrees)
        {
            double angle = degrees * Math.PI / 180.0;
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            float[][] m = {
                new float[] { LumR + cos * (1 - LumR) - sin * LumR, LumR - cos * LumR + sin * 0.143f, LumR - cos * LumR - sin * (1 - LumR), 0, 0 },
                new float[] { LumG - cos * LumG - sin * LumG, LumG + cos * (1 - LumG) + sin * 0.140f, LumG - cos * LumG + sin * LumG, 0, 0 },
                new float[] { LumB - cos * LumB + sin * (1 - LumB), LumB - cos * LumB - sin * 0.283f, LumB + cos * (1 - LumB) + sin * LumB, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
            Multiply(ref cm, m);
        }

        /// <summary>1 keeps the colours, 0 gives grey, above 1 strengthens them.</summary>
        public static void SaturateMatrix(ref ColorMatrix cm, float saturation)
        {
            float s = saturation;
            float[][] m = {
                new float[] { (1 - s) * LumR + s, (1 - s) * LumR, (1 - s) * LumR, 0, 0 },
                new float[] { (1 - s) * LumG, (1 - s) * LumG + s, (1 - s) * LumG, 0, 0 },
                new float[] { (1 - s) * LumB, (1 - s) * LumB, (1 - s) * LumB + s, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
            Multiply(ref cm, m);
        }

        public static void ColourScaleMatrix(ref ColorMatrix cm, float red, float green, float blue)
        {
            float[][] m = {
                new float[] { red, 0, 0, 0, 0 },
                new float[] { 0, green, 0, 0, 0 },
                new float[] { 0, 0, blue, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            };
            Multiply(ref cm, m);
        }

        /// <summary>
        /// Recolours the bitmap in place through the matrix, pixel by pixel, each channel kept
        /// within 0..255 (libgdiplus lets a negative result wrap round).
        /// </summary>
        public static void DrawImageWithMatrix(Bitmap bitmap, ColorMatrix cm)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                var pixels = new byte[data.Stride * bitmap.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                var input = new float[4];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int i = y * data.Stride, end = i + bitmap.Width * 4; i < end; i += 4)
                    {
                        // Memory order is blue, green, red, alpha; the matrix's is red, green, blue, alpha.
                        input[0] = pixels[i + 2] / 255f;
                        input[1] = pixels[i + 1] / 255f;
                        input[2] = pixels[i] / 255f;
                        input[3] = pixels[i + 3] / 255f;
                        for (int channel = 0; channel < 4; channel++)
                        {
                            float value = cm[4, channel];
                            for (int k = 0; k < 4; k++)
                                value += input[k] * cm[k, channel];
                            byte result = (byte)Math.Round(Math.Max(0f, Math.Min(1f, value)) * 255);
                            pixels[i + (channel == 3 ? 3 : 2 - channel)] = result;
                        }
                    }
                }
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>cm becomes cm x m (GDI+ applies rows to colour vectors, so cm's change comes first).</summary>
        private static void Multiply(ref ColorMatrix cm, float[][] m)
        {
            var result = new float[5][];
            for (int i = 0; i < 5; i++)
            {
                result[i] = new float[5];
                for (int j = 0; j < 5; j++)
                {
                    float sum = 0;
                    for (int k = 0; k < 5; k++)
                        sum += cm[i, k] * m[k][j];
                    result[i][j] = sum;
                }
            }
            cm = new ColorMatrix(result);
        }
    }
}

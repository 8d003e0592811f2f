using System;
using System.Drawing;
using System.Drawing.Imaging;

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

        /// <summary>Redraws the bitmap in place through the matrix.</summary>
        public static void DrawImageWithMatrix(Bitmap bitmap, ColorMatrix cm)
        {
            using (var copy = new Bitmap(bitmap))
            using (var attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                attributes.SetColorMatrix(cm);
                g.Clear(Color.Transparent);
                g.DrawImage(copy, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, copy.Width, copy.Height, GraphicsUnit.Pixel, attributes);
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

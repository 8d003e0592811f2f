/*
 * Renders an animated plasma into a color buffer that the caller supplies. The constructor builds
 * a 512-entry integer sine table and a 256-entry palette. ChangePalette picks one of ten palettes
 * at random and can be called again at any time to swap colors. Each Pattern call adds four sine
 * lookups per pixel, turns the sum into a palette index and writes the pixels row by row into the
 * buffer. It then advances two phase counters kept in fields, so calling it once per frame
 * animates the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GameEx
{
    public class PlasmaEffect
    {
        Color[] colors;
        /// <summary>
        /// pos1 to pos4 are phases that persist from frame to frame, and only pos1 and pos3 change
        /// here. The tpos fields are working copies that Pattern steps across columns and rows
        /// within one frame.
        /// </summary>
        int pos1, pos2, pos3, pos4, tpos1, tpos2, tpos3, tpos4;

        /// <summary>
        /// Sine table holding one full turn in 512 steps. Each step is 0.703125 degrees (512 ×
        /// 0.703125 = 360), and 0.0174532 converts degrees to radians. Entries are scaled to the
        /// range -1024..1024, so aSin[128] = sin(90°) × 1024 = 1024.
        /// </summary>
        int[] aSin;
        Random RandomClass = new Random();                              //Declare random number
        public PlasmaEffect()
        {
            initPattern();
        }

        private void initPattern()
        {
            colors = new Color[256];
            aSin = new int[512];

            float fTemp;
            for (int x = 0; x < 512; x++)
            {
                fTemp = (float)x * 0.703125f * 0.0174532f;
                aSin[x] = (int)(Math.Sin(fTemp) * 1024);
            }
            for (int x = 0; x < 256; x++)
            {
                // These are placeholders. Each of ChangePalette's ten cases fills all 256 entries,
                // so the call below replaces them.
                colors[x] = new Color();
            }

            ChangePalette();
        }

        /// <summary>
        /// Converts a hue in degrees into a fully saturated RGB color. Any hue at or below 0 or at
        /// or above 360 is treated as 0, which is pure red.
        /// </summary>
        private Color RotateHue(float hue)
        {
            if (hue >= 360 || hue <= 0)
                hue = 0;
            // Dividing by 60 gives a sector from 0 to 5 plus a fraction within it. For example,
            // hue 90 gives 1.5: sector 1 with fTemp 0.5, so red = 127, green = 255 and blue = 0.
            hue = hue / 60;

            float fTemp, fTemp2;
            int itemp;
            itemp = (int)Math.Floor(hue);
            fTemp = hue - itemp;
            fTemp2 = 1 - fTemp; // rest-factor
            int red, green, blue;

            // Each sector ramps one channel while the other two are held. The default branch
            // handles sector 5, which fades blue out on the way back to red.
            switch (itemp)
            {
                case 0:
                    red = 255;
                    green = (int)(255 * fTemp) % 256; ;
                    blue = 0;
                    break;
                case 1:
                    red = (int)(255 * fTemp2) % 256;
                    green = 255;
                    blue = 0;
                    break;
                case 2:
                    red = 0;
                    green = 255;
                    blue = (int)(255 * fTemp) % 256;
                    break;
                case 3:
                    red = 0;
                    green = (int)(255 * fTemp2) % 256;
                    blue = 255;
                    break;
                case 4:
                    red = (int)(255 * fTemp) % 256;
                    green = 0;
                    blue = 255;
                    break;
                default:
                    red = 255;
                    green = 0;
                    blue = (int)(255 * fTemp2) % 256;
                    break;
            }
            return Color.FromArgb(red, green, blue);
        }

        public void ChangePalette()
        {
            int x = 0;
            // Next(10) returns 0 to 9, so each of the ten palette cases below can be chosen.
            int pat = RandomClass.Next(10);
            switch (pat)
            {
                case 0:
                    // Each channel is 128 + 128·sin(π·x/n). With n = 32, 64 and 128, red, green
                    // and blue repeat every 64, 128 and 256 entries, which gives a smooth
                    // multi-color gradient.
                    for (x = 0; x < 256; x++)// color variable
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 32)), (int)(128 + 128 * Math.Sin(3.1415 * x / 64)), (int)(128 + 128 * Math.Sin(3.1415 * x / 128)));
                    break;
                case 1:

                    for (x = 0; x < 256; x++)
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 128)), 0);
                    break;
                case 2:

                    for (x = 0; x < 256; x++)
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 16)), 0, (int)(128 + 128 * Math.Sin(3.1415 * x / 128)));
                    break;
                case 3:

                    for (x = 0; x < 256; x++)
                        colors[x] = Color.FromArgb(0, (int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 128)));
                    break;

                case 4:
                    for (x = 0; x < 256; x++)
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 128)), (int)(128 + 128 * Math.Sin(3.1415 * x / 64)), (int)(128 + 128 * Math.Sin(3.1415 * x / 32)));
                    break;

                case 5:
                    for (x = 0; x < 256; x++)
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 32)), (int)(128 + 128 * Math.Sin(3.1415 * x / 128)), (int)(128 + 128 * Math.Sin(3.1415 * x / 64)));
                    break;

                case 6:
                    // Builds eight 32-entry bands. Because red, green and blue are equal, every
                    // band is gray, and their sine periods narrow from 4 entries at the ends to 32
                    // in the middle, mirrored around the center.
                    for (x = 0; x < 32; x++)
                    {
                        colors[x] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)));
                        colors[x + 32] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 4)), (int)(128 + 128 * Math.Sin(3.1415 * x / 4)), (int)(128 + 128 * Math.Sin(3.1415 * x / 4)));
                        colors[x + 64] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 8)), (int)(128 + 128 * Math.Sin(3.1415 * x / 8)), (int)(128 + 128 * Math.Sin(3.1415 * x / 8)));
                        colors[x + 96] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 16)));
                        colors[x + 128] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 16)), (int)(128 + 128 * Math.Sin(3.1415 * x / 16)));
                        colors[x + 160] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 8)), (int)(128 + 128 * Math.Sin(3.1415 * x / 8)), (int)(128 + 128 * Math.Sin(3.1415 * x / 8)));
                        colors[x + 192] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 4)), (int)(128 + 128 * Math.Sin(3.1415 * x / 4)), (int)(128 + 128 * Math.Sin(3.1415 * x / 4)));
                        colors[x + 224] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)));
                    }
                    break;

                case 7:


                    // Uses the same eight-band layout as case 6, but each band is tinted by
                    // zeroing some channels.
                    for (x = 0; x < 32; x++)
                    {
                        colors[x] = Color.FromArgb(0, (int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)));
                        colors[x + 32] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 4)), 0, (int)(128 + 128 * Math.Sin(3.1415 * x / 4)));
                        colors[x + 64] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 8)), (int)(128 + 128 * Math.Sin(3.1415 * x / 8)), 0);
                        colors[x + 96] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 16)), 0, 0);
                        colors[x + 128] = Color.FromArgb(0, 0, (int)(128 + 128 * Math.Sin(3.1415 * x / 16)));
                        colors[x + 160] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 8)), 0, 0);
                        colors[x + 192] = Color.FromArgb(0, (int)(128 + 128 * Math.Sin(3.1415 * x / 4)), 0);
                        colors[x + 224] = Color.FromArgb((int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)), (int)(128 + 128 * Math.Sin(3.1415 * x / 2)));
                    }
                    break;

                case 8:
                    // Fills the palette with 32 flat bands of 8 entries each. Each band is one
                    // random full-saturation hue from RotateHue.
                    Color c = RotateHue(RandomClass.Next(360));
                    for (x = 0; x < 256; x++)
                    {
                        if (x % 8 == 0)
                        {
                            c = RotateHue(RandomClass.Next(360));
                        }
                        colors[x] = Color.FromArgb((int)c.R, (int)c.G, (int)c.B);
                    }
                    break;

                case 9:
                    // x << 2 is x × 4, which runs 0..252 over 64 steps. The four quarters form
                    // ramps: red rises while green falls, then green rises on full red, then both
                    // fall, then green rises alone. For example, at x = 0 the first entry is (0,
                    // 254, 0).
                    for (x = 0; x < 64; x++)
                    {
                        colors[x] = Color.FromArgb(x << 2, 255 - ((x << 2) + 1), 0);
                        colors[x + 64] = Color.FromArgb(255, (x << 2) + 1, 0);
                        colors[x + 128] = Color.FromArgb(255 - ((x << 2) + 1), 255 - ((x << 2) + 1), 0);
                        colors[x + 192] = Color.FromArgb(0, (x << 2) + 1, 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// Precondition: led must hold at least width × height colors. Pixels are written in
        /// row-major order, so pixel (x, y) ends up at index y × width + x.
        /// </summary>
        public void Pattern(Color[] led, int width, int height)
        {
            try
            {
                tpos4 = pos4;
                tpos3 = pos3;
                int x, y, temp, r;
                int i = 0;

                for (y = 0; y < height; y++)//rows
                {
                    // tpos1 and tpos2 restart from the same offsets on every row, so the
                    // horizontal waves start at the same phase each row. tpos3 and tpos4 carry
                    // over from row to row and advance per row.
                    tpos1 = pos1 + 5;
                    tpos2 = pos2 + 3;
                    tpos3 = tpos3 & 511;
                    tpos4 = tpos4 & 511;
                    for (x = 0; x < width; x++)//columns
                    {
                        // The modulo keeps every table index below 511, inside the 512-entry sine
                        // table.
                        tpos1 = tpos1 % 511;
                        tpos2 = tpos2 % 511;
                        tpos3 = tpos3 % 511;
                        tpos4 = tpos4 % 511;
                        // Four entries of up to ±1024 give an r of -4096..4096.
                        r = aSin[tpos1] + aSin[tpos2] + aSin[tpos3] + aSin[tpos4];//main plasma calc
                        // r >> 4 brings r into -256..256, so temp falls in -128..384 before the
                        // abs and modulo below fold it into 0..254. For example, r = 0 gives index
                        // 128, and r = 4096 gives 384 % 255 = 129.
                        temp = 128 + (r >> 4); // adjust r to index into palette-array
                        temp = Math.Abs(temp);
                        temp = temp % 255;
                        int red = colors[temp].R;
                        int green = colors[temp].G;
                        int blue = colors[temp].B;
                        if (i > (width * height))
                        {
                            i = 0;
                        }
                        led[i] = Color.FromArgb(red, green, blue);

                        i++;
                        // Column steps of 5 and 3 on the two horizontal waves. Row steps of 3 and
                        // 1 follow the inner loop, for the vertical waves.
                        tpos1 += 5;
                        tpos2 = tpos2 + 3;

                    }
                    tpos4 = tpos4 + 3;
                    tpos3 = tpos3 + 1;
                }
                pos1 = pos1 + 9;               //adjust speed and direction chanse to + will reverse the rotation and = will stop it
                pos3 = pos3 + 8;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not passed back to the caller, so a
                // failing frame leaves led partly written.
                MessageBox.Show(ex.Message + ":" + ex.StackTrace);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ThemeEditor
{
    /// <summary>
    /// The editor's canvas: shows the theme bitmap stretched by ZoomFactor inside its scrolling
    /// panel, so mouse positions divided by ZoomFactor are theme pixels.
    /// </summary>
    public class ZoomPanPictureBox : PictureBox
    {
        private float zoomFactor = 1.0f;

        public ZoomPanPictureBox()
        {
            SizeMode = PictureBoxSizeMode.StretchImage;
        }

        public float ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                zoomFactor = value;
                ApplyZoom();
            }
        }

        public new Image Image
        {
            get { return base.Image; }
            set
            {
                base.Image = value;
                ApplyZoom();
            }
        }

        private void ApplyZoom()
        {
            if (base.Image != null)
                Size = new Size((int)Math.Round(base.Image.Width * zoomFactor), (int)Math.Round(base.Image.Height * zoomFactor));
            Invalidate();
        }
    }
}

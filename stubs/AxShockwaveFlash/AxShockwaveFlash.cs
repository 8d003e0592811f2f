// Stand-in for the Shockwave Flash ActiveX control (AxShockwaveFlashObjects.AxShockwaveFlash).
// The real control is a Windows-only COM component and no Flash player can be had here. This is a
// plain Control (Mono's AxHost throws when shown) with the members the player's form uses: it
// takes the movie, records that it was asked to play it, and paints the movie's name.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public string Movie { get; set; }

        public bool Playing { get; private set; }

        public void Play()
        {
            Playing = true;
            Invalidate();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Playing)
                TextRenderer.DrawText(e.Graphics, Movie, Font, ClientRectangle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

/*
 * Builds a selector-bar theme from the colour buttons, the mix, hue and saturation sliders and the
 * outline checkbox, and previews it. GenerateSelector paints a two-tone selected bar, a
 * background, a foreground and fifteen animation frames onto 310x50 bitmaps, then applies one hue
 * and saturation ColorMatrix to each. Every colour pick, slider move or checkbox change
 * regenerates all of them. The timer steps AnimCount back and forth over the frames, and the
 * preview's Paint handler draws the current frame. Ok hands the bitmaps to named theme objects and
 * redraws the main form, while Cancel only releases the frame, background and foreground bitmaps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;

namespace ThemeEditor
{
	public partial class frmSelectorBarEditor : Form
	{
		/// <summary>
		/// Holds the animation frames in order, indexed by AnimCount; GenerateSelector refills it
		/// with 15 bitmaps.
		/// </summary>
		ArrayList SelectorBMP = new ArrayList();
		Bitmap SelectorBackgroundBMP = new Bitmap( 310, 50 );
		Bitmap SelectorForegroundBMP = new Bitmap( 310, 50 );
		Bitmap SelectedBMP = new Bitmap( 310, 50 );

		int AnimCount = 0;
		/// <summary>
		/// bPingPong is true while AnimCount counts up and false while it counts down.
		/// </summary>
		bool bChange = false, bPingPong = true;

		public frmSelectorBarEditor()
		{
            // Load is raised when the form is first shown, after InitializeComponent has created
            // the controls that GenerateSelector reads.
            this.Load += this.frmSelectorBarEditor_Load;

			InitializeComponent();
		}

		/// <summary>
		/// The ShowDialog result is ignored, so the method returns whatever the dialog's Color
		/// holds when it closes, starting from c.
		/// </summary>
		private Color ChangeColor( Color c )
		{
			ColorDialog choose = new ColorDialog();

			choose.Color = c;

			choose.ShowDialog( this );

			return choose.Color;
		}

		/// <summary>
		/// Traces a closed outline of four straight edges and four corner arcs, each arc inside a
		/// square of side radius*2. With radius 16 on a 310-wide rect, the top-right arc box starts
		/// at x=278 and is 32 wide. With fill false, only the outline is drawn and br is not used.
		/// </summary>
		private void DrawRoundRect( Graphics g, Pen p, Brush br, float x, float y, float width, float height, float radius, bool fill = true )
		{
			GraphicsPath gp = new GraphicsPath();

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			gp.AddLine( x + radius, y, x + width - (radius * 2), y );
			gp.AddArc( x + width - ( radius * 2 ), y, radius * 2, radius * 2, 270, 90 );
			gp.AddLine( x + width, y + radius, x + width, y + height - (radius * 2) );
			gp.AddArc( x + width - radius * 2, y + height - (radius * 2), radius * 2, radius * 2, 0, 90 );
			gp.AddLine( x + width - ( radius * 2 ), y + height, x + radius, y + height );
			gp.AddArc( x, y + height - radius * 2, radius * 2, radius * 2, 90, 90 );
			gp.AddLine( x, y + height - (radius * 2), x, y + radius );
			gp.AddArc( x, y, radius * 2, radius * 2, 180, 90 );
			gp.CloseFigure();

			if( fill )
			{
			    g.FillPath( br, gp );
			}

			g.DrawPath( p, gp );

			gp.Dispose();
		}

		private void GenerateSelector()
		{
			int i, border = 0;

			// The pen is 4 pixels wide when the outline is shown and 0 otherwise.
			if( chkShowOutline.Checked) border = 4;

			// The timer is switched off while the bitmaps and frames are rebuilt and switched back
			// on at the end.
			tmrSelectorBar.Enabled = false;

			Graphics gSelected = Graphics.FromImage( SelectedBMP );
			Graphics gBackground = Graphics.FromImage( SelectorBackgroundBMP );
			Graphics gForeground = Graphics.FromImage( SelectorForegroundBMP );

			ColorMatrix cm = new ColorMatrix();
			Rectangle rect1 = new Rectangle( 0, 0, 310, 50 );
			SolidBrush blackBrush = new SolidBrush( Color.Black );
			Pen outlinePen = new Pen( btnOutlineColor.BackColor, border );
			System.Drawing.Drawing2D.LinearGradientBrush bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush( rect1, btnBGColor1.BackColor, btnBGColor2.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical );

			// Hue comes from a 0..360 slider. Saturation is 0..200 divided by 100, giving
			// 0.0..2.0, with the default 100 giving 1.0.
			ColourProcessing.HueRotateMatrix( ref cm, trbHue.Value );
			ColourProcessing.SaturateMatrix( ref cm, (float)( trbSaturation.Value / 100.0 ) );

			// The left half blends outer to inner over x 0..156 and the right half blends inner to
			// outer over 154..311. The two halves overlap by 2 pixels, and the inner colour sits
			// in the middle of the bar.
			System.Drawing.Drawing2D.LinearGradientBrush leftBrush = new System.Drawing.Drawing2D.LinearGradientBrush( new Rectangle( 0, 0, 156, 50 ), btnOutterColor.BackColor, btnInnerColor.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal );
			System.Drawing.Drawing2D.LinearGradientBrush rightBrush = new System.Drawing.Drawing2D.LinearGradientBrush( new Rectangle( 154, 0, 157, 50 ), btnInnerColor.BackColor, btnOutterColor.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal );
			gSelected.FillRectangle( leftBrush, new Rectangle( 0, 0, 156, 50 ) );
			gSelected.FillRectangle( rightBrush, new Rectangle( 154, 0, 157, 50 ) );
			leftBrush.Dispose();
			rightBrush.Dispose();

			gBackground.FillRectangle( blackBrush, rect1 );
			// The background is a black fill with the rounded rect filled by the vertical BG
			// gradient and outlined on top.
			DrawRoundRect( gBackground, outlinePen, bgBrush, 0, 0, 310, 50, 16, true );
			
			System.Drawing.Drawing2D.LinearGradientBrush fgBrush = new System.Drawing.Drawing2D.LinearGradientBrush( rect1, btnFGColor1.BackColor, btnFGColor2.BackColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical );
			gForeground.FillRectangle( blackBrush, rect1 );
			gForeground.FillRectangle( fgBrush, rect1 );
			// The foreground fills the whole area with the FG gradient and then only strokes the
			// outline; bgBrush is passed but not used because fill is false.
			DrawRoundRect( gForeground, outlinePen, bgBrush, 0, 0, 310, 50, 16, false );
			fgBrush.Dispose();

			gSelected.Dispose();
			gBackground.Dispose();
			gForeground.Dispose();

			// The matrix is applied only after every Graphics object on these bitmaps has been
			// disposed.
			ColourProcessing.DrawImageWithMatrix( SelectedBMP, cm );
			ColourProcessing.DrawImageWithMatrix( SelectorBackgroundBMP, cm );
			ColourProcessing.DrawImageWithMatrix( SelectorForegroundBMP, cm );

			// The previous frames are disposed before Clear, because each regeneration creates 15
			// new bitmaps.
			foreach( Bitmap oldFrame in SelectorBMP ) oldFrame.Dispose();
			SelectorBMP.Clear();

			// i runs 0..14, which is the same range AnimCount covers and the same count
			// btnOk_Click sends to "Selected 1".."Selected 15".
			for( i = 0; i <= 14; i++ )
			{
				SelectorBMP.Add( new Bitmap( 310, 50 ) );

				Graphics g = Graphics.FromImage( (Bitmap)SelectorBMP[i] );
				// The translucent FG band starts at y=(14-i)*2+16, so frame 0 starts at 44 and
				// frame 14 at 16, and the band rises 2 pixels per frame. Its alpha is tbMix.Value
				// (0..255, default 192), so the background shows through it.
				System.Drawing.Drawing2D.LinearGradientBrush frameBrush = new System.Drawing.Drawing2D.LinearGradientBrush( new Rectangle( 0, ( 14 - i ) * 2 + 16, 310, 50 ), Color.FromArgb( tbMix.Value , btnFGColor1.BackColor ), Color.FromArgb( tbMix.Value, btnFGColor2.BackColor ), System.Drawing.Drawing2D.LinearGradientMode.Vertical );

				g.FillRectangle( blackBrush , rect1 );
				DrawRoundRect( g, outlinePen, bgBrush, 0, 0, 310, 50, 16, true );
				g.FillRectangle( frameBrush, new Rectangle( 0, ( 14 - i ) * 2 + 16, 310, 50 ) );
				DrawRoundRect( g, outlinePen, bgBrush, 0, 0, 310, 50, 16, false );
				g.Dispose();
				frameBrush.Dispose();

				ColourProcessing.DrawImageWithMatrix( (Bitmap)SelectorBMP[i], cm );
			}

			pbSelected.Refresh();
			pbBackground.Refresh();
			pbForeground.Refresh();

			blackBrush.Dispose();
			outlinePen.Dispose();
			bgBrush.Dispose();

			tmrSelectorBar.Enabled = true;
		}

		private void frmSelectorBarEditor_Load(object sender, EventArgs e)
		{
			GenerateSelector();
			tmrSelectorBar.Enabled = true;
		}

		/// <summary>
		/// The current frame is repainted before AnimCount moves.
		/// </summary>
		private void tmrSelectorBar_Tick(object sender, EventArgs e)
		{
			pbSelectorBar.Refresh();

			if( bPingPong )
			{
				AnimCount++;
				// AnimCount turns at 14 and 0, giving the sequence 0,1,…,14,13,…,0 so that indices
				// stay within the 15 frames.
				if( AnimCount == 14 ) bPingPong = false;
			}
			else
			{
				AnimCount--;
				if( AnimCount == 0 ) bPingPong = true;
			}
		}

		private void pbSelectorBar_Draw(object sender, PaintEventArgs e)
		{
			// This handler needs SelectorBMP to be filled, which GenerateSelector does on Load.
			e.Graphics.DrawImage( (Bitmap)SelectorBMP[AnimCount], 0, 0 );
		}

		private void pbBackground_Draw(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage( SelectorBackgroundBMP, 0, 0 );
		}

		private void pbForeground_Draw(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage( SelectorForegroundBMP, 0, 0 );
		}

		private void pbSelected_Draw(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawImage( SelectedBMP, 0, 0 );
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The selected bar goes to the object named "Selected", and frame i goes to "Selected
			// " followed by i+1.
			Globals.MyObjects.GetObjectByName( "Selected" ).ChangeImageBitmap( SelectedBMP );	

			for( int i = 0; i <= 14; i++ )
			{
				Globals.MyObjects.GetObjectByName( "Selected " + ( i + 1 ).ToString() ).ChangeImageBitmap( (Bitmap)SelectorBMP[i] );
			}

			Globals.MainForm.DrawObjects();

			tmrSelectorBar.Enabled=false;
			
			// The theme objects took copies of the frames (ChangeImageBitmap), so the frames are disposed.
			foreach( Bitmap oldFrame in SelectorBMP ) oldFrame.Dispose();
			SelectorBMP.Clear();
			SelectorBackgroundBMP.Dispose();
			SelectorForegroundBMP.Dispose();
			// The flag is set only on Ok, so a cancelled edit leaves it unchanged.
			Globals.bSaveOnExit = true;

			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancel stops the animation and releases the generated bitmaps without handing
			// anything to the theme objects.
			tmrSelectorBar.Enabled=false;
			
			foreach( Bitmap oldFrame in SelectorBMP ) oldFrame.Dispose();
			SelectorBMP.Clear();
			SelectorBackgroundBMP.Dispose();
			SelectorForegroundBMP.Dispose();

			this.Close();
		}

		/// <summary>
		/// Each colour button stores the picked colour as its own BackColor, which GenerateSelector
		/// reads, and then rebuilds every bitmap.
		/// </summary>
		private void btnOutterColor_Click(object sender, EventArgs e)
		{
			btnOutterColor.BackColor = ChangeColor(btnOutterColor.BackColor);
			GenerateSelector();
		}

		private void btnInnerColor_Click(object sender, EventArgs e)
		{
			btnInnerColor.BackColor = ChangeColor(btnInnerColor.BackColor);
			GenerateSelector();
		}

		private void btnOutlineColor_Click(object sender, EventArgs e)
		{
			btnOutlineColor.BackColor = ChangeColor(btnOutlineColor.BackColor);
			GenerateSelector();
		}

		private void btnBGColor1_Click(object sender, EventArgs e)
		{
			btnBGColor1.BackColor = ChangeColor(btnBGColor1.BackColor);
			GenerateSelector();
		}

		private void btnBGColor2_Click(object sender, EventArgs e)
		{
			btnBGColor2.BackColor = ChangeColor(btnBGColor2.BackColor);
			GenerateSelector();
		}

		private void btnFGColor1_Click(object sender, EventArgs e)
		{
			btnFGColor1.BackColor = ChangeColor(btnFGColor1.BackColor);
			GenerateSelector();
		}

		private void btnFGColor2_Click(object sender, EventArgs e)
		{
			btnFGColor2.BackColor = ChangeColor(btnFGColor2.BackColor);
			GenerateSelector();
		}

		/// <summary>
		/// Mix, hue and saturation are read directly from the sliders, so each scroll just
		/// regenerates everything.
		/// </summary>
		private void tbMix_Scroll(object sender, EventArgs e)
		{
			GenerateSelector();
		}

		private void trbHue_Scroll(object sender, EventArgs e)
		{
			GenerateSelector();
		}

		private void trbSaturation_Scroll(object sender, EventArgs e)
		{
			GenerateSelector();
		}

		/// <summary>
		/// Toggling the outline changes the pen width that GenerateSelector uses for every bitmap.
		/// </summary>
		private void chkShowOutline_CheckedChanged(object sender, EventArgs e)
		{
			GenerateSelector();
		}
	}
}

/*
 * Represents one editable layer of a theme, which is an image, an image placeholder, or a text
 * box. For images, BMPOriginal keeps the unscaled source pixels and BMPImage is the working copy
 * that is drawn. Scale and ResetImage rebuild BMPImage from BMPOriginal at the current Width and
 * Height. Hue, saturation and brightness are stored as pending values. Render applies them through
 * a colour matrix, and only SaveImage writes them into the pixels and then resets them. Edits set
 * bImageChanged, which SaveImage needs before it writes. IsHit turns a mouse point into a move or
 * resize tool.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ThemeEditor
{
	public class ThemeObject
	{
		#region Fields

		public string IniName = "";
		public ThemeObjectIniType IniType = ThemeObjectIniType.Normal;

		public string Name = "";
		public string Filename = "";
		public string Category = "";

		public ThemeObjectType ObjectType = ThemeObjectType.NotLoaded;

		public float Layer = -1f;
		public bool Show = true;
		public bool Lock = false;

		public int X = 0;
		public int Y = 0;
		public int Width = 32;
		public int Height = 32;

		/// <summary>
		/// The values 0, 1 and 1 mean no adjustment. Any other value makes Render, CopyImage and
		/// SaveImage build a colour matrix: hue rotation, then saturation, then brightness scaled
		/// equally on R, G and B.
		/// </summary>
		public int Hue = 0;
		public float Saturation = 1f;
		public float Brightness = 1f;

		public Font TextFont = new Font("Arial", 12f, GraphicsUnit.Pixel);
		public Color TextColor = Color.White;

		/// <summary>
		/// Resizing always resamples from BMPOriginal rather than from BMPImage, so repeated
		/// resizes do not stack resampling loss on the working copy.
		/// </summary>
		public Bitmap BMPOriginal;
		public Bitmap BMPImage;

		public bool bTransparent = false;

		/// <summary>
		/// Set by every pixel, colour or image-source edit. SaveImage writes only when this is true
		/// and the object is an Image.
		/// </summary>
		public bool bImageChanged = false;

		#endregion

		#region ThemeObject Constructors

		/// <summary>
		/// Image constructor. If the file is missing it returns at once, so ObjectType stays
		/// NotLoaded and name, category, position and size keep their field defaults.
		/// </summary>
		public ThemeObject(string objCategory, string objIniName, string objName, string objFileName, float objLayer, int xpos, int ypos, ThemeObjectIniType objIniType, bool objLock, bool objTransparent)
		{
			try
			{
				LogFile.WriteEntry("Loading... " + objFileName);
				if (System.IO.File.Exists(objFileName) == false)
				{
					LogFile.WriteEntry("Error: File Does Not Exist.");
					return;
				}
				BMPImage = new Bitmap(objFileName);
				// A separate copy, so disposing or rescaling BMPImage never touches the source
				// pixels.
				BMPOriginal = new Bitmap(BMPImage);
				this.BMPImage = BMPImage;
				this.BMPOriginal = BMPOriginal;
				ObjectType = ThemeObjectType.Image;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception objerr = ex;
				LogFile.WriteEntry("New", "ThemeObject", objerr.Message, objerr.StackTrace);
				// Any load error falls back to blank 32x32 bitmaps, so the size code below still
				// has a bitmap to read.
				ObjectType = ThemeObjectType.ImagePlaceholder;
				BMPImage = new Bitmap(32, 32);
				BMPOriginal = new Bitmap(32, 32);
				ProjectData.ClearProjectError();
			}
			Hue = 0;
			Saturation = 1;
			Brightness = 1;
			this.Category = objCategory;
			this.IniName = objIniName;
			this.Name = objName;
			Filename = objFileName;
			Layer = objLayer;
			X = xpos;
			Y = ypos;
			// Background and foreground categories always cover the whole theme canvas, whatever
			// the bitmap size. ResetImage later resamples to that size because Width and Height
			// then differ from BMPOriginal.
			if (Category.EndsWith("Background") | Category.EndsWith("Foreground"))
			{
				Width = Theme.Width;
				Height = Theme.Height;
			}
			else
			{
				Width = BMPImage.Width;
				Height = BMPImage.Height;
			}
			IniType = objIniType;
			Lock = objLock;
			bTransparent = objTransparent;
			// Runs after ObjectType is final. Both calls do nothing for placeholders.
			SetTransparency();
			RestoreResolution();
		}

		/// <summary>
		/// Builds an image placeholder without touching disk. IniName is copied from objName, and X
		/// and Y stay 0.
		/// </summary>
		public ThemeObject(string objCategory, string objName, string objFileName, float objLayer, int objWidth, int objHeight, ThemeObjectIniType objIniType, bool objLock, bool diff_sig, bool objTransparent)
		{
			Hue = 0;
			Saturation = 1;
			Brightness = 1;
			this.Category = objCategory;
			ObjectType = ThemeObjectType.ImagePlaceholder;
			IniName = objName;
			Name = objName;
			Filename = objFileName;
			Layer = objLayer;
			if (Category.EndsWith("Background") | Category.EndsWith("Foreground"))
			{
				Width = Theme.Width;
				Height = Theme.Height;
			}
			else
			{
				Width = objWidth;
				Height = objHeight;
			}
			IniType = objIniType;
			Lock = objLock;
			bTransparent = objTransparent;
		}

		/// <summary>
		/// Text object with a fixed size. No bitmap is created.
		/// </summary>
		public ThemeObject(string objCategory, string objIniName, string objName, float objLayer, int xpos, int ypos, int objWidth, int objHeight, ThemeObjectIniType objIniType, bool objLock)
		{
			Category = objCategory;
			ObjectType = ThemeObjectType.Text;
			this.IniName = objIniName;
			this.Name = objName;
			Layer = objLayer;
			X = xpos;
			Y = ypos;
			Width = objWidth;
			Height = objHeight;
			IniType = objIniType;
			Lock = objLock;
		}

		/// <summary>
		/// Autosize text object. A throwaway 16x16 bitmap exists only to get a Graphics for
		/// MeasureString. The size comes from Name in the default 12-pixel Arial font, rounded to
		/// whole pixels.
		/// </summary>
		public ThemeObject(string objCategory, string objIniName, string objName, float objLayer, int xpos, int ypos, ThemeObjectIniType it, bool lk)
		{
			Bitmap bmptemp = new Bitmap(16, 16);
			Graphics g = Graphics.FromImage(bmptemp);
			Category = objCategory;
			ObjectType = ThemeObjectType.TextAutosize;
			this.IniName = objIniName;
			this.Name = objName;
			Layer = objLayer;
			X = xpos;
			Y = ypos;
			Width = (int)System.Math.Round(g.MeasureString(Name, TextFont).Width);
			Height = (int)System.Math.Round(g.MeasureString(Name, TextFont).Height);
			g.Dispose();
			bmptemp.Dispose();
			IniType = it;
			Lock = lk;
		}

		#endregion

		#region Image Handling

		/// <summary>
		/// Writes pending adjustments into the pixels and saves them to Filename as a PNG.
		/// ResetImage first rebuilds BMPImage at Width by Height, and the matrix is then drawn onto
		/// it. The result becomes both the image and the new original, so the saved size becomes
		/// the new source size. The adjustments are then reset to identity, because Render would
		/// otherwise apply them a second time on top of the baked pixels.
		/// </summary>
		public void SaveImage()
		{
			if (bImageChanged & ObjectType == ThemeObjectType.Image)
			{
				ResetImage();
				if ((Hue != 0) | (Saturation != 1) | (Brightness != 1))
				{
					ColorMatrix cm = new ColorMatrix();
					ColourProcessing.HueRotateMatrix(ref cm, Hue);
					ColourProcessing.SaturateMatrix(ref cm, Saturation);
					ColourProcessing.ColourScaleMatrix(ref cm, Brightness, Brightness, Brightness);
					ColourProcessing.DrawImageWithMatrix(BMPImage, cm);
				}
				try
				{
					// Bitmap(width, height) creates a 32bppArgb bitmap, so the copy keeps an alpha
					// channel whatever format the file was loaded in.
					Bitmap bmpout = new Bitmap(BMPImage.Width, BMPImage.Height);
					Graphics g = Graphics.FromImage(bmpout);
					g.DrawImage(BMPImage, new Rectangle(0, 0, bmpout.Width, bmpout.Height));
					BMPImage.Dispose();
					BMPOriginal.Dispose();
					BMPImage = bmpout;
					BMPOriginal = new Bitmap(BMPImage);
					g.Dispose();
					// The in-memory bitmaps are already replaced when the save runs. If Save
					// throws, the message is logged and shown, and the reset steps below still
					// run.
					BMPImage.Save(Filename, ImageFormat.Png);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception objerr = ex;
					LogFile.WriteEntry("SaveImage", "ThemeObject", objerr.Message, objerr.StackTrace);
					MessageBox.Show(objerr.Message);
					ProjectData.ClearProjectError();
				}
				Hue = 0;
				Saturation = 1;
				Brightness = 1;
				// The bitmaps are new, so black transparency and 96 DPI must be applied again.
				SetTransparency();
				RestoreResolution();
				bImageChanged = false;
			}
		}

		/// <summary>
		/// Turns pure black pixels transparent on BMPImage only, and only for Image objects with
		/// bTransparent set. BMPOriginal keeps its black pixels, so a bitmap rebuilt from it needs
		/// this call again.
		/// </summary>
		public void SetTransparency()
		{
			try
			{
				if (BMPImage != null & ObjectType == ThemeObjectType.Image & bTransparent == true)
				{
					BMPImage.MakeTransparent(Color.Black);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception objerr = ex;
				LogFile.WriteEntry("SetTransparency", "ThemeObject", objerr.Message, objerr.StackTrace);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Sets both bitmaps to 96 DPI, whatever resolution the source file stored.
		/// </summary>
		public void RestoreResolution()
		{
			try
			{
				if (BMPImage != null & ObjectType == ThemeObjectType.Image)
				{
					BMPImage.SetResolution(96, 96);
					BMPOriginal.SetResolution(96, 96);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception objerr = ex;
				LogFile.WriteEntry("RestoreResolution", "ThemeObject", objerr.Message, objerr.StackTrace);
				ProjectData.ClearProjectError();
			}
		}

		public void SetTextColor(Color col)
		{
			TextColor = col;
		}

		/// <summary>
		/// Autosize text gets both dimensions measured again. The object named "Menu" in a
		/// version-4 theme gets only its height measured again and keeps its width.
		/// </summary>
		public void SetFont(Font fnt)
		{
			Bitmap bmptemp = new Bitmap(16, 16);
			Graphics g = Graphics.FromImage(bmptemp);
			TextFont = fnt;
			if (ObjectType == ThemeObjectType.TextAutosize)
			{
				Width = (int)System.Math.Round(g.MeasureString(Name, TextFont).Width);
				Height = (int)System.Math.Round(g.MeasureString(Name, TextFont).Height);
			}
			if ((Name == "Menu") & (Theme.Version == 4))
			{
				Height = (int)System.Math.Round(g.MeasureString(Name, TextFont).Height);
			}
			g.Dispose();
			bmptemp.Dispose();
		}

		/// <summary>
		/// Text objects are ignored. The new file is loaded before the old bitmaps are disposed, so
		/// a failed load leaves the current image untouched. A placeholder is promoted to Image,
		/// and the flag is set so SaveImage writes the new pixels to Filename.
		/// </summary>
		public void ChangeImageFile(string f)
		{
			try
			{
				if ((ObjectType == ThemeObjectType.Image) | (ObjectType == ThemeObjectType.ImagePlaceholder))
				{
					Bitmap bmpnew = new Bitmap(f);
					if (BMPImage != null)
					{
						BMPImage.Dispose();
					}
					if (BMPOriginal != null)
					{
						BMPOriginal.Dispose();
					}
					BMPImage = bmpnew;
					BMPOriginal = new Bitmap(BMPImage);
					this.BMPImage = BMPImage;
					this.BMPOriginal = BMPOriginal;
					ObjectType = ThemeObjectType.Image;
					if (Category.EndsWith("Background") | Category.EndsWith("Foreground"))
					{
						Width = Theme.Width;
						Height = Theme.Height;
					}
					else
					{
						Width = BMPImage.Width;
						Height = BMPImage.Height;
					}
					Hue = 0;
					Saturation = 1;
					Brightness = 1;
					bImageChanged = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception objerr = ex;
				LogFile.WriteEntry("ChamgeImageFile", "ThemeObject", objerr.Message, objerr.StackTrace);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Takes two copies of b, so the caller keeps ownership of the bitmap it passed in. The
		/// sizing rules match ChangeImageFile.
		/// </summary>
		public void ChangeImageBitmap(Bitmap b)
		{
			try
			{
				if ((ObjectType == ThemeObjectType.Image) | (ObjectType == ThemeObjectType.ImagePlaceholder))
				{
					if (BMPImage != null)
					{
						BMPImage.Dispose();
					}
					if (BMPOriginal != null)
					{
						BMPOriginal.Dispose();
					}
					BMPImage = new Bitmap(b);
					BMPOriginal = new Bitmap(b);
					this.BMPImage = BMPImage;
					this.BMPOriginal = BMPOriginal;
					ObjectType = ThemeObjectType.Image;
					if (Category.EndsWith("Background") | Category.EndsWith("Foreground"))
					{
						Width = Theme.Width;
						Height = Theme.Height;
					}
					else
					{
						Width = BMPImage.Width;
						Height = BMPImage.Height;
					}
					Hue = 0;
					Saturation = 1;
					Brightness = 1;
					bImageChanged = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception objerr = ex;
				LogFile.WriteEntry("ChangeImageBitmap", "ThemeObject", objerr.Message, objerr.StackTrace);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Only records the value. The pixels change at Render time for display and at SaveImage
		/// time for storage.
		/// </summary>
		public void SetHue(int h)
		{
			Hue = h;
			bImageChanged = true;
		}

		public void SetSaturation(float s)
		{
			Saturation = s;
			bImageChanged = true;
		}

		public void SetBrightness(float b)
		{
			Brightness = b;
			bImageChanged = true;
		}

		/// <summary>
		/// Rebuilds BMPImage from BMPOriginal at the current size. For example, an original of
		/// 100x50 with Width 200 goes through Scale(200, 50), while matching sizes get a plain
		/// copy. The Scale path also sets bImageChanged.
		/// </summary>
		public void ResetImage()
		{
			if (BMPImage != null & ObjectType == ThemeObjectType.Image)
			{
				if ((Width != BMPOriginal.Width) | (Height != BMPOriginal.Height))
				{
					Scale(Width, Height);
				}
				else
				{
					BMPImage.Dispose();
					BMPImage = new Bitmap(BMPOriginal);
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap at BMPImage's size with the pending adjustments applied, which the
		/// caller owns. It returns null when the object is not an Image. Resizing is done from
		/// BMPOriginal, as in Scale.
		/// </summary>
		public Bitmap CopyImage()
		{
			Bitmap bmp = null;
			if (BMPImage != null & ObjectType == ThemeObjectType.Image)
			{
				if ((Width != BMPOriginal.Width) | (Height != BMPOriginal.Height))
				{
					Bitmap bmptemp = new Bitmap(BMPImage.Width, BMPImage.Height);
					Image.GetThumbnailImageAbort cb = ThumbnailCallback;
					bmptemp.Dispose();
					bmptemp = (Bitmap)BMPOriginal.GetThumbnailImage(BMPImage.Width, BMPImage.Height, cb, new IntPtr(0));
					if ((Hue != 0) | (Saturation != 1) | (Brightness != 1))
					{
						ColorMatrix cm = new ColorMatrix();
						ColourProcessing.HueRotateMatrix(ref cm, Hue);
						ColourProcessing.SaturateMatrix(ref cm, Saturation);
						ColourProcessing.ColourScaleMatrix(ref cm, Brightness, Brightness, Brightness);
						ColourProcessing.DrawImageWithMatrix(bmptemp, cm);
					}
					bmp = bmptemp;
				}
				else
				{
					Bitmap bmptemp = new Bitmap(BMPImage.Width, BMPImage.Height);
					bmptemp.Dispose();
					bmptemp = new Bitmap(BMPOriginal);
					if ((Hue != 0) | (Saturation != 1) | (Brightness != 1))
					{
						ColorMatrix cm = new ColorMatrix();
						ColourProcessing.HueRotateMatrix(ref cm, Hue);
						ColourProcessing.SaturateMatrix(ref cm, Saturation);
						ColourProcessing.ColourScaleMatrix(ref cm, Brightness, Brightness, Brightness);
						ColourProcessing.DrawImageWithMatrix(bmptemp, cm);
					}
					bmp = bmptemp;
				}
			}
			return bmp;
		}

		/// <summary>
		/// Unlike ChangeImageBitmap, the size always follows the pasted bitmap, even for background
		/// and foreground categories. It expects BMPOriginal to exist whenever BMPImage does.
		/// </summary>
		public void PasteImage(Bitmap bmp)
		{
			if (BMPImage != null & ObjectType == ThemeObjectType.Image)
			{
				BMPImage.Dispose();
				BMPOriginal.Dispose();
				BMPImage = new Bitmap(bmp);
				BMPOriginal = new Bitmap(BMPImage);
				Width = BMPImage.Width;
				Height = BMPImage.Height;
				Hue = 0;
				Saturation = 1;
				Brightness = 1;
				bImageChanged = true;
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Images are stretched into the X, Y, Width, Height rectangle, and the adjustments are
		/// applied through ImageAttributes, so the stored pixels are not changed. Placeholders draw
		/// a white box with a cross. Text types get a 50% hatch and a dashed grey border. When t is
		/// true, the name is drawn over any of these.
		/// </summary>
		public void Render(Graphics g, bool t)
		{
			if ((BMPImage != null) & (ObjectType == ThemeObjectType.Image))
			{
				ImageAttributes imgatt = new ImageAttributes();
				Rectangle rect = new Rectangle(X, Y, Width, Height);
				if ((Hue != 0) | (Saturation != 1) | (Brightness != 1))
				{
					ColorMatrix cm = new ColorMatrix();
					ColourProcessing.HueRotateMatrix(ref cm, Hue);
					ColourProcessing.SaturateMatrix(ref cm, Saturation);
					ColourProcessing.ColourScaleMatrix(ref cm, Brightness, Brightness, Brightness);
					imgatt.SetColorMatrix(cm);
				}
				g.DrawImage(BMPImage, rect, 0, 0, BMPImage.Width, BMPImage.Height, GraphicsUnit.Pixel, imgatt);
				imgatt.Dispose();
			}
			else if (ObjectType == ThemeObjectType.ImagePlaceholder)
			{
				Pen pen = new Pen(Color.White);
				g.DrawRectangle(pen, X, Y, Width, Height);
				g.DrawLine(pen, X, Y, checked(X + Width), checked(Y + Height));
				g.DrawLine(pen, checked(X + Width), Y, X, checked(Y + Height));
				pen.Dispose();
			}
			else
			{
				HatchBrush hb = new HatchBrush(HatchStyle.Percent50, Color.Black, Color.Transparent);
				g.FillRectangle(hb, X, Y, Width, Height);
				hb.Dispose();
				Pen pen = new Pen(Color.LightGray);
				float[] f = { 4, 4 };
				pen.DashPattern = f;
				g.DrawRectangle(pen, X, Y, Width, Height);
				pen.Dispose();
			}
			if (t)
			{
				ShowName(g);
			}
		}

		public void ShowHighlight(Graphics g)
		{
			Pen pen = new Pen(Color.Red);
			float[] f = { 4, 4 };
			pen.DashPattern = f;
			g.DrawRectangle(pen, X, Y, Width, Height);
			pen.Dispose();
		}

		/// <summary>
		/// Draws eight 4-pixel squares at the corners and edge midpoints. For example, X = 10 and
		/// Width = 100 put the top-middle handle at 10 + 50 - 2 = 58. The checked short casts throw
		/// OverflowException if a coordinate falls outside the 16-bit range.
		/// </summary>
		public void ShowSizeHandles(Graphics g)
		{
			SolidBrush sb = new SolidBrush(Color.Red);
			g.FillRectangle(sb, X, Y, 4, 4);
			g.FillRectangle(sb, checked((int)(short)(X + (short)System.Math.Round(Width / 2.0) - 2)), Y, 4, 4);
			g.FillRectangle(sb, checked((int)(short)(X + Width - 4)), Y, 4, 4);
			g.FillRectangle(sb, X, checked((int)(short)(Y + (short)System.Math.Round(Height / 2.0) - 2)), 4, 4);
			g.FillRectangle(sb, checked((int)(short)(X + Width - 4)), checked((int)(short)System.Math.Round(Y + (Height / 2.0) - 2.0)), 4, 4);
			g.FillRectangle(sb, X, checked((int)(short)(Y + Height - 4)), 4, 4);
			g.FillRectangle(sb, checked((int)(short)(X + (short)System.Math.Round(Width / 2.0) - 2)), checked((int)(short)(Y + Height - 4)), 4, 4);
			g.FillRectangle(sb, checked((int)(short)(X + Width - 4)), checked((int)(short)(Y + Height - 4)), 4, 4);
			sb.Dispose();
		}

		public void ShowName(Graphics g)
		{
			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			// The rectangle is one pixel larger than the object, and NoWrap keeps the name on a
			// single line.
			RectangleF rect = new RectangleF(X, Y, checked(Width + 1), checked(Height + 1));
			SolidBrush sb = new SolidBrush(TextColor);
			g.DrawString(Name, TextFont, sb, rect, sf);
			sb.Dispose();
			sf.Dispose();
		}
		#endregion

		#region Mouse Handling

		/// <summary>
		/// Points on or inside the bounds are tested. The area more than 4 pixels in from every
		/// edge means move, and the 4-pixel edge bands mean resize. The bottom band is checked
		/// first, then the top, right and left bands. For example, with X = 0, Y = 0, Width = 100,
		/// Height = 50, the point (98, 48) fails the interior test (98 &gt; 96), falls in the
		/// bottom band (48 &gt;= 46) and, since 98 &gt;= 96, gives SizeDownRight. When Width or
		/// Height is under 8, the interior test never passes.
		/// </summary>
		public MouseTools IsHit(float xp, float yp)
		{
			MouseTools tool = MouseTools.NoTool;
			int fhandle_size = 4;
			if ((xp >= X) & (xp <= checked((X + Width))) & (yp >= Y) & (yp <= checked((Y + Height))))
			{
				if ((xp >= checked(X + fhandle_size)) & (xp <= checked(X + Width - fhandle_size)) & (yp >= checked(Y + fhandle_size)) & (yp <= checked(Y + Height - fhandle_size)))
				{
					tool = MouseTools.MoveObject;
				}
				else if (yp >= checked(Y + Height - fhandle_size))
				{
					if ((xp >= checked(X + fhandle_size)) & (xp <= checked(X + Width - fhandle_size)))
					{
						tool = MouseTools.SizeDown;
					}
					else if (xp <= checked(X + fhandle_size))
					{
						tool = MouseTools.SizeDownLeft;
					}
					else if (xp >= checked(X + Width - fhandle_size))
					{
						tool = MouseTools.SizeDownRight;
					}
				}
				else if (yp <= checked(Y + fhandle_size))
				{
					if ((xp >= checked(X + fhandle_size)) & (xp <= checked(X + Width - fhandle_size)))
					{
						tool = MouseTools.SizeUp;
					}
					else if (xp <= checked(X + fhandle_size))
					{
						tool = MouseTools.SizeUpLeft;
					}
					else if (xp >= checked(X + Width - fhandle_size))
					{
						tool = MouseTools.SizeUpRight;
					}
				}
				else if (xp >= checked(X + Width - fhandle_size))
				{
					if ((yp >= checked(Y + fhandle_size)) & (yp <= checked(Y + Height - fhandle_size)))
					{
						tool = MouseTools.SizeRight;
					}
					else if (yp <= checked(Y + fhandle_size))
					{
						tool = MouseTools.SizeUpRight;
					}
					else if (yp >= checked(Y + Height - fhandle_size))
					{
						tool = MouseTools.SizeDownRight;
					}
				}
				else if (xp <= checked(X + fhandle_size))
				{
					if ((yp >= checked(Y + fhandle_size)) & (yp <= checked(Y + Height - fhandle_size)))
					{
						tool = MouseTools.SizeLeft;
					}
					else if (yp <= checked(Y + fhandle_size))
					{
						tool = MouseTools.SizeUpLeft;
					}
					else if (yp >= checked(Y + Height - fhandle_size))
					{
						tool = MouseTools.SizeDownRight;
					}
				}
			}
			else
			{
				tool = MouseTools.NoTool;
			}
			return tool;
		}

		#endregion

		#region Image transformations

		/// <summary>
		/// Needed as the abort delegate for GetThumbnailImage. Returning false never requests an
		/// abort.
		/// </summary>
		public bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// Resamples BMPOriginal to w by h, both rounded. Non-positive sizes and non-image objects
		/// are ignored. Width and Height are read back from the result.
		/// </summary>
		public void Scale(float w, float h)
		{
			if ((BMPImage != null) & (w > 0) & (h > 0) & (ObjectType == ThemeObjectType.Image))
			{
				Image.GetThumbnailImageAbort myCallback = ThumbnailCallback;
				BMPImage.Dispose();
				Bitmap bmpthumb = (Bitmap)BMPOriginal.GetThumbnailImage(
					(int)System.Math.Round(w),
					(int)System.Math.Round(h),
					myCallback,
					IntPtr.Zero);
				BMPImage = new Bitmap(bmpthumb);
				bmpthumb.Dispose();
				Width = (int)BMPImage.Width;
				Height = (int)BMPImage.Height;
				bImageChanged = true;
			}
		}

		/// <summary>
		/// Both bitmaps are flipped, so later rebuilds from BMPOriginal keep the flip.
		/// </summary>
		public void FlipHorizontal()
		{
			if (ObjectType == ThemeObjectType.Image)
			{
				BMPImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
				BMPOriginal.RotateFlip(RotateFlipType.RotateNoneFlipX);
				bImageChanged = true;
			}
		}

		public void FlipVertical()
		{
			if (ObjectType == ThemeObjectType.Image)
			{
				// Rotate180FlipX is the same as a vertical flip.
				BMPImage.RotateFlip(RotateFlipType.Rotate180FlipX);
				BMPOriginal.RotateFlip(RotateFlipType.Rotate180FlipX);
				bImageChanged = true;
			}
		}

		public void RotateCW()
		{
			if (ObjectType == ThemeObjectType.Image)
			{
				BMPImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
				BMPOriginal.RotateFlip(RotateFlipType.Rotate90FlipNone);
				// A quarter turn swaps the dimensions, so the size is read back from the bitmap,
				// even for canvas-sized categories.
				Width = (int)BMPImage.Width;
				Height = (int)BMPImage.Height;
				bImageChanged = true;
			}
		}

		public void RotateCCW()
		{
			if (ObjectType == ThemeObjectType.Image)
			{
				BMPImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
				BMPOriginal.RotateFlip(RotateFlipType.Rotate270FlipNone);
				Width = (int)BMPImage.Width;
				Height = (int)BMPImage.Height;
				bImageChanged = true;
			}
		}

		public void AlignLeft()
		{
			X = 0;
		}

		public void HorizontalCenter(int maxwidth)
		{
			// Centres using rounded halves. For example, maxwidth 640 and Width 100 give 320 - 50
			// = 270. Math.Round rounds halves to even, so maxwidth 101 with Width 100 gives 0.5,
			// which rounds to 0.
			X = (int)System.Math.Round((maxwidth / 2.0) - (Width / 2.0));
		}

		public void AlignRight(int maxwidth)
		{
			// Becomes negative when the object is wider than maxwidth. The checked subtraction
			// throws on int overflow.
			X = checked((maxwidth - Width));
		}

		public void AlignTop()
		{
			Y = 0;
		}

		public void VerticalCenter(int maxheight)
		{
			Y = (int)System.Math.Round((maxheight / 2.0) - (Height / 2.0));
		}

		public void AlignBottom(int maxheight)
		{
			// Same rule as AlignRight, applied to height.
			Y = checked((maxheight - Height));
		}

		#endregion

	}
}

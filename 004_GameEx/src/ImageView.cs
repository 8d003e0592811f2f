/*
 * Wraps one image as a Unity Texture2D or RenderTexture that a GraphicsContext draws. A view comes
 * from a file path, from a System.Drawing Bitmap saved to a temporary PNG and then loaded like a
 * file, or from a Canvas that either gets a cleared RenderTexture or marks the view deferred.
 * LoadTexture fills Texture once and passes its size into drawState, and GetWidth and GetHeight
 * later read that size back. Most drawing overloads end in DrawRegionFull or DrawScaledTinted.
 * Both negate the draw size and shift the origin according to drawState and graphics flags, then
 * pass RenderTarget and Texture to graphics.b. ReleaseResources frees the streamer, the GDI
 * handle, both textures and the canvas.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using UnityEngine;
using UnityEngine.Rendering;

public sealed class ImageView : MonoBehaviour
{
 /// <summary>
 /// Holds decoded bytes from a non-PNG file only between decoding and upload inside LoadTexture.
 /// </summary>
 private byte[] imageBytes;
 public LibVlcVideoPlayer imageStreamer;
 private bool extraOption;
 private ImageHeader header;
 /// <summary>
 /// ReleaseResources passes this to DeleteObject when it is nonzero, then zeroes it.
 /// </summary>
 private nint bitmapHandle;
 private bool isSuspended;
 private ColorKey colorKey;
 public Canvas drawState;
 public bool IsVisible;
 private bool keepPixels;
 /// <summary>
 /// Set by the Canvas constructor when it creates no RenderTexture; DrawOn, DrawView and
 /// DrawViewRegion do nothing unless it is set.
 /// </summary>
 private bool isDeferred;
 public Texture2D Texture;
 public RenderTexture RenderTarget;
 /// <summary>
 /// Makes LoadTexture run at most once; the Canvas constructor sets it so no file load is
 /// attempted.
 /// </summary>
 private bool loadStarted;
 private int frameWidth;
 private int frameHeight;
 private GraphicsContext graphics;
 private string name;
 private string sourcePath;
 private nint nativeHandle;
 private bool ownsRenderTarget;
 /// <summary>
 /// Windows GDI import, used only to free bitmapHandle.
 /// </summary>
 [DllImport("gdi32.dll", EntryPoint="DeleteObject")]
 public static extern bool DeleteObject(nint handle);
 private string CreateName()
 {
  return "";
 }
 /// <summary>
 /// Runs only while Texture is null and loading has not started. Once loadStarted is set, it never
 /// runs again, even when graphics.r made it skip the load. The 2x2 placeholder is resized by
 /// ImageConversion.LoadImage to the decoded image. The PNG branch hands the file bytes straight to
 /// LoadImage, and the other branch first decodes the stream into imageBytes.
 /// </summary>
 public void LoadTexture()
 {
  if (this.Texture == null & !this.loadStarted)
  {
   this.loadStarted = true;
   if (!this.graphics.r)
   {
    this.Texture = new Texture2D(2, 2, UnityEngine.TextureFormat.RGBA32, false);
    if (StringUtil.a(this.sourcePath, "", false) != 0)
    {
     if (StringUtil.a(PathUtil.cug(Path.GetExtension(this.sourcePath)), ".png", false) == 0)
     {
      ImageConversion.LoadImage(this.Texture, File.ReadAllBytes(this.sourcePath));
     }
     else
     {
      using (FileStream stream = File.OpenRead(this.sourcePath))
      {
       using (ImageDecoder decoder = ImageReader.a(stream).a(4, 100))
       {
        this.imageBytes = decoder.cvf();
       }
      }
     }
    }
    if (this.imageBytes != null)
    {
     ImageConversion.LoadImage(this.Texture, this.imageBytes);
    }
    // Dropped right after upload, so the decoded bytes are not kept alive by this view.
    this.imageBytes = null;
    // GetFrameWidth and GetFrameHeight read drawState, so the texture's width and height must be
    // stored here before any draw call sizes itself.
    this.drawState.a(this.Texture.width);
    this.drawState.b(this.Texture.height);
    this.drawState.c(this.Texture.width);
    this.drawState.d(this.Texture.height);
   }
  }
 }
 public ImageView(string path, GraphicsContext context) : this(path, null, context)
 {
 }
 /// <summary>
 /// The path goes through context.cta and slash normalisation, then loads at once, so Texture is
 /// ready when the constructor returns.
 /// </summary>
 public ImageView(string path, Canvas canvas, GraphicsContext context)
 {
  this.imageBytes = null;
  this.imageStreamer = null;
  this.header = default(ImageHeader);
  this.bitmapHandle = default(nint);
  this.colorKey = default(ColorKey);
  this.drawState = null;
  this.IsVisible = false;
  this.keepPixels = false;
  this.Texture = null;
  this.RenderTarget = null;
  this.graphics = null;
  this.nativeHandle = default(nint);
  this.ownsRenderTarget = false;
  path = context.cta(path);
  path = path.Replace("\\", "/");
  this.drawState = new Canvas();
  this.graphics = context;
  this.sourcePath = path;
  this.LoadTexture();
 }
 /// <summary>
 /// Passes the path through context.cta twice, keeps option in extraOption and takes its name from
 /// CreateName before loading.
 /// </summary>
 public ImageView(string path, GraphicsContext context, bool linear, bool option)
 {
  this.imageBytes = null;
  this.imageStreamer = null;
  this.header = default(ImageHeader);
  this.bitmapHandle = default(nint);
  this.colorKey = default(ColorKey);
  this.drawState = null;
  this.IsVisible = false;
  this.keepPixels = false;
  this.Texture = null;
  this.RenderTarget = null;
  this.graphics = null;
  this.nativeHandle = default(nint);
  this.ownsRenderTarget = false;
  path = context.cta(path);
  path = context.cta(path);
  this.extraOption = option;
  this.drawState = new Canvas();
  this.name = this.CreateName();
  this.graphics = context;
  this.sourcePath = path;
  this.LoadTexture();
 }
 public ImageView(Canvas source, GraphicsContext context, bool linear) : this(source, context, linear, true)
 {
 }
 public ImageView(Canvas source, GraphicsContext context) : this(source, context, false, true)
 {
 }
 /// <summary>
 /// Copies the source canvas flags, then takes one of two branches. The deferred branch runs when
 /// source.q is positive, when g.b or g.d is set, or when source.a() is zero. It sizes drawState
 /// from the source when source.a() is positive and from graphics.e()/f() otherwise. The other
 /// branch creates a RenderTexture without a depth buffer at the source's size. In both branches
 /// loadStarted is set, so Texture stays null.
 /// </summary>
 public ImageView(Canvas source, GraphicsContext context, bool linear, bool cached)
 {
  this.imageBytes = null;
  this.imageStreamer = null;
  this.header = default(ImageHeader);
  this.bitmapHandle = default(nint);
  this.colorKey = default(ColorKey);
  this.drawState = null;
  this.IsVisible = false;
  this.keepPixels = false;
  this.Texture = null;
  this.RenderTarget = null;
  this.graphics = null;
  this.nativeHandle = default(nint);
  this.ownsRenderTarget = false;
  this.drawState = new Canvas();
  this.name = "NoName";
  this.graphics = context;
  this.drawState.bym = source.bym;
  this.drawState.h = source.h;
  this.drawState.i = source.i;
  this.drawState.j = source.j;
  this.drawState.o = source.o;
  this.drawState.p = source.p;
  this.drawState.e = source.e;
  this.drawState.f = source.f;
  if (source.q > 0 | source.g.b | source.g.d | source.a() == 0)
  {
   this.isDeferred = true;
   if (source.a() > 0)
   {
    this.drawState.a(source.a());
    this.drawState.b(source.b());
   }
   else
   {
    this.drawState.a(this.graphics.e());
    this.drawState.b(this.graphics.f());
   }
   this.drawState.r = false;
   this.loadStarted = true;
   return;
  }
  this.drawState.a(source.a());
  this.drawState.b(source.b());
  this.drawState.byn = true;
  this.ownsRenderTarget = true;
  this.loadStarted = true;
  this.RenderTarget = new RenderTexture(source.a(), source.b(), 0);
  // The active target is saved and restored so that GL.Clear wipes only the new RenderTexture to
  // transparent and later rendering goes where it did before.
  RenderTexture active = RenderTexture.active;
  RenderTexture.active = this.RenderTarget;
  GL.Clear(true, true, UnityEngine.Color.clear);
  RenderTexture.active = active;
 }
 public void DrawAt(int x, int y)
 {
  this.DrawAtOpacity(x, y, 255);
 }
 public void DrawAtOpacity(int x, int y, byte opacity)
 {
  this.DrawScaledTinted(x, y, Convert.ToDouble(1), opacity);
 }
 public void DrawRegion(Rect dest, Rect source, byte opacity)
 {
  this.DrawRegionFull(dest, source, opacity, 255, 255, 255, 0.0, false);
 }
 public void DrawRegionTinted(Rect dest, Rect source, byte opacity, byte red, byte green, byte blue)
 {
  this.DrawRegionFull(dest, source, opacity, red, green, blue, 0.0, false);
 }
 public void DrawRegionF(RectangleF dest, RectangleF source, byte opacity)
 {
  this.DrawRegion(new Rect(dest.X, dest.Y, dest.Width, dest.Height), new Rect(source.X, source.Y, source.Width, source.Height), opacity);
 }
 public void DrawRegionFMixed(RectangleF dest, Rectangle source, byte opacity, byte red, byte green, byte blue, double rotation, bool centered)
 {
  if (centered)
  {
   // Moves dest so the given point becomes its centre, e.g. (100,50,40,20) becomes (80,40,40,20).
   dest = new RectangleF(dest.X - dest.Width / 2f, dest.Y - dest.Height / 2f, dest.Width, dest.Height);
  }
  this.DrawRegionFull(new Rect(dest.X, dest.Y, dest.Width, dest.Height), new Rect((float)source.X, (float)source.Y, (float)source.Width, (float)source.Height), opacity, red, green, blue, rotation, centered);
 }
 /// <summary>
 /// Drawing happens only when graphics.csx() allows it. A negative source offset moves the position
 /// back by the same amount and clamps the source to zero, e.g. source.x -5 gives position.X -= 5
 /// and source.x 0. A source wider than the image grows the draw size by the excess and clamps the
 /// source width, e.g. 120 on a 100-wide image adds 20 to size.Width and sets the source width to
 /// 100.
 /// </summary>
 public void DrawRegionFull(Rect dest, Rect source, byte opacity, byte red, byte green, byte blue, double rotation, bool centered)
 {
  if (this.graphics.csx())
  {
   this.graphics.n = true;
   opacity = this.graphics.a(opacity);
   SizeF size = this.graphics.a(new SizeF(dest.width, dest.height));
   if (this.drawState.h & !this.graphics.byr)
   {
    size.Height = 0f - size.Height;
    dest.y += dest.height;
   }
   if (this.graphics.byr)
   {
    // When graphics.byr is set, y is mirrored against graphics.f() and the height is negated
    // instead of applying the drawState.h flip.
    dest.y = this.graphics.f() - dest.y;
    size.Height = 0f - size.Height;
   }
   if (this.drawState.i)
   {
    size.Width = 0f - size.Width;
    dest.x += dest.width;
   }
   PointF position = this.graphics.a(new PointF(dest.x, dest.y), new SizeF(dest.width, dest.height));
   if (source.x < 0)
   {
    position.X -= Math.Abs(source.x);
    source.x = 0;
   }
   if (source.y < 0)
   {
    position.Y -= Math.Abs(source.y);
    source.y = 0;
   }
   if (source.width > this.GetWidth())
   {
    size.Width += source.width - this.GetWidth();
    source.width = (float)this.GetWidth();
   }
   if (source.height > this.GetHeight())
   {
    size.Height += source.height - this.GetHeight();
    source.height = (float)this.GetHeight();
   }
   // Each constructor path sets at most one of RenderTarget and Texture, so both are passed and
   // graphics.b receives whichever the view holds.
   this.graphics.b(this.RenderTarget, source, size, position, ColorUtil.a((int)opacity, (int)red, (int)green, (int)blue), this.drawState);
   this.graphics.b(this.Texture, source, size, position, ColorUtil.a((int)opacity, (int)red, (int)green, (int)blue), this.drawState);
  }
 }
 /// <summary>
 /// Applies the same flips as DrawRegionFull, but without the csx gate or source clamping, then
 /// draws Texture through graphics.a with a zero origin and a zero quaternion.
 /// </summary>
 public void DrawTransformed(Rect dest, Rect source, byte opacity, byte red, byte green, byte blue, double rotation, bool centered)
 {
  SizeF size = this.graphics.a(new SizeF(dest.width, dest.height));
  if (this.drawState.h & !this.graphics.byr)
  {
   size.Height = 0f - size.Height;
   dest.y += dest.height;
  }
  if (this.graphics.byr)
  {
   dest.y = this.graphics.f() - dest.y;
   size.Height = 0f - size.Height;
  }
  if (this.drawState.i)
  {
   size.Width = 0f - size.Width;
   dest.x += dest.width;
  }
  PointF position = this.graphics.a(new PointF(dest.x, dest.y), new SizeF(dest.width, dest.height));
  this.graphics.a(this.Texture, source, size, new PointF(0f, 0f), new UnityEngine.Quaternion(0f, 0f, 0f, 0f), position, ColorUtil.a((int)opacity, (int)red, (int)green, (int)blue), this.drawState);
 }
 public void DrawRectF(RectangleF dest, byte opacity)
 {
  this.DrawIntoRect(new Rect(dest.X, dest.Y, dest.Width, dest.Height), opacity);
 }
 public void DrawIntoRect(Rect dest, byte opacity)
 {
  Rect source = new Rect(0f, 0f, (float)this.GetWidth(), (float)this.GetHeight());
  this.DrawRegion(dest, source, opacity);
 }
 /// <summary>
 /// With zero rotation, (x, y) is the centre: a 100x50 image at scale 2 drawn at (300,200) gets
 /// dest (200,150,200,100). With non-zero rotation, (x, y) is the top-left corner.
 /// </summary>
 public void DrawScaled(float x, float y, double scale, float rotation, byte opacity)
 {
  Rect dest = default(Rect);
  dest.width = Convert.ToSingle((double)this.GetWidth() * scale);
  dest.height = Convert.ToSingle((double)this.GetHeight() * scale);
  if (rotation != 0f)
  {
   dest.x = x;
   dest.y = y;
  }
  else
  {
   dest.x = x - dest.width / 2f;
   dest.y = y - dest.height / 2f;
  }
  Rect source = new Rect(0f, 0f, (float)this.GetWidth(), (float)this.GetHeight());
  this.DrawRegionFull(dest, source, opacity, 255, 255, 255, (double)rotation, false);
 }
 public void DrawScaledTinted(int x, int y, double scale, byte opacity)
 {
  // When more than 1000 ms have passed since graphics.h was last stamped, graphics.i is set 2000
  // ms in the past before graphics.h is stamped again.
  int elapsed = Environment.TickCount - this.graphics.h;
  if ((long)elapsed > 1000L)
  {
   this.graphics.i = Environment.TickCount - 2000;
  }
  this.graphics.h = Environment.TickCount;
  if (this.graphics.csx())
  {
   this.graphics.n = true;
   opacity = this.graphics.a(opacity);
   SizeF size = this.graphics.a(new SizeF((float)this.frameWidth, (float)this.frameHeight));
   if (this.drawState.h)
   {
    size.Height = 0f - size.Height;
    y += this.frameHeight;
   }
   if (this.drawState.i)
   {
    size.Width = 0f - size.Width;
    x += this.frameWidth;
   }
   PointF position = this.graphics.a(new PointF((float)x, (float)y), new SizeF((float)this.frameWidth, (float)this.frameHeight));
   Rect source = new Rect(0f, 0f, (float)this.frameWidth, (float)this.frameHeight);
   // Scaling keeps the centre fixed: a 100x50 size at scale 1.5 becomes 150x75, and the position
   // moves back by (25, 12.5).
   if (scale != 1.0)
   {
    SizeF scaled = size;
    scaled.Width = Convert.ToSingle((double)scaled.Width * scale);
    scaled.Height = Convert.ToSingle((double)scaled.Height * scale);
    float offsetX = (scaled.Width - size.Width) / 2f;
    float offsetY = (scaled.Height - size.Height) / 2f;
    position.X -= offsetX;
    position.Y -= offsetY;
    size.Width = scaled.Width;
    size.Height = scaled.Height;
   }
   if (!this.graphics.r)
   {
    // The RenderTarget is drawn with the full drawState size as its source, while Texture uses the
    // frame rectangle.
    this.graphics.b(this.RenderTarget, new Rect(0f, 0f, (float)this.drawState.a(), (float)this.drawState.b()), size, position, ColorUtil.a((int)opacity, 255, 255, 255), this.drawState);
    this.graphics.b(this.Texture, source, size, position, ColorUtil.a((int)opacity, 255, 255, 255), this.drawState);
   }
  }
 }
 public void ValidateTexture(int index)
 {
 }
 public int GetWidth()
 {
  return this.GetFrameWidth();
 }
 public int GetHeight()
 {
  return this.GetFrameHeight();
 }
 /// <summary>
 /// Each release step has its own try block and clears its field, so one failing step does not stop
 /// the rest, and a repeated call skips whatever is already released.
 /// </summary>
 public void ReleaseResources()
 {
  if (this.imageStreamer != null)
  {
   try
   {
    this.imageStreamer.Release();
   }
   catch (Exception ex)
   {
    ErrorLog.a(ex);
    ErrorLog.a();
   }
   this.imageStreamer = null;
  }
  if (!(this.bitmapHandle == default(nint)))
  {
   try
   {
    ImageView.DeleteObject(this.bitmapHandle);
    this.bitmapHandle = default(nint);
   }
   catch (Exception ex)
   {
    ErrorLog.a(ex);
    ErrorLog.a();
   }
  }
  try
  {
   if (this.Texture != null)
   {
    try
    {
     UnityEngine.Object.DestroyImmediate(this.Texture);
    }
    catch (Exception ex)
    {
     ErrorLog.a(ex);
     ErrorLog.a();
    }
    this.Texture = null;
   }
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   ErrorLog.a();
  }
  try
  {
   if (this.RenderTarget != null)
   {
    try
    {
     UnityEngine.Object.DestroyImmediate(this.RenderTarget);
    }
    catch (Exception ex)
    {
     ErrorLog.a(ex);
     ErrorLog.a();
    }
    this.RenderTarget = null;
   }
  }
  catch (Exception ex)
  {
   ErrorLog.a(ex);
   ErrorLog.a();
  }
  if (this.drawState != null)
  {
   // drawState.g is reset before the canvas reference is dropped.
   this.drawState.g = default(Canvas.ama);
   this.drawState = null;
  }
 }
 public void ProcessHandle(nint handle)
 {
 }
 public void SetStyle(int index, ColorKey key)
 {
  this.colorKey = key;
 }
 /// <summary>
 /// Draws target, not this view, at (x, y), and only when this view is deferred.
 /// </summary>
 public void DrawOn(int x, int y, ImageView target, int index)
 {
  if (this.isDeferred)
  {
   target.DrawAt(x, y);
  }
 }
 public void DrawRegionFTinted(RectangleF dest, RectangleF source, byte opacity, byte red, byte green, byte blue)
 {
  this.DrawRegionTinted(new Rect(dest.X, dest.Y, dest.Width, dest.Height), new Rect(source.X, source.Y, source.Width, source.Height), opacity, red, green, blue);
 }
 public void DrawViewF(RectangleF dest, ImageView view, int index)
 {
  this.DrawView(new Rect(dest.X, dest.Y, dest.Width, dest.Height), view, index);
 }
 public void DrawViewFRegion(RectangleF dest, ImageView view, Rectangle source, int index)
 {
  this.DrawViewRegion(new Rect(dest.X, dest.Y, dest.Width, dest.Height), view, new Rect((float)source.X, (float)source.Y, (float)source.Width, (float)source.Height), index);
 }
 public void DrawView(Rect dest, ImageView view, int index)
 {
  if (this.isDeferred)
  {
   view.DrawRegion(dest, new Rect(0f, 0f, (float)view.GetWidth(), (float)view.GetHeight()), 255);
  }
 }
 public void DrawViewRegion(Rect dest, ImageView view, Rect source, int index)
 {
  if (this.isDeferred)
  {
   view.DrawRegion(dest, source, 255);
  }
 }
 /// <summary>
 /// isSuspended changes only when graphics.csx() allows it; Resume clears it unconditionally.
 /// </summary>
 public void Suspend()
 {
  if (this.graphics.csx())
  {
   this.graphics.n = true;
   if (!this.isSuspended)
   {
    this.isSuspended = true;
   }
  }
 }
 public void SuspendNow()
 {
  this.Suspend();
 }
 public void Resume()
 {
  if (this.isSuspended)
  {
   this.isSuspended = false;
  }
 }
 ~ImageView()
 {
 }
 /// <summary>
 /// Never returns less than 1, e.g. when graphics.q is 0 the result is 1; SetSampleCount likewise
 /// stores 1 for any count below 1.
 /// </summary>
 public int GetSampleCount()
 {
  int result;
  if (this.graphics.q < 1)
  {
   result = 1;
  }
  else
  {
   result = this.graphics.q;
  }
  return result;
 }
 public void SetSampleCount(int count)
 {
  this.graphics.q = count;
  if (count < 1)
  {
   this.graphics.q = 1;
  }
 }
 public RenderTexture GetRenderTarget()
 {
  return this.RenderTarget;
 }
 public RenderTexture GetRenderTextureOutput()
 {
  return this.RenderTarget;
 }
 public ImageView(Bitmap bitmap, GraphicsContext context) : this(bitmap, null, context)
 {
 }
 /// <summary>
 /// Saves the bitmap as a PNG named d2dtmp.png in the temp directory, so every call overwrites the
 /// same file. It then loads that file through the same sourcePath path as the file constructors.
 /// </summary>
 public ImageView(Bitmap bitmap, Canvas canvas, GraphicsContext context)
 {
  this.imageBytes = null;
  this.imageStreamer = null;
  this.header = default(ImageHeader);
  this.bitmapHandle = default(nint);
  this.colorKey = default(ColorKey);
  this.drawState = null;
  this.IsVisible = false;
  this.keepPixels = false;
  this.Texture = null;
  this.RenderTarget = null;
  this.graphics = null;
  this.nativeHandle = default(nint);
  this.ownsRenderTarget = false;
  string tempPath = Path.GetTempPath();
  if (StringUtil.a(PathUtil.a(tempPath, 1), "\\", false) == 0 | StringUtil.a(PathUtil.a(tempPath, 1), "/", false) == 0)
  {
   // tempPath is conditionally shortened before the backslash and file name are appended; the
   // slashes are normalised afterwards.
   tempPath = PathUtil.a(tempPath, 1, PathUtil.b(tempPath) - 1);
  }
  bitmap.Save(tempPath + "\\d2dtmp.png", ImageFormat.Png);
  string filePath = tempPath + "\\d2dtmp.png";
  filePath = filePath.Replace("\\", "/");
  this.drawState = new Canvas();
  this.graphics = context;
  this.sourcePath = filePath;
  this.LoadTexture();
 }
 /// <summary>
 /// GetWidth and GetHeight delegate here, so they report whatever LoadTexture or the Canvas
 /// constructor stored in drawState.
 /// </summary>
 public int GetFrameWidth()
 {
  return this.drawState.a();
 }
 public int GetFrameHeight()
 {
  return this.drawState.b();
 }
}

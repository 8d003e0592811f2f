// Stand-in for SharpDX.Direct3D9 (Direct3D 9, a part of Windows that Mono on Linux lacks). A plain renderer:
// surfaces and textures are bitmaps, a Device draws into its render target with System.Drawing (clears, filled
// rectangles, sprites, text) and Present paints the back buffer into the window whose handle the Device was
// created on, so a screenshot shows the screen. Depth, lighting and cull states are kept and have no effect.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    public enum Cull { Clockwise = 1, Counterclockwise = 2 }
    public enum RenderState { Lighting, Ambient }
    public enum DeviceType { Hardware }
    [Flags] public enum CreateFlags { HardwareVertexProcessing = 1, SoftwareVertexProcessing = 2 }
    public enum Usage { None, RenderTarget }
    public enum Format { A8R8G8B8 }
    public enum Pool { Default, Managed }
    [Flags] public enum SpriteFlags { None = 0, AlphaBlend = 1 }
    [Flags] public enum FontDrawFlags { Left = 0, Center = 1, Right = 2, VerticalCenter = 4, Bottom = 8, WordBreak = 16, NoClip = 32 }

    public class AdapterDetails
    {
        public string Description;
    }

    public class AdapterInformation
    {
        public AdapterDetails Details = new AdapterDetails();
    }

    /// <summary>The adapters: one for each screen, described by the screen's device name.</summary>
    public class Direct3D : IDisposable
    {
        public AdapterInformation[] Adapters
        {
            get
            {
                List<AdapterInformation> adapters = new List<AdapterInformation>();
                foreach (Screen screen in Screen.AllScreens)
                {
                    AdapterInformation adapter = new AdapterInformation();
                    adapter.Details.Description = screen.DeviceName;
                    adapters.Add(adapter);
                }
                return adapters.ToArray();
            }
        }

        public void Dispose() { }
    }

    public class PresentParameters
    {
        public int BackBufferWidth, BackBufferHeight;
        public bool Windowed = true;
    }

    public struct SurfaceDescription
    {
        public int Width, Height;
    }

    public class Surface : IDisposable
    {
        internal Bitmap Bitmap;

        internal Surface(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public SurfaceDescription Description
        {
            get { return new SurfaceDescription { Width = Bitmap.Width, Height = Bitmap.Height }; }
        }

        public bool IsDisposed { get; internal set; }

        public void Dispose() { IsDisposed = true; }
    }

    public class Texture : IDisposable
    {
        readonly Surface m_surface;

        public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool)
        {
            m_surface = new Surface(new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb));
        }

        Texture(Bitmap bitmap)
        {
            m_surface = new Surface(bitmap);
        }

        public static Texture FromFile(Device device, string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                return FromStream(device, stream);
            }
        }

        public static Texture FromStream(Device device, Stream stream)
        {
            using (Image image = Image.FromStream(stream))
            {
                return new Texture(new Bitmap(image));
            }
        }

        /// <summary>The only level; drawing into it (as a render target) changes the texture.</summary>
        public Surface GetSurfaceLevel(int level) { return m_surface; }

        public SurfaceDescription GetLevelDescription(int level) { return m_surface.Description; }

        public void Dispose()
        {
            m_surface.Bitmap.Dispose();
            m_surface.IsDisposed = true;
        }
    }

    /// <summary>A shader effect. The stand-in runs no shaders: what is drawn between Begin and End is drawn plainly.</summary>
    public class Effect : IDisposable
    {
        public int Begin() { return 1; }

        public void BeginPass(int pass) { }

        public void EndPass() { }

        public void End() { }

        public void Dispose() { }
    }

    public class Device : IDisposable
    {
        readonly Control m_window;
        Surface m_backBuffer;
        Surface m_renderTarget;
        Bitmap m_shown;
        readonly Dictionary<RenderState, int> m_states = new Dictionary<RenderState, int>();
        readonly Dictionary<int, bool> m_lights = new Dictionary<int, bool>();

        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
            m_window = Control.FromHandle(controlHandle);
            if (m_window != null)
            {
                m_window.Paint += PaintWindow;
            }
            Reset(presentParameters);
        }

        /// <summary>A new back buffer of the given size (else the window's), which becomes the render target.</summary>
        public void Reset(params PresentParameters[] presentParameters)
        {
            PresentParameters parameters = presentParameters.Length > 0 ? presentParameters[0] : new PresentParameters();
            Size size = m_window != null ? m_window.ClientSize : new Size(640, 480);
            int width = parameters.BackBufferWidth > 0 ? parameters.BackBufferWidth : Math.Max(size.Width, 1);
            int height = parameters.BackBufferHeight > 0 ? parameters.BackBufferHeight : Math.Max(size.Height, 1);
            m_backBuffer = new Surface(new Bitmap(width, height, PixelFormat.Format32bppArgb));
            m_renderTarget = m_backBuffer;
            // A full-screen device takes the screen: its window starts at the screen's origin (the program maps the
            // mouse pointer's screen position onto the frame so).
            if (!parameters.Windowed && m_window is Form form)
            {
                form.Location = Point.Empty;
            }
        }

        public Surface GetRenderTarget(int index) { return m_renderTarget; }

        public void SetRenderTarget(int index, Surface surface) { m_renderTarget = surface ?? m_backBuffer; }

        internal Graphics TargetGraphics()
        {
            Graphics graphics = Graphics.FromImage(m_renderTarget.Bitmap);
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
            return graphics;
        }

        internal static Color ToColor(RawColorBGRA color) { return Color.FromArgb(color.A, color.R, color.G, color.B); }

        internal static Rectangle ToRectangle(RawRectangle rectangle)
        {
            return Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
        }

        /// <summary>Fills the render target with the colour (the depth and stencil buffers don't exist).</summary>
        public void Clear(ClearFlags flags, RawColorBGRA color, float z, int stencil)
        {
            if ((flags & ClearFlags.Target) != 0)
            {
                using (Graphics graphics = Graphics.FromImage(m_renderTarget.Bitmap))
                {
                    graphics.Clear(ToColor(color));
                }
            }
        }

        /// <summary>Fills a rectangle of the surface (all of it when none is given), replacing what is there.</summary>
        public void ColorFill(Surface surface, RawRectangle? rectangle, RawColorBGRA color)
        {
            using (Graphics graphics = Graphics.FromImage(surface.Bitmap))
            using (SolidBrush brush = new SolidBrush(ToColor(color)))
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.FillRectangle(brush, rectangle.HasValue ? ToRectangle(rectangle.Value) : new Rectangle(Point.Empty, surface.Bitmap.Size));
            }
        }

        public void BeginScene() { }

        public void EndScene() { }

        /// <summary>
        /// Shows the back buffer in the window, stretched to its client area. A screen is opaque: the back buffer
        /// is laid over black, and the window keeps that frame for its repaints.
        /// </summary>
        public void Present()
        {
            Bitmap image = m_backBuffer.Bitmap;
            if (m_shown == null || m_shown.Size != image.Size)
            {
                m_shown?.Dispose();
                m_shown = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            }
            using (Graphics graphics = Graphics.FromImage(m_shown))
            {
                graphics.Clear(Color.Black);
                graphics.DrawImageUnscaled(image, 0, 0);
            }
            if (m_window != null && m_window.IsHandleCreated && m_window.Visible)
            {
                using (Graphics graphics = m_window.CreateGraphics())
                {
                    graphics.DrawImage(m_shown, m_window.ClientRectangle);
                }
            }
        }

        void PaintWindow(object sender, PaintEventArgs e)
        {
            if (m_shown != null)
            {
                e.Graphics.DrawImage(m_shown, m_window.ClientRectangle);
            }
        }

        public void SetRenderState(RenderState state, bool enable) { m_states[state] = enable ? 1 : 0; }

        public void SetRenderState(RenderState state, int value) { m_states[state] = value; }

        public void EnableLight(int index, bool enable) { m_lights[index] = enable; }

        public void Dispose()
        {
            if (m_window != null)
            {
                m_window.Paint -= PaintWindow;
            }
        }
    }

    /// <summary>Draws textures into the device's render target, tinted and faded by the colour given.</summary>
    public class Sprite : IDisposable
    {
        readonly Device m_device;

        public RawMatrix Transform = new RawMatrix { M11 = 1, M22 = 1 };

        public Sprite(Device device)
        {
            m_device = device;
        }

        public void Begin(SpriteFlags flags) { }

        public void End() { }

        /// <summary>
        /// Draws the source part of the texture (all of it when none is given) with its centre point at the position,
        /// then scaled and moved by Transform.
        /// </summary>
        public void Draw(Texture texture, RawColorBGRA color, RawRectangle? sourceRectangle = null, RawVector3? center = null, RawVector3? position = null)
        {
            Bitmap image = texture.GetSurfaceLevel(0).Bitmap;
            Rectangle source = sourceRectangle.HasValue ? Device.ToRectangle(sourceRectangle.Value) : new Rectangle(Point.Empty, image.Size);
            float x = (position.HasValue ? position.Value.X : 0) - (center.HasValue ? center.Value.X : 0);
            float y = (position.HasValue ? position.Value.Y : 0) - (center.HasValue ? center.Value.Y : 0);
            // The transform only scales and moves, so the part lands in a rectangle (libgdiplus draws the whole image,
            // not the part, into a parallelogram of points).
            RectangleF target = new RectangleF(x * Transform.M11 + Transform.M41, y * Transform.M22 + Transform.M42,
                source.Width * Transform.M11, source.Height * Transform.M22);
            using (Graphics graphics = m_device.TargetGraphics())
            using (ImageAttributes tint = new ImageAttributes())
            {
                if (color.R == 255 && color.G == 255 && color.B == 255 && color.A == 255)
                {
                    graphics.DrawImage(image, target, source, GraphicsUnit.Pixel);
                    return;
                }
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix00 = color.R / 255f;
                matrix.Matrix11 = color.G / 255f;
                matrix.Matrix22 = color.B / 255f;
                matrix.Matrix33 = color.A / 255f;
                tint.SetColorMatrix(matrix);
                graphics.DrawImage(image, Rectangle.Round(target), source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, tint);
            }
        }

        public void Dispose() { }
    }

    /// <summary>Text in a System.Drawing font, drawn into the device's render target.</summary>
    public class Font : IDisposable
    {
        readonly Device m_device;
        readonly System.Drawing.Font m_font;

        public Font(Device device, System.Drawing.Font font)
        {
            m_device = device;
            m_font = font;
        }

        /// <summary>Draws the text in the rectangle as the flags place it; returns the height of the text.</summary>
        public int DrawText(Sprite sprite, string text, RawRectangle rectangle, FontDrawFlags flags, RawColorBGRA color)
        {
            using (Graphics graphics = m_device.TargetGraphics())
            using (SolidBrush brush = new SolidBrush(Device.ToColor(color)))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = (flags & FontDrawFlags.Center) != 0 ? StringAlignment.Center : (flags & FontDrawFlags.Right) != 0 ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = (flags & FontDrawFlags.VerticalCenter) != 0 ? StringAlignment.Center : (flags & FontDrawFlags.Bottom) != 0 ? StringAlignment.Far : StringAlignment.Near;
                if ((flags & FontDrawFlags.WordBreak) == 0)
                {
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                }
                if ((flags & FontDrawFlags.NoClip) != 0)
                {
                    format.FormatFlags |= StringFormatFlags.NoClip;
                }
                Rectangle bounds = Device.ToRectangle(rectangle);
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                graphics.DrawString(text, m_font, brush, bounds, format);
                return (int)Math.Ceiling(graphics.MeasureString(text, m_font, bounds.Width, format).Height);
            }
        }

        public void Dispose() { }
    }
}

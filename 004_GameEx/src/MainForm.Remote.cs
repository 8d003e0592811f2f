using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// The phone / web remote ([GameExTender] Enabled): the listener thread gm and what HandleRequest (MainForm.WebRequest.cs) calls.
public partial class MainForm
{
    /// <summary>
    /// The listener thread: each HTTP request on [GameExTender] IPADDRESS:port ("GET /page?query HTTP/1.1") goes to
    /// HandleRequest on the thread pool; width and height of the remote's images come from the query.
    /// </summary>
    private void gm()
    {
        try
        {
            var listener = new TcpListener(IPAddress.Parse(aub), auc);
            listener.Start();
            FileHelper.e("GameExtender listening on " + aub + ":" + auc);
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                var buffer = new byte[8192];
                string request = "";
                while (!request.Contains("\r\n\r\n") && request.Length < 65536)
                {
                    int read = socket.Receive(buffer);
                    if (read <= 0) break;
                    request += Encoding.ASCII.GetString(buffer, 0, read);
                }
                string[] line = request.Split('\r', '\n')[0].Split(' ');
                if (line.Length < 3)
                {
                    socket.Close();
                    continue;
                }
                string[] target = line[1].TrimStart('/').Split(new[] { '?' }, 2);
                string query = target.Length > 1 ? target[1] : "";
                int width = ha(query, "width", 320), height = ha(query, "height", 240);
                ThreadPool.QueueUserWorkItem(HandleRequest, new RequestState
                {
                    a = socket, b = request, c = target[0], d = query, e = width, f = height,
                    g = ha(query, "cwidth", width), h = ha(query, "cheight", height), i = line[2]
                });
            }
        }
        catch (Exception ex)
        {
            FileHelper.h("GameExtender Server stopped: " + ex.Message);
        }
    }

    /// <summary>A value of the request's query ("a=1&amp;b=2"), as sent; the default when it is not there.</summary>
    private string gz(string query, string name, string defaultValue)
    {
        foreach (string pair in (query ?? "").Split('&'))
        {
            string[] parts = pair.Split(new[] { '=' }, 2);
            if (parts.Length == 2 && string.Equals(parts[0], name, StringComparison.OrdinalIgnoreCase)) return parts[1];
        }
        return defaultValue;
    }

    private int ha(string query, string name, int defaultValue) => int.TryParse(gz(query, name, ""), out int value) ? value : defaultValue;

    /// <summary>A form-encoded value's blanks ('+'); getdirlisting then unescapes it (StringUtil.y).</summary>
    private string gv(string text) => text.Replace('+', ' ');

    private bool gk(string directory) => Directory.Exists(directory);

    /// <summary>"getinfo" and the answer to a command: the caption of the selected entry.</summary>
    private string hb(string request) => AppState.oq >= 0 && AppState.oq <= StringUtil.bl(GameList.i) ? GameList.i[AppState.oq].e ?? "" : "";

    private void le(string message, bool flag) => ld(message);

    private string gy(string path)
    {
        switch (Path.GetExtension(path).ToLowerInvariant())
        {
            case ".htm": case ".html": return "text/html";
            case ".css": return "text/css";
            case ".js": return "application/javascript";
            case ".png": return "image/png";
            case ".jpg": case ".jpeg": return "image/jpeg";
            case ".gif": return "image/gif";
            default: return "application/octet-stream";
        }
    }

    private void gr(Socket socket, string httpVersion, string contentType, int length, string status) =>
        gs(socket, httpVersion + status + "\r\nServer: GameEx\r\nContent-Type: " + contentType + "\r\nContent-Length: " + length + "\r\nConnection: close\r\n\r\n");

    private void gs(Socket socket, string text) => gt(socket, Encoding.ASCII.GetBytes(text));

    private void gt(Socket socket, byte[] bytes) => socket.Send(bytes);

    /// <summary>A remote button drawn at point; its area "left x top x right x bottom x name" for the image map.</summary>
    private string ml(Graphics graphics, Image image, Point point, string name)
    {
        graphics.DrawImage(image, point);
        return point.X + "x" + point.Y + "x" + (point.X + image.Width) + "x" + (point.Y + image.Height) + "x" + name;
    }

    /// <summary>A button of the remote: the text centred on a grey face, the font scaled to the button.</summary>
    private Bitmap mk(string text, ref Font font, int width, int height)
    {
        var bitmap = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
        using (var graphics = Graphics.FromImage(bitmap))
        using (var scaled = new Font(font.FontFamily, Math.Max(height * 0.6f, 1f), font.Style, GraphicsUnit.Pixel))
        {
            graphics.Clear(Color.DimGray);
            graphics.DrawRectangle(Pens.White, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
            var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            graphics.DrawString(text, scaled, Brushes.White, new RectangleF(0, 0, bitmap.Width, bitmap.Height), format);
        }
        return bitmap;
    }

    /// <summary>
    /// The remote's image of the list: the selected entry's snap (when one is shown) over the rows around the
    /// selection, the selected row marked; with controls, the lower part is left for the buttons.
    /// </summary>
    private Bitmap hc(int width, int height, string caption, bool withControls)
    {
        var bitmap = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
        using (var graphics = Graphics.FromImage(bitmap))
        using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(height / 16f, 6f), GraphicsUnit.Pixel))
        {
            graphics.Clear(Color.Black);
            int listHeight = withControls ? height - 2 * width / 13 - 6 : height, top = 0;
            string snap = BackgroundImages.cu;
            if (HasText(snap) && File.Exists(snap))
            {
                using (var image = Image.FromFile(snap)) graphics.DrawImage(image, 0, 0, width, listHeight / 2);
                top = listHeight / 2;
            }
            int rows = Math.Max((listHeight - top) / font.Height, 1);
            for (int row = 0, index = Math.Max(AppState.oq - rows / 2, 1); row < rows && index <= AppState.oo && index <= StringUtil.bl(GameList.i); row++, index++)
            {
                if (index == AppState.oq) graphics.FillRectangle(Brushes.SteelBlue, 0, top + row * font.Height, width, font.Height);
                graphics.DrawString(GameList.i[index].e ?? "", font, Brushes.White, 2, top + row * font.Height);
            }
        }
        return bitmap;
    }
}

// Stand-in for the online services 004's front end downloads from and uploads to (the theme repository, the update
// files, the store's pages and images, the upload and publish services, the weather service, the RSS news and video
// feeds, the YouTube search), which can't be had here: an HTTP server on 127.0.0.1 answering from the files of the
// folder it is given. Usage: OnlineServer.exe <folder> <port>.
// GET /a/b?x=1&y=2 answers the file <folder>/a/b/x=1 when there is one, else <folder>/a/b/<q's value> for a query
// q=... (the city, the search), else <folder>/a/b (a folder: its index.html); else 404. Each request is written to
// the console.
// A POST (or PUT) is answered "OK" and appended to <folder>/posts.log: its path and query, then its body.
using System;
using System.IO;
using System.Net;
using System.Text;

internal static class OnlineServer
{
    private static void Main(string[] args)
    {
        string folder = Path.GetFullPath(args[0]);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
        listener.Start();
        Console.WriteLine("listening");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            byte[] body;
            if (request.HttpMethod == "POST" || request.HttpMethod == "PUT")
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    File.AppendAllText(Path.Combine(folder, "posts.log"), request.Url.PathAndQuery + "\n" + reader.ReadToEnd() + "\n");
                Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
                body = Encoding.ASCII.GetBytes("OK");
            }
            else
            {
                string path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
                string named = Path.Combine(path, Uri.UnescapeDataString(request.Url.Query.TrimStart('?').Split('&')[0]));
                string searched = Path.Combine(path, request.QueryString["q"] ?? "");
                if (Directory.Exists(path)) path = Path.Combine(path, "index.html");
                string file = File.Exists(named) ? named : File.Exists(searched) ? searched : File.Exists(path) ? path : null;
                if (file != null && !file.StartsWith(folder)) file = null;
                Console.WriteLine(request.Url.PathAndQuery + (file == null ? " 404" : " " + file));
                context.Response.StatusCode = file != null ? 200 : 404;
                body = file != null ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}

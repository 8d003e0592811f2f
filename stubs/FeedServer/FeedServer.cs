// Stand-in for the web services 004's front end reads (the weather service, the RSS news and video feeds, the YouTube
// search and playlists), which can't be had here: an HTTP server on 127.0.0.1 that answers each GET from the files of
// the folder it is given. Usage: FeedServer.exe <folder> <port>.
// GET /a/b?q=x answers the file <folder>/a/b/x when there is one (the query's q names it: the city, the search),
// else <folder>/a/b; else 404. Each request is written to the console.
using System;
using System.IO;
using System.Net;
using System.Text;

internal static class FeedServer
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
            string path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
            string named = Path.Combine(path, context.Request.QueryString["q"] ?? "");
            string file = File.Exists(named) ? named : File.Exists(path) ? path : null;
            Console.WriteLine(context.Request.Url.PathAndQuery + (file == null ? " 404" : " " + file));
            byte[] body = file != null && file.StartsWith(folder) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
            context.Response.StatusCode = file != null ? 200 : 404;
            context.Response.ContentType = file != null && file.EndsWith(".json") ? "application/json" : "text/xml";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}

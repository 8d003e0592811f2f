using System.Net.Sockets;

/// <summary>One web remote request handed to MainForm.HandleRequest (MainForm.WebRequest.cs).</summary>
internal sealed class RequestState
{
    public Socket a;
    public string b;
    public string c;
    public string d;
    public int e;
    public int f;
    public int g;
    public int h;
    public string i;
}

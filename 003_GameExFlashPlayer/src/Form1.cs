/*
 * Shows a borderless window that plays the Flash movie named by the first command-line argument:
 * Main stores that path in a static field before creating the form, and the Load handler sizes the
 * form to the primary screen and passes the path to the Flash control.
 */
using System;
using System.Windows.Forms;

namespace GameExFlashPlayer;
public partial class Form1 : Form {
    private static string Filename;
    public Form1()
    {
        Load += new EventHandler(Form1_Load);
        try
        {
            InitializeComponent();
        }
        catch (Exception ex)
        {
            throw;
        }
    }
    [STAThread]
    public static void Main(string[] CmdArgs)
    {
        // With no arguments no window is shown and the program exits.
        if (CmdArgs.Length > 0)
        {
            Filename = CmdArgs[0];
            Application.Run(new Form1());
        }
    }
    private void Form1_Load(object sender, EventArgs e)
    {
        Left = Screen.PrimaryScreen.Bounds.Left;
        Top = Screen.PrimaryScreen.Bounds.Top;
        Width = Screen.PrimaryScreen.Bounds.Width;
        Height = Screen.PrimaryScreen.Bounds.Height;
        try
        {
            // Any error here is swallowed, leaving a full-screen black window.
            Flash.Movie = Filename;
            Flash.Play();
        }
        catch (Exception ex)
        {
        }
    }
}

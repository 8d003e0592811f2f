using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

// Snaps: what CreateSnap (MainForm.CreateSnap.cs) and LaunchGame (MainForm.LaunchGame.cs) call. Nothing in the code starts
// CreateSnap or sets the video-creation mode (CategoryState.e), so only LaunchGame's disc mounting is reached.
public partial class MainForm
{
    /// <summary>A disc image mounted on the virtual drive (ButtonState.e, the drive letters of the ISO support that
    /// Windows installs): no such drive is set up here, so nothing is mounted and the caller logs its message.</summary>
    private bool bl(string imagePath, bool unmount, bool quiet) => false;

    /// <summary>The snap: the screen, the emulator's picture on it, saved to the path in the format given.</summary>
    private void vx(object path, ImageFormat format)
    {
        using (Bitmap shot = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height))
        {
            using (Graphics graphics = Graphics.FromImage(shot))
            {
                graphics.CopyFromScreen(0, 0, 0, 0, shot.Size);
            }
            shot.Save(LocalPath(System.Convert.ToString(path)), format);
        }
    }
}

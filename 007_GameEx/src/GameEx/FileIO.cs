/*
 * Wraps the standard open-file and folder-browser dialogs in Try methods. Each returns true with
 * the chosen path, or false with null when the user cancels, and disposes its dialog after use.
 */
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>The configuration dialog's file and folder pickers; false when cancelled.</summary>
    class FileIO
    {
        public static bool TryGetExe(IWin32Window owner, out string fileName)
        {
            return TryGetFile(owner, "Programs (*.exe)|*.exe|All files (*.*)|*.*", null, out fileName);
        }

        /// <summary>
        /// The folder only sets where the dialog opens. The result is the bare file name, e.g.
        /// choosing C:\Samples\coin.wav gives coin.wav.
        /// </summary>
        public static bool TryGetWav(IWin32Window owner, string folder, out string fileName)
        {
            bool ok = TryGetFile(owner, "Samples (*.wav)|*.wav", folder, out fileName);
            if (ok)
                fileName = System.IO.Path.GetFileName(fileName);
            return ok;
        }

        public static bool TryGetFolder(IWin32Window owner, out string folder)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                folder = dialog.ShowDialog(owner) == DialogResult.OK ? dialog.SelectedPath : null;
                return folder != null;
            }
        }

        /// <summary>
        /// A null folder leaves InitialDirectory unset, so the dialog opens in its own default
        /// place.
        /// </summary>
        private static bool TryGetFile(IWin32Window owner, string filter, string folder, out string fileName)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter, InitialDirectory = folder })
            {
                fileName = dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
                return fileName != null;
            }
        }
    }
}

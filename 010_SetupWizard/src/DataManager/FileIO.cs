/*
 * Two helpers for file locations: the fixed temp folder that downloads land in, and a folder
 * picker that reports whether the user confirmed a choice.
 */
using System.IO;
using System.Windows.Forms;

namespace DataManager
{
    public class FileIO
    {
        public static string GetTempFolder()
        {
            // Only builds the path; frmDownload creates the folder before it downloads into it.
            return Path.Combine(Path.GetTempPath(), "GameEx");
        }

        public static bool TrySelectFolder(IWin32Window owner, string startFolder, ref string selectedFolder)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = startFolder;

                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    // On cancel, selectedFolder keeps whatever the caller passed in.
                    return false;
                }

                selectedFolder = dialog.SelectedPath;
                return true;
            }
        }
    }
}

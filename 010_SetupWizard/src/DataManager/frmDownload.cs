/*
 * Modal progress dialog that works through a list of repository files one at a time. Showing the
 * form starts a chain: DownloadNext begins an asynchronous download, and the completion handler
 * unpacks and records that file before calling DownloadNext again. Because of this, m_index always
 * names the file in flight. A file whose download can't start, fails, or doesn't unpack is skipped
 * and left out of CompletedList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace DataManager
{
    /// <summary>
    /// Downloads each file into its DestinationFolder, unpacks it into its ExtractionFolder with
    /// 7-Zip and records it in RepositoryList.ini, showing the progress.
    /// </summary>
    public class frmDownload : Form
    {
        List<FileNode> m_fileNodeList;
        bool m_closeWhenDone;
        /// <summary>
        /// Starts before the first file, because DownloadNext increments it before reading.
        /// </summary>
        int m_index = -1;
        ProgressBar m_progressBar = new ProgressBar { Dock = DockStyle.Bottom };
        Label m_label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public frmDownload(List<FileNode> fileNodeList, bool closeWhenDone)
        {
            m_fileNodeList = fileNodeList;
            m_closeWhenDone = closeWhenDone;
            Text = "Download";
            ClientSize = new System.Drawing.Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(m_label);
            Controls.Add(m_progressBar);
            // Waiting for Shown lets the dialog appear before the first download starts.
            Shown += delegate { DownloadNext(); };
        }

        /// <summary>The files that were downloaded and unpacked.</summary>
        public List<FileNode> CompletedList = new List<FileNode>();

        void DownloadNext()
        {
            if (++m_index >= m_fileNodeList.Count)
            {
                m_label.Text = "Done";

                if (m_closeWhenDone)
                {
                    // Setting DialogResult closes the modal dialog; otherwise the dialog stays
                    // open showing "Done".
                    DialogResult = DialogResult.OK;
                }

                return;
            }

            FileNode node = m_fileNodeList[m_index];
            m_label.Text = string.Format("Downloading {0}...", node.Name);
            m_progressBar.Value = 0;
            // WebClient does not create the target folder.
            Directory.CreateDirectory(node.DestinationFolder);

            if (!GXORepository.TryDownloadFile(node.Url, GetFileName(node), OnProgressChanged, OnDownloadCompleted))
            {
                // An empty or bad address makes TryDownloadFile return false, so this moves
                // straight on to the next file.
                DownloadNext();
            }
        }

        static string GetFileName(FileNode node)
        {
            Uri uri = new Uri(node.Url);
            // A fallback address ending in list.xml?file=12 has a query, so the file is saved as
            // the node's Id plus ".zip"; a plain address ending in /arcade.zip keeps the name
            // arcade.zip.
            string name = string.IsNullOrEmpty(uri.Query) ? Path.GetFileName(uri.LocalPath) : node.Id + ".zip";
            return Path.Combine(node.DestinationFolder, name);
        }

        void OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            m_progressBar.Value = e.ProgressPercentage;
        }

        void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // This is still the current file, because the next download only starts after this
            // handler has run.
            FileNode node = m_fileNodeList[m_index];

            if (e.Error != null)
            {
                LogFile.WriteLine("frmDownload", "OnDownloadCompleted", e.Error.Message, e.Error.StackTrace);
            }
            else if (TryExtract(GetFileName(node), node.ExtractionFolder))
            {
                // Only files that unpacked are recorded, each under a section named by its
                // download id.
                using (IniFile ini = new IniFile(Settings.Files.RepositoryListIni))
                {
                    ini.Write(node.Id, "Name", node.Name);
                    ini.Write(node.Id, "Folder", node.ExtractionFolder);
                    ini.Write(node.Id, "Version", node.Version);
                    ini.Write(node.Id, "Category", node.Category);
                    ini.Write(node.Id, "Author", node.Author);
                    ini.Write(node.Id, "Description", node.Description);
                }

                CompletedList.Add(node);
            }

            DownloadNext();
        }

        /// <summary>7-Zip: the program's own 7za.exe where it ships, else 7za on the path.</summary>
        static bool TryExtract(string archive, string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
                ProcessStartInfo info = new ProcessStartInfo(File.Exists(Settings.Files.ZipExe) ? Settings.Files.ZipExe : "7za",
                    string.Format("x -y \"-o{0}\" \"{1}\"", folder, archive));
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                info.RedirectStandardOutput = true;

                using (Process process = Process.Start(info))
                {
                    // Reading the output to its end before waiting keeps 7-Zip from blocking on a
                    // full output pipe.
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // Exit code 0 means success; any other code, warnings included, counts as
                    // failure.
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("frmDownload", "TryExtract", ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}

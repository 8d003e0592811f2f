using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Xml.Linq;
using Microsoft.Win32;

namespace DataManager
{
    /// <summary>One downloadable file of the repository list.</summary>
    public class FileNode
    {
        public string Id, Name, Url, Size, Version, Category, Author, Description;
        public string DestinationFolder, ExtractionFolder;

        public FileNode Clone()
        {
            return (FileNode)MemberwiseClone();
        }
    }

    /// <summary>
    /// The online repository: its list of downloads (RepositoryList.xml, fetched from the address
    /// in Settings.Urls) and the user's registration.
    /// </summary>
    public class GXORepository
    {
        public static event EventHandler<EventArgs> LoginSuccess;

        /// <summary>download id → its file, from the last list read.</summary>
        static Dictionary<string, FileNode> m_downloads = new Dictionary<string, FileNode>();

        /// <summary>Starts the download; false when it can't start (no address, bad address).</summary>
        public static bool TryDownloadFile(string url, string fileName, DownloadProgressChangedEventHandler progressChanged, AsyncCompletedEventHandler completed)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return false;
                }

                WebClient client = new WebClient();

                if (progressChanged != null)
                {
                    client.DownloadProgressChanged += progressChanged;
                }

                client.DownloadFileCompleted += completed;
                client.DownloadFileCompleted += delegate { client.Dispose(); };
                client.DownloadFileAsync(new Uri(url), fileName);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("GXORepository", "TryDownloadFile", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Reads &lt;repository&gt;&lt;download id name author category&gt;&lt;description/&gt;&lt;version/&gt;&lt;file id size url/&gt;.
        /// A file's address is its url, else the list's address with ?file=&lt;id&gt;.
        /// </summary>
        public static bool TryReadRepositoryXml(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    return false;
                }

                Dictionary<string, FileNode> downloads = new Dictionary<string, FileNode>(StringComparer.OrdinalIgnoreCase);

                foreach (XElement download in XDocument.Load(fileName).Root.Elements("download"))
                {
                    XElement file = download.Element("file");

                    if (file == null)
                    {
                        continue;
                    }

                    FileNode node = new FileNode();
                    node.Id = (string)download.Attribute("id");
                    node.Name = (string)download.Attribute("name");
                    node.Author = (string)download.Attribute("author");
                    node.Category = (string)download.Attribute("category");
                    node.Description = ((string)download.Element("description") ?? string.Empty).Trim();
                    node.Version = ((string)download.Element("version") ?? string.Empty).Trim();
                    node.Size = (string)file.Attribute("size");
                    node.Url = (string)file.Attribute("url") ?? Settings.Urls.DownloadRepoXml + "?file=" + (string)file.Attribute("id");
                    downloads[node.Id] = node;
                }

                m_downloads = downloads;
                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("GXORepository", "TryReadRepositoryXml", ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>A copy of the download's node, so callers can set its folders.</summary>
        public static bool TryGetRepoDownload(string downloadId, ref FileNode fileNode)
        {
            FileNode node;

            if (string.IsNullOrEmpty(downloadId) || !m_downloads.TryGetValue(downloadId, out node))
            {
                return false;
            }

            fileNode = node.Clone();
            return true;
        }

        /// <summary>A database download goes to and unpacks into the given folder.</summary>
        public static bool TryGetDatabaseFileNode(string downloadId, string folder, ref FileNode fileNode)
        {
            if (!TryGetRepoDownload(downloadId, ref fileNode))
            {
                return false;
            }

            fileNode.DestinationFolder = FileIO.GetTempFolder();
            fileNode.ExtractionFolder = folder;
            return true;
        }

        /// <summary>
        /// Signs in with the login the front-end keeps (HKCU\Software\RalveRixOnline U/pass);
        /// raises LoginSuccess when the sign-in service accepts it.
        /// </summary>
        public static bool TryGetRegistrationInfo()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\RalveRixOnline"))
                {
                    string userName = key == null ? null : key.GetValue("U") as string;

                    if (string.IsNullOrEmpty(userName) || !SignInService.SignIn.TryLogin(userName, key.GetValue("pass") as string))
                    {
                        SetupWizard.MyGlobals.VerifyText = "Unregistered";
                        return false;
                    }
                }

                if (LoginSuccess != null)
                {
                    LoginSuccess(null, EventArgs.Empty);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFile.WriteLine("GXORepository", "TryGetRegistrationInfo", ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}

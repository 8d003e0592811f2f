/*
 * Gathers file-system entries from a directory tree and copies one directory tree into another.
 * GetAllFileSystemInfos walks the tree depth-first, returning this level's pattern-matched files
 * and then, for each child directory, that directory (if its name matched) followed by its own
 * results. FileCopy flattens the source tree through getFilesFromDir, rebuilds each file's path
 * relative to the source root under the destination, and copies only files whose destination does
 * not yet exist.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.IO;

namespace ExtThemes
{
    internal static class Module1
    {
        public static bool ExtractBezel = false;
        public static bool ExtractManual = false;
        public static bool Extractdatabase = false;
        public static bool Extractdemo = false;
        public static bool Extractsteam = false;
        public static bool Extractxbmc = false;
        public static bool Extracttvicons = false;

        public static FileSystemInfo[] GetAllFileSystemInfos(string path, string dirPattern, string filePattern, bool incdirs = true)
        {
            return GetAllFileSystemInfos(new DirectoryInfo(path), dirPattern, filePattern, incdirs);
        }

        public static FileSystemInfo[] GetAllFileSystemInfos(DirectoryInfo dirInfo, string dirPattern, string filePattern, bool incdirs = true)
        {
            FileSystemInfo[] argGetAllFileSystemInfos = null;
            // A directory pattern containing "ystem volume" (case-insensitive, null read as empty)
            // skips the whole walk, so the method returns null rather than an empty array.
            if (!Strings.LCase(dirPattern ?? "").Contains("ystem volume"))
            {
                // Below a path containing that text, matches here are still collected, but child
                // directories are not descended into.
                if (Strings.LCase(dirInfo.FullName).IndexOf("ystem volume") > -1)
                {
                    incdirs = false;
                }
                // A null pattern turns that kind of match off entirely, while an empty one matches
                // everything.
                bool filterdir = dirPattern != null;
                bool filterfile = filePattern != null;
                if (filterdir && dirPattern.Length == 0)
                {
                    dirPattern = "*.*";
                }
                if (filterfile && filePattern.Length == 0)
                {
                    filePattern = "*.*";
                }
                ArrayList returnfiles = new ArrayList();
                ArrayList returndirs = new ArrayList();
                if (filterfile)
                {
                    // Each ';'-separated pattern is searched on its own, so overlapping patterns
                    // such as "*.jpg;*.*" return the same file twice.
                    string[] filePatterns = filePattern.Split(new char[] { ';' });
                    for (int x = 0; x < filePatterns.Length; x++)
                    {
                        string fPattern = filePatterns[x];
                        returnfiles.AddRange(dirInfo.GetFiles(fPattern));
                    }
                }

                if (filterdir)
                {
                    DirectoryInfo[] dirs = dirInfo.GetDirectories(dirPattern);
                    for (int d = 0; d < dirs.Length; d++)
                    {
                        DirectoryInfo dir = dirs[d];
                        returndirs.Add(dir.FullName);
                    }
                }

                DirectoryInfo[] childdirs = dirInfo.GetDirectories();
                for (int d = 0; d < childdirs.Length; d++)
                {
                    DirectoryInfo dir = childdirs[d];
                    // Matched directories are placed just before their own contents, keeping
                    // parent-before-child order.
                    if (returndirs.Contains(dir.FullName))
                        returnfiles.Add(dir);
                    if (incdirs)
                        returnfiles.AddRange(GetAllFileSystemInfos(dir, dirPattern, filePattern));
                }
                argGetAllFileSystemInfos = (FileSystemInfo[])returnfiles.ToArray(typeof(FileSystemInfo));
            }

            return argGetAllFileSystemInfos;
        }
        public static bool FileCopy(string fromdir, string todir)
        {
            bool argFileCopy = false;
            int cnt = 0;
            // The trailing backslash makes fromdir.Length the exact prefix to strip: for fromdir
            // "C:\a\" and file "C:\a\b\c.txt", the relative part is "b\c.txt".
            if (!fromdir.EndsWith("\\"))
                fromdir = fromdir + "\\";
            if (!todir.EndsWith("\\"))
                todir = todir + "\\";
            FileInfo[] files = getFilesFromDir(fromdir);
            for (int f = 0; f <= files.Length - 1; f++)
            {
                FileInfo file = files[f];
                string to = file.FullName.Substring(fromdir.Length, file.FullName.Length - fromdir.Length);
                to = todir + to;
                FileInfo filedest = new FileInfo(to);
                if (File.Exists(file.FullName))
                {
                    // Existing destination files are never overwritten or counted.
                    if (!File.Exists(filedest.FullName))
                    {
                        DirectoryInfo dirdest = new DirectoryInfo(filedest.DirectoryName);
                        if (!dirdest.Exists)
                        {
                            dirdest.Create();
                        }
                        var filecopyer = new FileCopyAction(file.FullName, filedest.FullName);
                        filecopyer.Dispose();
                        cnt++;
                    }
                }
            }

            // True means at least one file was copied; a tree whose files all exist already yields
            // false.
            argFileCopy = cnt > 0;
            return argFileCopy;
        }

        private static FileInfo[] getFilesFromDir(string Dir)
        {
            DirectoryInfo dir = new DirectoryInfo(Dir);
            FileInfo[] filesarr = dir.GetFiles();
            // Sized exactly to this level's files; subdirectory results are appended afterwards.
            FileInfo[] argGetFilesFromDir = new FileInfo[filesarr.Length - 1 + 1];
            for (int i = 0; i <= filesarr.Length - 1; i++)
                argGetFilesFromDir[i] = filesarr[i];
            DirectoryInfo[] subdirs = dir.GetDirectories();
            for (int s = 0; s <= subdirs.Length - 1; s++)
            {
                FileInfo[] subfiles = getFilesFromDir(subdirs[s].FullName);
                int lastpos = argGetFilesFromDir.Length;
                // CopyArray keeps the existing elements while growing the array, so each
                // subdirectory's files follow, depth-first in GetDirectories order.
                argGetFilesFromDir = (FileInfo[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(argGetFilesFromDir, new FileInfo[argGetFilesFromDir.Length + subfiles.Length - 1 + 1]);
                for (int sf = 0; sf <= subfiles.Length - 1; sf++)
                    argGetFilesFromDir[sf + lastpos] = subfiles[sf];
            }
            return argGetFilesFromDir;
        }
    }
}

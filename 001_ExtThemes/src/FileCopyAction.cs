using System;
using System.IO;

namespace ExtThemes
{
    /// <summary>
    /// Copies one file when it is created (Module1.FileCopy's per-file step); Dispose ends the action.
    /// </summary>
    internal class FileCopyAction : IDisposable
    {
        public FileCopyAction(string source, string destination)
        {
            File.Copy(source, destination);
        }

        public void Dispose()
        {
        }
    }
}

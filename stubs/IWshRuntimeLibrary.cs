// Stand-in for IWshRuntimeLibrary, the Windows Script Host's COM library, which no package registry
// here serves and which needs COM. A shortcut is saved as a plain text file holding its target,
// working directory and arguments, one a line, not in the binary .lnk format.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell
    {
        public IWshShortcut CreateShortcut(string pathLink) => new WshShortcut(pathLink);
    }

    public class WshShortcut : IWshShortcut
    {
        private readonly string _pathLink;

        public WshShortcut(string pathLink)
        {
            _pathLink = pathLink;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string Arguments { get; set; }

        public void Save() => File.WriteAllLines(_pathLink, new[] { TargetPath, WorkingDirectory, Arguments });
    }
}

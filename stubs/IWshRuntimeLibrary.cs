// Stand-in for IWshRuntimeLibrary, the Windows shell's COM shortcut object (not to be had here).
// Save writes the shortcut's fields as plain lines to the link path instead of a .lnk file.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Arguments { get; set; }
        string TargetPath { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string _pathLink;

            public Shortcut(string pathLink)
            {
                _pathLink = pathLink;
            }

            public string Arguments { get; set; }
            public string TargetPath { get; set; }
            public int WindowStyle { get; set; }
            public string Description { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllLines(_pathLink, new[]
                {
                    "TargetPath=" + TargetPath,
                    "Arguments=" + Arguments,
                    "WorkingDirectory=" + WorkingDirectory,
                    "WindowStyle=" + WindowStyle,
                    "Description=" + Description
                });
            }
        }
    }
}

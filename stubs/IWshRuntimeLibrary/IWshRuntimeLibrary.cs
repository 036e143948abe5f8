// Stand-in for IWshRuntimeLibrary, the COM interop assembly of the Windows Script Host,
// which is not to be had outside Windows. Only the members that
// Melroro.Common.Util.ApplicationUtil calls: a shell that creates a shortcut, and the
// shortcut that is saved as a small text file naming its target and working folder.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        string WorkingDirectory { get; set; }

        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }

        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllLines(fullName, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory });
        }
    }
}

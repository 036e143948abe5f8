using System.Diagnostics;
using System.IO;

namespace Melroro.Tests
{
    public static class Helpers
    {
        /// <summary>The folder of the tests, which holds a copy of the install folder.</summary>
        public static string BinDir => Path.GetDirectoryName(typeof(Helpers).Assembly.Location);

        /// <summary>Starts a .NET program of the install folder under Mono, as the README does.</summary>
        public static Process StartMono(string exe, string arguments)
        {
            // The exe path is quoted, so a folder with spaces stays one argument.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            // MONO_IOMAP=all lets Mono map the program's backslash paths and case mismatches onto
            // the Linux file system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }
    }
}

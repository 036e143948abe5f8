using System;
using System.IO;

namespace Melroro.Tests
{
    /// <summary>
    /// A folder of its own for one test, under the tests' folder (the program's paths are
    /// relative to its own folder), removed afterwards.
    /// </summary>
    public sealed class Scratch : IDisposable
    {
        public Scratch()
        {
            // A fresh 32-digit Guid per test keeps tests that run at once out of each other's
            // folders.
            Name = "scratch\\" + Guid.NewGuid().ToString("N");
            Dir = Path.Combine(Helpers.BinDir, "scratch", Path.GetFileName(Name));
            Directory.CreateDirectory(Dir);
        }

        /// <summary>The folder as the program names it: relative to its own folder.</summary>
        public string Name { get; }

        public string Dir { get; }

        /// <summary>A path as the program names it.</summary>
        public string Rel(string relative) => Name + "\\" + relative.Replace('/', '\\');

        /// <summary>A full path, for the test's own file calls.</summary>
        public string this[string relative] => Path.Combine(Dir, relative);

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open leaves the folder behind
            // rather than failing the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}

/*
 * Builds the shared sample examinee and paper packs at most once per test run. Make holds the lock
 * while it checks the made flag, deletes any packs folder left by an earlier run and has
 * SampleData write both packs and their zips under the tests' folder.
 */
using System.IO;

namespace Melroro.Tests
{
    /// <summary>The sample packs, made once per test run under the tests' folder.</summary>
    public static class Packs
    {
        private static readonly object sync = new object();
        private static bool made;

        public const string Dir = "scratch\\packs";
        public const string ExamineeZip = Dir + "\\New_" + SampleData.OrgId + ".zip";
        public const string PaperZip = Dir + "\\PaperInfo.zip";
        public const string ExamineeDir = Dir + "\\Examinee";
        public const string PaperDir = Dir + "\\Paper";

        public static void Make()
        {
            lock (sync)
            {
                if (made)
                {
                    return;
                }
                // The relative Dir resolved under BinDir, so old packs are removed before new ones
                // are written.
                string full = Path.Combine(Helpers.BinDir, "scratch", "packs");
                if (Directory.Exists(full))
                {
                    Directory.Delete(full, true);
                }
                SampleData.MakeExamineePack(ExamineeDir, ExamineeZip);
                SampleData.MakePaperPack(PaperDir, PaperZip);
                made = true;
            }
        }
    }
}

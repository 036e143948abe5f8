using System.Diagnostics;
using System.IO;
using Xunit;

namespace Melroro.Tests.Uninst
{
    public class UninstallerTests
    {
        [Fact]
        public void UninstallerRemovesTheProgramFoldersAndItsFolderFilesButNotItself()
        {
            using (var s = new Scratch())
            {
                foreach (string f in new[] { "Melroro.Uninst.exe", "Melroro.Uninst.exe.config", "libmelroronative.so" })
                {
                    File.Copy(Path.Combine(Helpers.BinDir, f), s[f]);
                }
                Directory.CreateDirectory(s["ExamClient/Data/RunData"]);
                File.WriteAllText(s["ExamClient/Data/RunData/MachineState.xml"], "x");
                File.WriteAllText(s["ExamClient/Melroro.ExamClient.exe"], "x");
                File.WriteAllText(s["readme.txt"], "x");
                Directory.CreateDirectory(s["Other"]);
                File.WriteAllText(s["Other/keep.txt"], "x");

                Process p = Helpers.StartMono(s["Melroro.Uninst.exe"], "ThisShouldOnlyRunOnceExamClient");
                Assert.True(p.WaitForExit(60000));

                Assert.Equal(0, p.ExitCode);
                Assert.False(Directory.Exists(s["ExamClient"]));
                Assert.False(File.Exists(s["readme.txt"]));
                Assert.True(File.Exists(s["Melroro.Uninst.exe"]));
                Assert.True(File.Exists(s["Other/keep.txt"]));
            }
        }
    }
}

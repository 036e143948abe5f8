/*
 * Runs the uninstaller under Mono inside a scratch install folder, started either from the
 * folder's root or from ExamClient. It then checks which files and folders remain. The layout
 * mixes program folders, a loose install-folder file and an unrelated folder, so the assertions
 * can tell what was removed from what was kept.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Melroro.Tests.Uninst
{
    public class UninstallerTests
    {
        /// <summary>Started beside the program folders, or from inside ExamClient as the client's Uninstall instruction starts it.</summary>
        [Theory]
        [InlineData(".")]
        [InlineData("ExamClient")]
        public void UninstallerRemovesTheProgramFoldersAndTheInstallFolderFilesButNotItself(string uninstallerFolder)
        {
            using (var s = new Scratch())
            {
                Directory.CreateDirectory(s["ExamClient/Data/RunData"]);
                foreach (string f in new[] { "Melroro.Uninst.exe", "Melroro.Uninst.exe.config", "libmelroronative.so" })
                {
                    // The uninstaller, its config and the native library, copied from the tests'
                    // folder, where the install files are.
                    File.Copy(Path.Combine(Helpers.BinDir, f), s[uninstallerFolder + "/" + f]);
                }
                File.WriteAllText(s["ExamClient/Data/RunData/MachineState.xml"], "x");
                File.WriteAllText(s["ExamClient/Melroro.ExamClient.exe"], "x");
                Directory.CreateDirectory(s["ExamServer"]);
                File.WriteAllText(s["ExamServer/ExamServer.exe"], "x");
                File.WriteAllText(s["readme.txt"], "x");
                Directory.CreateDirectory(s["Other"]);
                File.WriteAllText(s["Other/keep.txt"], "x");

                Process p = Helpers.StartMono(s[uninstallerFolder + "/Melroro.Uninst.exe"], "ThisShouldOnlyRunOnceExamClient");
                // Waits up to 60 seconds. If it returns false, the test fails before ExitCode is
                // read.
                Assert.True(p.WaitForExit(60000));

                Assert.Equal(0, p.ExitCode);
                // ExamClient's Data and program file are gone, while the uninstaller beside them
                // stays when it was started from there.
                Assert.False(Directory.Exists(s["ExamClient/Data"]));
                Assert.False(File.Exists(s["ExamClient/Melroro.ExamClient.exe"]));
                Assert.False(Directory.Exists(s["ExamServer"]));
                Assert.False(File.Exists(s["readme.txt"]));
                Assert.True(File.Exists(s[uninstallerFolder + "/Melroro.Uninst.exe"]));
                Assert.True(File.Exists(s["Other/keep.txt"]));
            }
        }
    }
}

/*
 * Checks how the exam client starts up. ClientEnvironment.Start builds a fresh container from the
 * client's definitions, and the first test checks the services injected into the exam form and the
 * machine-state/answer cycle. The second test checks that the start checks reject a changed
 * dependency list and another version number. The third walks the machine-state service through
 * its transitions and reads each one back from the run data file. The second test edits files in
 * the tests' folder and puts them back in a finally block, so later tests still see the recorded
 * contents.
 */
using System.IO;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services.Imp;
using Melroro.ExamClient.Views;
using Xunit;

namespace Melroro.Tests.Client
{
    public class StartTests
    {
        [Fact]
        public void ClientDefinitionsBuildTheExamFormWithAllItsServices()
        {
            // Start deletes the run data, rewrites Config/Server.xml with the default port 13410
            // and reloads the definitions, so the form comes from a new container.
            ClientEnvironment.Start();

            ExamForm form = ClientEnvironment.Get<ExamForm>("ExamForm");

            Assert.NotNull(form.ExamConfigLService);
            Assert.NotNull(form.MachineLService);
            Assert.NotNull(form.ServerForClientRService);
            Assert.NotNull(form.RoundPwdRService);
            Assert.NotNull(form.PaperFilePackLService);
            Assert.NotNull(form.ExamFilePackLService);
            Assert.NotNull(form.ExamInfoRService);
            Assert.NotNull(form.ExamInfoLService);
            Assert.NotNull(form.ClientMachineService);
            Assert.NotNull(form.ServerConfigLService);
            Assert.NotNull(form.CommonRService);
            // Same rather than NotNull: the form must hold the very instance registered under
            // ClientInstructionLService.
            Assert.Same(ClientEnvironment.Get<IRClientInstructionService>("ClientInstructionLService"), form.ClientInstructionLService);
            // The machine-state and answer services point at each other. The casts reach the
            // concrete classes so the test can check that the cycle closes on the same instance.
            var machineState = (MachineStateService)form.MachineStateLService;
            var answers = (AnswerService)machineState.AnswerLService;
            Assert.Same(machineState, answers.MachineStateLService);
            // 13410 is the port Start writes into Server.xml by default, so this shows the config
            // service reads that file.
            Assert.Equal("13410", form.ServerConfigLService.GetServerConfig().HostServerPort);
        }

        [Fact]
        public void StartChecksRefuseAChangedDependencyFileAndAnotherVersion()
        {
            string list = Path.Combine(Helpers.BinDir, "Config", "FileCheck.txt");
            string custom = Path.Combine(Helpers.BinDir, "Config", "Custom", "Custom.xml");
            string[] recorded = File.ReadAllLines(list);
            string customText = File.ReadAllText(custom);
            try
            {
                Assert.True(FileCheckUtil.IsAllFileRight());
                // Each line of the list has the form name|code. This keeps the first file's name,
                // swaps its code for 00 and keeps the second line, so the check must fail.
                File.WriteAllLines(list, new[] { recorded[0].Split('|')[0] + "|00", recorded[1] });
                Assert.False(FileCheckUtil.IsAllFileRight());
                // A single entry naming an absent file, with a code borrowed from the second
                // entry, must fail too.
                File.WriteAllLines(list, new[] { "Missing.dll|" + recorded[1].Split('|')[1] });
                Assert.False(FileCheckUtil.IsAllFileRight());

                CustomManager.InitCustom();
                Assert.Equal(Melroro.Framework.Version.CurrentVersion, CustomManager.GetValue("VersionNum"));
                // Rewriting the quoted 3.0 in Custom.xml as 2.9 makes VersionNum stop matching the
                // framework's current version.
                File.WriteAllText(custom, customText.Replace("\"3.0\"", "\"2.9\""));
                CustomManager.InitCustom();
                Assert.NotEqual(Melroro.Framework.Version.CurrentVersion, CustomManager.GetValue("VersionNum"));
            }
            finally
            {
                // Runs even when an assert fails, because other tests read both files and the
                // loaded custom values.
                File.WriteAllLines(list, recorded);
                File.WriteAllText(custom, customText);
                CustomManager.InitCustom();
            }
        }

        [Fact]
        public void StateMachineWritesEachTransitionToMachineState()
        {
            ClientEnvironment.Start();
            var service = ClientEnvironment.Get<IMachineStateService>("MachineStateLService");
            // Gives room 01 and its examinee 1 to machine 1, so that Machine[0] exists in the
            // state file.
            service.UpdateMachine("01", SampleData.ExamineeId("01", 1), "127.0.0.1", "1");

            // Expected states: 0 once the examinee is confirmed, 1 when started, 2 when submitted,
            // 1 again after UndoSubmit(5), and -1 after a relogin, which also clears the examinee
            // ID.
            service.RightExaminee();
            Assert.Equal("0", StateInFile());
            service.Start();
            Assert.Equal("1", StateInFile());
            service.Submit();
            Assert.Equal("2", StateInFile());
            service.UndoSubmit(5);
            Assert.Equal("1", StateInFile());
            service.Submit();
            service.Relogin();
            Assert.Equal("-1", StateInFile());
            Assert.Equal("", FileManager.Read<MachineState>(@"Data\RunData\MachineState.xml").Machine[0].ExamineeID);
        }

        /// <summary>
        /// Reads the file again on every call, so the asserts check what was saved to disk and not
        /// what is held in memory.
        /// </summary>
        private static string StateInFile() => FileManager.Read<MachineState>(@"Data\RunData\MachineState.xml").Machine[0].State;
    }
}

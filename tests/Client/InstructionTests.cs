using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Views;
using Melroro.Framework.Core;
using Melroro.Framework.Runtime;
using Xunit;

namespace Melroro.Tests.Client
{
    /// <summary>The exam server's instructions, through the service the client publishes on its port; and the practice edition.</summary>
    public class InstructionTests : IClassFixture<StandInServer>
    {
        /// <summary>
        /// Static, so the application is published once for all tests of this class; later calls
        /// only create a proxy.
        /// </summary>
        private static bool published;
        private readonly StandInServer server;

        public InstructionTests(StandInServer server)
        {
            this.server = server;
        }

        private static IMachineStateService MachineState => ClientEnvironment.Get<IMachineStateService>("MachineStateLService");

        private static string State => MachineState.GetMachine().State;

        /// <summary>The client's instruction service as the exam server reaches it.</summary>
        private static IRClientInstructionService Published()
        {
            if (!published)
            {
                ApplicationManager.Publish();
                published = true;
            }
            // The proxy URL uses the loopback channel's port and the ClientInstructionService
            // path.
            return RemoteServiceProxy.Create<IRClientInstructionService>("http://127.0.0.1:" + Framework.LoopbackChannel.Port + "/ClientInstructionService");
        }

        private void LoggedIn(string round = "01")
        {
            ClientEnvironment.Start("127.0.0.1", server.Port);
            ClientEnvironment.ImportPacksAndSeat();
            MachineState.UpdateMachine(round, SampleData.ExamineeId("01", 1), "127.0.0.1", null);
            MachineState.RightExaminee();
        }

        [Fact]
        public void StartSubmitUndoAndEndMoveTheMachineAndAnotherRoundIsIgnored()
        {
            LoggedIn();
            var client = Published();

            // A start for round "02" is ignored and leaves "0"; only round "01" moves the state to
            // "1". End is ignored in "1", but after a submit it moves the machine to "-1".
            client.StartInstruction("02", SampleData.ExamPwd);
            Assert.Equal("0", State);
            client.StartInstruction("01", SampleData.ExamPwd);
            Assert.Equal("1", State);
            client.EndInstruction("01");
            Assert.Equal("1", State);
            client.SubmitInstruction("01");
            Assert.Equal("2", State);
            // UndoSubmit is given the round and 0, and it brings "2" back to "1".
            client.UndoSubmitInstruction("01", 0);
            Assert.Equal("1", State);
            client.SubmitInstruction("01");
            client.EndInstruction("01");
            Assert.Equal("-1", State);
        }

        [Fact]
        public void AdjustTimeAndCheatShowTheirTips()
        {
            var exam = ClientEnvironment.StartedExam(server, out Ui ui);
            var tips = new List<string>();
            // Each tip is recorded as its type and message, so both the order and the importance
            // of the two tips are compared.
            ClientEnvironment.Get<IRClientInstructionService>("ClientInstructionLService").TipMessageNeed += (type, title, message) => tips.Add(type + ":" + message);
            try
            {
                // The second Published() call finds the flag set and only builds another proxy.
                Published().AdjustTimeInstruction("01", 5);
                Published().CheatInstruction("01", "交头接耳");

                // The five-minute adjustment reaches the answer service and the information tip.
                // The cheat reason appears in the important tip.
                Assert.Equal(TimeSpan.FromMinutes(5), TimeSpan.Parse(ClientEnvironment.Get<IAnswerService>("AnswerLService").GetAdjustTime()));
                Assert.Equal(new[] { TipMessageType.Information + ":监考老师给您调整了5分钟时间", TipMessageType.Important + ":监考老师对您做了违纪记录，原因：交头接耳" }, tips);
            }
            finally
            {
                ClientEnvironment.CloseExam(exam, ui);
            }
        }

        [Fact]
        public void AnswerFilesAreUploadedAndGivenBackOnRequest()
        {
            var exam = ClientEnvironment.StartedExam(server, out Ui ui);
            ClientEnvironment.CloseExam(exam, ui);
            string uploaded = Path.Combine(server.DataDir, "Data", "RunData", "01", "Answer");
            var client = Published();

            client.UpdateAnswerFile("01", SampleData.ExamineeId("01", 1));

            // The upload is not awaited by the instruction, so the check polls until a matching
            // file appears on the server. An empty examinee id is refused.
            Ui.WaitFor(() => Directory.Exists(uploaded) && Directory.GetFiles(uploaded, SampleData.ExamineeId("01", 1) + "*.xml").Length > 0, 10);
            Assert.Single(client.GetAnswerFileByExaminee("01", SampleData.ExamineeId("01", 1)));
            Assert.Throws<BusinessException>(() => client.GetAnswerFileByExaminee("01", ""));
        }

        [Fact]
        public void TestRoundInReloginAndDeleteTestRound()
        {
            LoggedIn("00");
            var client = Published();
            int roundIn = 0;
            // Counts TestRoundIn events. A round-in for "01" raises none, and one for the
            // logged-in round "00" raises one.
            ClientEnvironment.Get<IRClientInstructionService>("ClientInstructionLService").TestRoundIn += (s, e) => roundIn++;

            client.RoundInInstruction("01");
            client.RoundInInstruction("00");
            Assert.Equal(1, roundIn);
            client.StartInstruction("00", SampleData.TestRoundPwd);
            // During the test round, ReLogin without a round throws, and with "01" it gives "1".
            // Deleting the test round gives "-1", and a later ReLogin keeps it there.
            Assert.Throws<BusinessException>(() => client.ReLogin());
            client.ReLogin("01");
            Assert.Equal("1", State);
            client.DeleteTestRound();
            Assert.Equal("-1", State);
            client.ReLogin();
            Assert.Equal("-1", State);
        }

        [Fact]
        public void DataAndUninstallNeedTheirPasswordsAndShutdownWaitsForTheExam()
        {
            LoggedIn();
            var client = Published();

            // A wrong password is refused for data and for uninstall. Shutdown is refused while
            // the examinee is logged in and allowed after Relogin.
            Assert.Throws<BusinessException>(() => client.InitData("0000", SampleData.OrgId));
            Assert.Throws<BusinessException>(() => client.Uninstall("0000", SampleData.OrgId));
            Assert.Throws<BusinessException>(() => client.ShutDownComputer());
            MachineState.Relogin();
            client.ShutDownComputer();
            // Re-registering must list seat "1" in room "01" on the server and leave the data
            // complete.
            client.ReRegisterMachine();

            var machines = FileManager.Read<MachineInfo>(Path.Combine(server.DataDir, "Data", "RunData", "MachineInfo.xml"));
            Assert.Contains(machines.MachineList, m => m.MachineID == "1" && m.RoomID == "01");
            Assert.True(ClientEnvironment.Get<IExamInfoService>("ExamInfoLService").IsDataComplete());
        }

        [Fact]
        public void PracticeEditionLogsInTakesThePaperAndSubmitsWithoutAnswerFiles()
        {
            ClientEnvironment.Start();
            ClientEnvironment.ClearPacks();
            // The practice data lies two folders above the output folder, under the client
            // project's Practice folder. Every file is copied into Data, keeping its relative
            // path.
            string practiceData = Path.Combine(Helpers.BinDir, "..", "..", "Melroro.ExamClient", "Practice", "Data");
            foreach (string file in Directory.GetFiles(practiceData, "*", SearchOption.AllDirectories))
            {
                // Substring drops the practice folder and its separator, which leaves the relative
                // path.
                string target = Path.Combine(Helpers.BinDir, "Data", file.Substring(practiceData.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            // The context is cleared and reloaded from the practice object configuration and
            // Server.xml, so the services fetched afterwards come from that configuration.
            CommonFile.LoadFile();
            ApplicationContextManager.Clear();
            ApplicationContextManager.Load(@"Config\PracticeExamClient.Objects.xml", @"Config\Server.xml");
            var login = ClientEnvironment.Get<UCLogin>("UCLogin");
            login.Init();

            using (var ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(login, "btnOk_Click");
                // MessageForm is the only dialog shown during login, and login leaves the seat in
                // "0".
                Assert.Equal(new[] { "MessageForm" }, ui.Shown);
            }
            Assert.Equal("0", State);
            Ui.Click(ClientEnvironment.Get<UCWaiting>("UCWaiting"), "btnSubmit_Click");
            var panel = ClientEnvironment.Get<Melroro.ExamClient.Views.UCAnswerPanel>("UCAnswerPanel");
            // The panel is hosted in a shown 1024x768 form before Init.
            new Form { Size = new System.Drawing.Size(1024, 768), Controls = { panel } }.Show();
            // Five OK answers are queued for the dialogs that the key presses and closing may
            // raise.
            var answers = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK));
            panel.Init();
            panel.SetKeys(Keys.A);
            panel.SetKeys(Keys.Right);
            panel.SetKeys(Keys.D4);
            ClientEnvironment.CloseExam(panel, answers);

            // The practice submit gives "2" in round "00" and writes no answer folder for that
            // round.
            Assert.Equal("2", State);
            Assert.Equal("00", MachineState.GetMachine().RoundID);
            Assert.False(Directory.Exists(Path.Combine(Helpers.BinDir, "Data", "RunData", "00", "Answer")));

            using (new Ui(Ui.Answer(DialogResult.OK)))
            {
                // Relogin through the admin panel lets the same login run again, ending in "0".
                Ui.Click(ClientEnvironment.Get<Melroro.ExamClient.Views.GreenPathForm>("GreenPathForm"), "btnRelogin_Click");
            }
            login.Init();
            using (var ui = new Ui(Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(login, "btnOk_Click");
                Assert.Equal(new[] { "MessageForm" }, ui.Shown);
            }
            Assert.Equal("0", State);
        }
    }
}

/*
 * Drives the exam client's work with the exam server, either the StandInServer fixture on loopback
 * or StandInServer.DownPort where no server answers: seat registration, pack download and import,
 * examinee login, the test round and exam start. Each test restarts ClientEnvironment, resolves
 * services and controls by name, and fires private click handlers through Ui. Modal dialogs raised
 * during a click are answered, in the order they appear, by the handlers given to a Ui scope.
 * Outcomes are read back from the machine state, the client's exam config file or the server's
 * data directory.
 */
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services;
using Melroro.ExamClient.Views;
using Melroro.Windows.Forms;
using Xunit;

namespace Melroro.Tests.Client
{
    /// <summary>The client's jobs with the exam server: the stand-in on loopback, or down.</summary>
    public class ServerJobTests : IClassFixture<StandInServer>
    {
        /// <summary>
        /// xUnit gives every test in this class the same fixture instance, so its port and data
        /// directory are shared.
        /// </summary>
        private readonly StandInServer server;

        public ServerJobTests(StandInServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Resolved again on each access rather than held, so it follows whatever the latest Start
        /// registered.
        /// </summary>
        private static IMachineStateService MachineState => ClientEnvironment.Get<IMachineStateService>("MachineStateLService");

        /// <summary>
        /// Points the client at loopback on the fixture's port unless another is given, then
        /// imports the packs and seats machine "1"; the test round case passes a null room and
        /// later picks one in a dialog.
        /// </summary>
        private void StartWithPacks(string port = null, string roomId = "01")
        {
            ClientEnvironment.Start("127.0.0.1", port ?? server.Port);
            ClientEnvironment.ImportPacksAndSeat("1", roomId);
        }

        [Fact]
        public void FirstStartRegistersTheSeatWithTheServerWhichGivesTheRoom()
        {
            // Packs and the stored room id are removed so that only registration can set the room.
            ClientEnvironment.Start();
            ClientEnvironment.ClearPacks();
            ClientEnvironment.Get<IExamConfigService>("ExamConfigLService").DeleteRoomId();
            var service = ClientEnvironment.Get<IClientMachineService>("ClientMachineService");

            // Registering against the port where no server answers throws WebException; the next
            // call succeeds, the server assigns room "01", and its MachineInfo.xml lists machine
            // "2" in that room.
            Assert.Throws<WebException>(() => service.RegisterMachineToServer("127.0.0.1", StandInServer.DownPort, "2"));
            service.RegisterMachineToServer("127.0.0.1", server.Port, "2");

            Assert.Equal("01", ExamClientFile.ExamConfigFile.RoomId);
            var machines = FileManager.Read<MachineInfo>(Path.Combine(server.DataDir, "Data", "RunData", "MachineInfo.xml"));
            Assert.Contains(machines.MachineList, m => m.MachineID == "2" && m.RoomID == "01");
        }

        [Fact]
        public void StartDownloadsBothPacksWhenTheServerHasThem()
        {
            ClientEnvironment.Start("127.0.0.1", server.Port);
            ClientEnvironment.ClearPacks();
            var form = ClientEnvironment.Get<ExamForm>("ExamForm");

            // IsDataComplete is private and is reached by reflection; with the packs cleared, a
            // true result comes with both zip files now present in Data/OriginalData.
            bool complete = (bool)typeof(ExamForm).GetMethod("IsDataComplete", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

            Assert.True(complete);
            Assert.True(File.Exists(Path.Combine(Helpers.BinDir, "Data", "OriginalData", "New_" + SampleData.OrgId + ".zip")));
            Assert.True(File.Exists(Path.Combine(Helpers.BinDir, "Data", "OriginalData", "PaperInfo.zip")));
        }

        [Fact]
        public void PacksImportThePaperPackOnlyAfterTheExamineePackAndBehindTheSystemPassword()
        {
            ClientEnvironment.Start();
            ClientEnvironment.ClearPacks();
            var exams = ClientEnvironment.Get<IExamFilePackService>("ExamFilePackLService");
            var papers = ClientEnvironment.Get<IPaperFilePackService>("PaperFilePackLService");
            var info = ClientEnvironment.Get<IExamInfoService>("ExamInfoLService");
            string paperPack = ClientEnvironment.SamplePack("PaperInfo.zip");

            // The paper pack is refused before the examinee pack exists, even with the right
            // system password.
            Assert.Throws<BusinessException>(() => papers.ImportPaperFilePack(paperPack, SampleData.SystemPwd));
            exams.ImportExamFilePack(ClientEnvironment.SamplePack("New_" + SampleData.OrgId + ".zip"));
            Assert.True(info.ExamnieeInfoExists());
            // A wrong system password is refused and leaves no paper file behind.
            Assert.Throws<BusinessException>(() => papers.ImportPaperFilePack(paperPack, "654321"));
            Assert.False(info.PaperFileExists());
            papers.ImportPaperFilePack(paperPack, SampleData.SystemPwd);
            Assert.True(info.IsDataComplete());
        }

        [Fact]
        public void LoginTakesTheTypedKeyedOrFilledIdAndTheServerRefusesAWrongOne()
        {
            StartWithPacks();
            var login = ClientEnvironment.Get<UCLogin>("UCLogin");
            var host = new Form { Controls = { login } };
            host.Show();
            var id = Ui.Get<DwTextBox>(login, "txtExamineeId");
            var keyboard = ClientEnvironment.Get<UCInputExamineeId>("UCInputExamineeId");
            try
            {
                // Auto-set fills in the first examinee of room "01"; each on-screen digit then
                // types one character into the same box.
                Ui.Click(login, "btnAutoSet_Click");
                Assert.Equal(SampleData.ExamineeId("01", 1), id.Text);
                id.Text = "";
                foreach (char digit in SampleData.ExamineeId("01", 2)) Ui.Click(keyboard, "btn" + digit + "_Click");
                Assert.Equal(SampleData.ExamineeId("01", 2), id.Text);

                // An examinee of room "02" is refused by the server, the message names the id, and
                // the machine state does not become "0".
                id.Text = SampleData.ExamineeId("02", 1);
                var refused = Assert.Throws<BusinessException>(() => Ui.Click(login, "btnOk_Click"));
                Assert.Contains(SampleData.ExamineeId("02", 1), refused.Message);
                Assert.NotEqual("0", MachineState.GetMachine().State);

                id.Text = SampleData.ExamineeId("01", 1);
                Ui.Click(login, "btnOk_Click");
                Assert.Equal("0", MachineState.GetMachine().State);
                Assert.Equal("01", MachineState.GetMachine().RoundID);
            }
            finally
            {
                // Clearing the controls first keeps the form's Dispose from disposing the login
                // control along with it.
                host.Controls.Clear();
                host.Dispose();
            }
        }

        [Fact]
        public void OfflineLoginAsksForTheRoundAndItsExamPassword()
        {
            StartWithPacks(StandInServer.DownPort);
            var login = ClientEnvironment.Get<UCLogin>("UCLogin");
            Ui.Get<DwTextBox>(login, "txtExamineeId").Text = SampleData.ExamineeId("01", 1);
            string roundBefore = MachineState.GetMachine().RoundID;

            // A wrong password, then the form closed: nothing is saved.
            using (new Ui(Ui.Answer(DialogResult.Yes), form => { SetRound("01", "9999")(form); Ui.Click(form, "dwButton1_Click"); }, Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                // The handlers answer, in turn, the offline prompt, the round dialog (wrong
                // password, then closed through dwButton1) and two messages.
                Ui.Click(login, "btnOk_Click");
            }
            // The round id is unchanged after the failed attempt.
            Assert.Equal(roundBefore, MachineState.GetMachine().RoundID);

            using (new Ui(Ui.Answer(DialogResult.Yes), SetRound("01", SampleData.ExamPwd), Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(login, "btnOk_Click");
            }

            Assert.Equal("0", MachineState.GetMachine().State);
            Assert.Equal("01", MachineState.GetMachine().RoundID);
        }

        /// <summary>
        /// Returns a dialog handler that picks the round, types the exam password and submits.
        /// </summary>
        private static System.Action<Form> SetRound(string round, string password) => form =>
        {
            Ui.Get<DwComboBox>(form, "cbbRoundList").Value = round;
            Ui.Get<TextBoxBase>(form, "txtExamPwd").Text = password;
            Ui.Click(form, "btnSubmit_Click");
        };

        [Fact]
        public void TestRoundSetsTheRoomFirstThenLogsTheSeatIntoRound00()
        {
            StartWithPacks(roomId: null);
            var login = ClientEnvironment.Get<UCLogin>("UCLogin");

            // The room dialog picks "02" and confirms, then the following message is acknowledged.
            using (new Ui(form => { Ui.Get<DwComboBox>(form, "cbbRoomList").Value = "02"; Ui.Click(form, "btnOk_Click"); }, Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(login, "btnTestRound_Click");
            }

            // The seat gets room "02", the first test examinee of that room, round "00" and state
            // "0".
            Assert.Equal("02", ExamClientFile.ExamConfigFile.RoomId);
            Assert.Equal(SampleData.TestExamineeId("02", 1), MachineState.GetMachine().ExamineeID);
            Assert.Equal("00", MachineState.GetMachine().RoundID);
            Assert.Equal("0", MachineState.GetMachine().State);
        }

        [Fact]
        public void ExamStartsWithTheServersPasswordOrOfflineWithTheRightTypedOne()
        {
            // The same exam start is run once against the server and once with no server
            // answering.
            foreach (string port in new[] { server.Port, StandInServer.DownPort })
            {
                StartWithPacks(port);
                // The machine is first set to a confirmed examinee of round "01" so the waiting
                // screen can start the exam.
                MachineState.UpdateMachine("01", SampleData.ExamineeId("01", 1), "127.0.0.1", null);
                MachineState.RightExaminee();
                var waiting = ClientEnvironment.Get<UCWaiting>("UCWaiting");
                waiting.Init();

                if (port == StandInServer.DownPort)
                {
                    // Offline, a wrong typed password leaves the state at "0"; the right one is
                    // saved on one click and the exam starts on the next, with no dialog handler
                    // for that click.
                    var ui = new Ui(Ui.Answer(DialogResult.Yes), TypePassword("9999"), Ui.Answer(DialogResult.OK));
                    using (ui) Ui.Click(waiting, "btnSubmit_Click");
                    Assert.Equal("0", MachineState.GetMachine().State);
                    using (new Ui(Ui.Answer(DialogResult.Yes), TypePassword(SampleData.ExamPwd))) Ui.Click(waiting, "btnSubmit_Click");
                    Ui.Click(waiting, "btnSubmit_Click");
                }
                else
                {
                    // With the server up, one click starts the exam without a typed password.
                    Ui.Click(waiting, "btnSubmit_Click");
                }

                // State "1" marks the started exam in both runs.
                Assert.Equal("1", MachineState.GetMachine().State);
            }
        }

        /// <summary>
        /// Types and saves the password; if saving did not close the dialog with OK, a Cancel is
        /// queued with BeginInvoke, so it runs after this handler returns and the modal dialog
        /// closes.
        /// </summary>
        private static System.Action<Form> TypePassword(string password) => form =>
        {
            Ui.Get<TextBoxBase>(form, "txtExamPwd").Text = password;
            Ui.Click(form, "btnSave_Click");
            if (form.DialogResult != DialogResult.OK) form.BeginInvoke((MethodInvoker)(() => form.DialogResult = DialogResult.Cancel));
        };
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Views;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Views;
using Xunit;

namespace Melroro.Tests.Client
{
    /// <summary>The admin panel (GreenPathForm, Alt+F7), its actions and the passwords they ask for.</summary>
    public class GreenPathTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer server;

        public GreenPathTests(StandInServer server)
        {
            this.server = server;
        }

        private static IMachineStateService MachineState => ClientEnvironment.Get<IMachineStateService>("MachineStateLService");

        private static IAnswerService Answers => ClientEnvironment.Get<IAnswerService>("AnswerLService");

        private static GreenPathForm Panel => ClientEnvironment.Get<GreenPathForm>("GreenPathForm");

        /// <summary>Types into a field of the dialog and presses its button.</summary>
        private static Action<Form> Type(string field, string text, string button) => form =>
        {
            Ui.Get<Control>(form, field).Text = text;
            Ui.Click(form, button);
        };

        /// <summary>Saves the dialog; then closes it as cancelled, so that the panel does not restart the test process.</summary>
        private static Action<Form> SaveWithoutRestart(Action<Form> save, Action<bool> saved) => form =>
        {
            // The result must be read before it is overwritten with Cancel; otherwise saved would
            // always see Cancel.
            save(form);
            saved(form.DialogResult == DialogResult.OK);
            form.DialogResult = DialogResult.Cancel;
        };

        [Fact]
        public void SeatChangeIsBehindTheSystemPasswordAndRegistersTheNewSeat()
        {
            ClientEnvironment.Start("127.0.0.1", server.Port);
            ClientEnvironment.ImportPacksAndSeat();
            bool saved = false;

            // A wrong system password shows the wrong-password message, which is then dismissed
            // with OK. The right one opens the seat dialog, where seat "3" is saved.
            using (var ui = new Ui(Type("txtImportSystemPwd", "654321", "btnOK_Click"), Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(Panel, "btnModifyLocal_Click");
                Assert.Contains("系统管理员密码不正确！", ui.Shown);
            }
            using (new Ui(Type("txtImportSystemPwd", SampleData.SystemPwd, "btnOK_Click"), SaveWithoutRestart(Type("txtMachineId", "3", "btnSaveLocal_Click"), s => saved = s)))
            {
                Ui.Click(Panel, "btnModifyLocal_Click");
            }

            Assert.True(saved);
            // The new seat id must appear in the local machine state and in the server's
            // MachineInfo.xml list.
            Assert.Equal("3", MachineState.GetMachine().MachineID);
            var machines = FileManager.Read<MachineInfo>(Path.Combine(server.DataDir, "Data", "RunData", "MachineInfo.xml"));
            Assert.Contains(machines.MachineList, m => m.MachineID == "3");
        }

        [Fact]
        public void ServerChangeRegistersWithTheNewServerOrIsRefusedWhenItIsDown()
        {
            ClientEnvironment.Start("127.0.0.1", "13410");
            ClientEnvironment.ImportPacksAndSeat();
            // saved starts as true, so the assertion after the first attempt shows the failed save
            // set it to false.
            bool saved = true;

            // Switching to the down port fails with the not-configured-or-not-started message.
            // Switching to the fixture's port then succeeds.
            using (var ui = new Ui(SaveWithoutRestart(Type("txtServerPort", StandInServer.DownPort, "dwButton1_Click"), s => saved = s), Ui.Answer(DialogResult.OK)))
            {
                Ui.Click(Panel, "btnModifyServer_Click");
                Assert.Contains("服务器配置有误或服务器未启动！", ui.Shown);
            }
            Assert.False(saved);
            using (new Ui(SaveWithoutRestart(Type("txtServerPort", server.Port, "dwButton1_Click"), s => saved = s)))
            {
                Ui.Click(Panel, "btnModifyServer_Click");
            }

            Assert.True(saved);
            // The new port must be written as a value attribute in Config/Server.xml.
            Assert.Contains("value=\"" + server.Port + "\"", File.ReadAllText(Path.Combine(Helpers.BinDir, "Config", "Server.xml")));
        }

        [Fact]
        public void ConnectionTestPingsTheServerWithThisMachinesPing()
        {
            ClientEnvironment.Start();
            // The form is shown so that its controls exist. The state label keeps the in-progress
            // text until the ping ends, so the check waits for it to change before expecting the
            // connected text.
            using (var ping = new PingForm())
            {
                ping.Show();
                ping.SetIp("127.0.0.1");
                Ui.Click(ping, "btnTest_Click");
                Ui.WaitFor(() => Ui.Get<Label>(ping, "lblState").Text != "测试中..");
                Assert.Equal("连通", Ui.Get<Label>(ping, "lblState").Text);
            }
        }

        [Fact]
        public void PacksExportAndImportBack()
        {
            ClientEnvironment.Start();
            ClientEnvironment.ImportPacksAndSeat();
            var exams = ClientEnvironment.Get<IExamFilePackService>("ExamFilePackLService");
            var papers = ClientEnvironment.Get<IPaperFilePackService>("PaperFilePackLService");
            // The installed packs are cleared between export and import, and the data must be
            // complete again afterwards.
            using (var s = new Scratch())
            {
                exams.ExportExamFilePack(s["examinee.zip"]);
                papers.ExportPaperFilePack(s["paper.zip"]);
                ClientEnvironment.ClearPacks();
                exams.ImportExamFilePack(s["examinee.zip"]);
                papers.ImportPaperFilePack(s["paper.zip"], SampleData.SystemPwd);
            }

            Assert.True(ClientEnvironment.Get<IExamInfoService>("ExamInfoLService").IsDataComplete());
        }

        [Fact]
        public void AnswerPackExportsAnExamineesAnswersAndImportsBack()
        {
            // The exam is started and closed to leave an answer file for the first examinee of
            // round 01.
            var exam = ClientEnvironment.StartedExam(server, out Ui ui);
            ClientEnvironment.CloseExam(exam, ui);
            var packs = ClientEnvironment.Get<IAnswerFilePackService>("AnswerFilePackLService");
            using (var s = new Scratch())
            {
                // The pack name is built from the organization id, fixed codes, the examinee id
                // and a timestamp. The import returns a dictionary read by the keys _ExamineeId,
                // _RoundId and _AnswerList.
                string pack = s["package_" + SampleData.OrgId + "_01_01_" + SampleData.ExamineeId("01", 1) + "_20261211101010.melroro"];
                packs.ExportAnswerFilePack("01", SampleData.ExamineeId("01", 1), pack);
                Dictionary<string, object> read = packs.ImportClientAnswerFilePack(pack);

                Assert.Equal(SampleData.ExamineeId("01", 1), read["_ExamineeId"]);
                Assert.Equal("01", read["_RoundId"]);
                Assert.Single((List<AnswerFile>)read["_AnswerList"]);
            }
        }

        [Fact]
        public void DeleteAllDataIsRefusedWhileWaitingThenReloginAllowsItWithABackup()
        {
            ClientEnvironment.Start();
            ClientEnvironment.ImportPacksAndSeat();
            // UpdateMachine and RightExaminee put an examinee on the seat before the panel buttons
            // are used.
            MachineState.UpdateMachine("01", SampleData.ExamineeId("01", 1), "127.0.0.1", null);
            MachineState.RightExaminee();

            using (var ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK)))
            {
                // Init is refused with the waiting-or-examining message. Relogin then moves the
                // machine to "-1", and both dialogs are answered with OK.
                Ui.Click(Panel, "btnInit_Click");
                Ui.Click(Panel, "btnRelogin_Click");
                Assert.StartsWith("本功能不能在待考或者在考状态下使用", ui.Shown[0]);
            }
            Assert.Equal("-1", MachineState.GetMachine().State);
            using (var s = new Scratch())
            {
                var system = ClientEnvironment.Get<ISystemService>("SystemLService");
                system.BakRunData(s["run.melrorobak"]);
                system.DeleteDataDirectory();

                // The backup must be non-empty, and the examinee info file must be gone after
                // DeleteDataDirectory.
                Assert.True(new FileInfo(s["run.melrorobak"]).Length > 0);
                Assert.False(File.Exists(Path.Combine(Helpers.BinDir, "Data", "OriginalData", "Examinee", "ExamineeInfo.xml")));
            }
        }

        [Fact]
        public void AdjustTimeRefusesEmptyNonNumberZeroAndTooMuch()
        {
            ClientEnvironment.Start();
            ClientEnvironment.ImportPacksAndSeat();
            MachineState.UpdateMachine("01", SampleData.ExamineeId("01", 1), "127.0.0.1", null);
            var form = ClientEnvironment.Get<AdjustTimeForm>("AdjustTimeForm");
            // Five OK answers, one for each message the five submits below are expected to show.
            var ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK));
            using (ui)
            {
                // When adding time, empty, non-number and zero entries are refused and 61 minutes
                // is too much. When subtracting, 61 is also too much. Each submit shows one
                // message, in the order checked below.
                foreach (string minutes in new[] { "", "abc", "0", "61" }) Type("txtAdjustTime", minutes, "btnSubmit_Click")(form);
                Ui.Get<RadioButton>(form, "rbtSub").Checked = true;
                Type("txtAdjustTime", "61", "btnSubmit_Click")(form);
            }

            Assert.Equal(new[] { "调整时间必须填写！", "调整时间必须为正整数！", "调整时间必须为正整数！", "您增加的时间过多！", "您减少的时间过多！" }, ui.Shown);
            // None of the refused submits may close the form with OK.
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void AdjustTimeAndUndoSubmitAreBehindTheMonitorPassword()
        {
            var exam = ClientEnvironment.StartedExam(server, out Ui examUi);
            // The exam's own Ui is disposed at once, so the dialogs below meet only the Ui
            // instances created here.
            examUi.Dispose();
            try
            {
                // The exam password is not the monitor password, so the error message is shown.
                // The handler then cancels the password dialog itself.
                using (var ui = new Ui(form => { Type("txtMonitorPwd", SampleData.ExamPwd, "btnSave_Click")(form); form.DialogResult = DialogResult.Cancel; }, Ui.Answer(DialogResult.OK)))
                {
                    Ui.Click(Panel, "btnAdjustTime_Click");
                    Assert.Contains("监考密码错误，请重新输入", ui.Shown);
                }
                // The right monitor password opens the time dialog, where five minutes are added.
                // The added time is then read back from the answer service.
                using (new Ui(Type("txtMonitorPwd", SampleData.MonitorPwd, "btnSave_Click"), Type("txtAdjustTime", "5", "btnSubmit_Click"), Ui.Answer(DialogResult.OK)))
                {
                    Ui.Click(Panel, "btnAdjustTime_Click");
                }
                Assert.Equal(TimeSpan.FromMinutes(5), TimeSpan.Parse(Answers.GetAdjustTime()));

                // After a direct Submit, undo-submit behind the monitor password must bring the
                // state back to "1". The wait stays inside the using so the confirm dialog is
                // still answered.
                MachineState.Submit();
                using (new Ui(Type("txtMonitorPwd", SampleData.MonitorPwd, "btnSave_Click"), Ui.Answer(DialogResult.OK)))
                {
                    Ui.Click(Panel, "btnUndoSubmit_Click");
                    Ui.WaitFor(() => MachineState.GetMachine().State == "1");
                }
            }
            finally
            {
                ClientEnvironment.CloseExam(exam, examUi);
            }
        }
    }
}

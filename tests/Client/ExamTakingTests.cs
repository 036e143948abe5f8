using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Views;
using Xunit;

namespace Melroro.Tests.Client
{
    /// <summary>Taking the exam in the answer panel, from the exam start to the submit, and a restart in between.</summary>
    public class ExamTakingTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer server;

        public ExamTakingTests(StandInServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Fetched by name on each access rather than kept in a field, so a second start within a
        /// test is seen.
        /// </summary>
        private static IAnswerService Answers => ClientEnvironment.Get<IAnswerService>("AnswerLService");

        private static IMachineStateService MachineState => ClientEnvironment.Get<IMachineStateService>("MachineStateLService");

        private Melroro.ExamClient.Views.UCAnswerPanel StartedPanel(out Ui ui, bool restart = false) => ClientEnvironment.StartedExam(server, out ui, restart);

        private static void Close(Control panel, Ui ui) => ClientEnvironment.CloseExam(panel, ui);

        [Fact]
        public void PaperLoadsDecryptedWithEveryQuestionTypeAndTheOptionalOne()
        {
            var panel = StartedPanel(out Ui ui);
            try
            {
                PFPaper paper = ClientEnvironment.Get<IPaperService>("PaperLService").GetCurrentPaper();

                // The first question of each of the seven types must have the expected class. The
                // seventh type reuses the single-choice class and is the one checked for
                // IsSelectAll below.
                Assert.Equal(new[] { typeof(DanXuanQuestion), typeof(DuoXuanQuestion), typeof(AnLiQuestion), typeof(GongYongTiGanQuestion), typeof(DanXuanPeiWuQuestion), typeof(DuoXuanPeiWuQuestion), typeof(DanXuanQuestion) },
                    paper.QuestionTypeList.ConvertAll(type => type.AnswerQuestionList[0].GetType()));
                // The case question's prompt is RTF, so it is loaded into a RichTextBox and its
                // plain text is compared.
                Assert.Equal("请根据题干回答下列问题", new System.Windows.Forms.RichTextBox { Rtf = ((AnLiQuestion)paper.QuestionTypeList[2].AnswerQuestionList[0]).Prompt }.Text);
                Assert.Equal("0", paper.QuestionTypeList[6].IsSelectAll);
                Assert.IsType<UCDanXuan>(Ui.Get<UCBaseQuestion>(panel, "ucBaseQuestion"));
            }
            finally
            {
                Close(panel, ui);
            }
        }

        [Fact]
        public void AnswerIsSavedAndUploadedWithItsCountsWhenTheExamineeMovesOn()
        {
            var panel = StartedPanel(out Ui ui);
            try
            {
                // The first answer and move go through the Ui from StartedPanel and leave the
                // count at zero. A Ui that confirms with OK is then swapped in before answering
                // again.
                panel.SetKeys(Keys.A);
                panel.SetKeys(Keys.Right);
                Assert.Equal(0, Answers.GetAnswerCount());
                ui.Dispose();
                ui = new Ui(Ui.Answer(DialogResult.OK));
                panel.SetKeys(Keys.D1);
                panel.SetKeys(Keys.Right);

                Assert.Equal(1, Answers.GetAnswerCount());
                string local = Directory.GetFiles(Path.Combine(Helpers.BinDir, "Data", "RunData", "01", "Answer"), SampleData.ExamineeId("01", 1) + "*.xml")[0];
                Assert.Equal(1, FileManager.Read<AnswerFile>(local).GetAnswerCount());
                string uploaded = Path.Combine(server.DataDir, "Data", "RunData", "01", "Answer", Path.GetFileName(local));
                Assert.Equal(1, FileManager.Read<AnswerFile>(uploaded).GetAnswerCount());
            }
            finally
            {
                Close(panel, ui);
            }
        }

        [Fact]
        public void RestartedClientResumesFromTheAnswerFileWithTheAnswersAndMoreTimeUsed()
        {
            var panel = StartedPanel(out Ui ui);
            panel.SetKeys(Keys.A);
            ui.Dispose();
            ui = new Ui(Ui.Answer(DialogResult.OK));
            panel.SetKeys(Keys.D1);
            panel.SetKeys(Keys.Right);
            // Twenty minutes are recorded with upload and ten more without. After the restart only
            // the twenty come back as time used.
            Answers.UpdateUsedTime(TimeSpan.FromMinutes(20));
            Answers.UpdateUsedTimeWithNoUpload(TimeSpan.FromMinutes(10));
            Close(panel, ui);

            // The second start passes restart: true and is expected to resume in state "1" from
            // the same answer file.
            panel = StartedPanel(out ui, restart: true);
            try
            {
                Assert.Equal("1", MachineState.GetMachine().State);
                Assert.Equal(TimeSpan.FromMinutes(20), TimeSpan.Parse(Answers.GetTimeUsed()));
                // Moving back to the first question must show its saved choice, with only the
                // first of five options checked.
                panel.SetKeys(Keys.Left);
                var options = Ui.Get<UCBaseQuestion>(panel, "ucBaseQuestion").Controls.OfType<UCSingleOption>().ToList();
                Assert.Equal(new[] { true, false, false, false, false }, options.ConvertAll(option => option.Check));
                panel.SetKeys(Keys.D1);
                panel.SetKeys(Keys.Right);
                string local = Directory.GetFiles(Path.Combine(Helpers.BinDir, "Data", "RunData", "01", "Answer"), SampleData.ExamineeId("01", 1) + "*.xml")[0];
                // Answering "1" again after the resume leaves S of question Q11 in type QT1 as
                // "1".
                Assert.Equal("1", FileManager.Read<AnswerFile>(local).GetAFQuestionById("QT1", "Q11", null).S);
            }
            finally
            {
                Close(panel, ui);
            }
        }

        [Fact]
        public void ChoosingTwoOfTheThreeOptionalQuestionsLeavesTheThirdOutOfTheTotal()
        {
            var panel = StartedPanel(out Ui ui);
            try
            {
                // Fourteen questions count before the choice. After two of the three optional ones
                // are picked, the total drops to thirteen.
                Assert.Equal(14, Answers.GetTotalCount());
                ui.Dispose();
                // The four handlers meet, in order, the dialogs raised by the key press and the
                // list click. The third one picks options in the choose dialog.
                ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), ChooseFirstTwo, Ui.Answer(DialogResult.OK));
                panel.SetKeys(Keys.D1);
                var questionList = Ui.Get<UCChoosePanel>(panel, "ucChoosePanel1");
                // OnItemClick is private, so it is invoked by reflection with the arguments 8 and
                // 0.
                questionList.GetType().GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(questionList, new object[] { 8, 0 });

                Assert.Equal(13, Answers.GetTotalCount());
            }
            finally
            {
                Close(panel, ui);
            }
        }

        /// <summary>
        /// Ticks the first two check boxes in the choose dialog's content panel and confirms.
        /// </summary>
        private static void ChooseFirstTwo(Form questionChoose)
        {
            foreach (var box in Ui.Get<Control>(questionChoose, "pnlContent").Controls.OfType<Melroro.Windows.Forms.DwCheckBox>().Take(2)) box.Checked = true;
            Ui.Click(questionChoose, "btnOK_Click");
        }

        [Fact]
        public void TimeRunningOutWarnsOnceAndSubmits()
        {
            var panel = StartedPanel(out Ui ui);
            // Used time is set three seconds short of sixty minutes before the restart.
            Answers.UpdateUsedTime(TimeSpan.FromMinutes(60) - TimeSpan.FromSeconds(3));
            Close(panel, ui);

            panel = StartedPanel(out ui, restart: true);
            try
            {
                // The restarted client must reach state "2" on its own, and it must have shown the
                // under-five-minutes warning exactly once.
                Ui.WaitFor(() => MachineState.GetMachine().State == "2");
                Assert.Single(ui.Shown, "剩余时间不足5分钟！");
            }
            finally
            {
                Close(panel, ui);
            }
        }
    }
}

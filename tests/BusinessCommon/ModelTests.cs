/*
 * Checks, with xUnit, that the sample packs built by Packs.Make read back through FileManager into
 * the business models: the examinee pack's files, a decrypted paper, and an answer file that is
 * written and read again. ReadPaper is shared by the paper and answer tests and calls Packs.Make
 * itself, so each test here makes the packs whichever test runs first.
 */
using System.IO;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.RoomRoundSubject;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Xunit;

namespace Melroro.Tests.BusinessCommon
{
    public class ModelTests
    {
        [Fact]
        public void ExamineePackFilesReadBackWithTheirIntegrityCodes()
        {
            Packs.Make();
            string dir = Packs.ExamineeDir + "\\";

            var org = FileManager.Read<OrganizationInfo>(dir + "OrganizationInfo.xml");
            var rooms = FileManager.Read<RoomInfo>(dir + "RoomInfo.xml");
            var arrange = FileManager.Read<ExamArrange>(dir + "ExamArrange.xml");
            var examinees = FileManager.Read<ExamineeInfo>(dir + "ExamineeInfo.xml");
            var rrs = FileManager.Read<RoomRoundSubject>(dir + "RoomRoundSubject.xml");

            Assert.Equal(SampleData.OrgId, org.GetCurrentOrganization().OrgID);
            Assert.Equal("第02试室", rooms.GetRoomById("02").RoomName);
            Assert.Equal(SampleData.ExamineeId("02", 3), arrange.GetExamineeId("02", "01", "3"));
            Assert.Equal("S00", arrange.GetExamByRoomRoundExamineeID(SampleData.TestExamineeId("01", 2), "00", "01").SubjectID);
            Assert.Equal(SampleData.ExamineeId("01", 1) + ".jpg", examinees.GetExamineeByID(SampleData.ExamineeId("01", 1)).Photo);
            Assert.Equal(2, rrs.Room[0].Round.Count);
            // The arrangement's stored Mac must match the check code recomputed from the content
            // that was read back.
            Assert.Equal(arrange.CreateCheckCode(), arrange.Mac);
        }

        [Fact]
        public void PaperDecryptsIntoEveryQuestionType()
        {
            PFPaper paper = ReadPaper("P01", "01");

            // Passing null builds the answer questions with no saved answers. The six question
            // types are then expected in order, one for each QuestionTypeList entry.
            paper.ConstructAnswer(null);

            Assert.IsType<DanXuanQuestion>(paper.QuestionTypeList[0].AnswerQuestionList[0]);
            Assert.IsType<DuoXuanQuestion>(paper.QuestionTypeList[1].AnswerQuestionList[0]);
            Assert.IsType<AnLiQuestion>(paper.QuestionTypeList[2].AnswerQuestionList[0]);
            Assert.IsType<GongYongTiGanQuestion>(paper.QuestionTypeList[3].AnswerQuestionList[0]);
            Assert.IsType<DanXuanPeiWuQuestion>(paper.QuestionTypeList[4].AnswerQuestionList[0]);
            Assert.IsType<DuoXuanPeiWuQuestion>(paper.QuestionTypeList[5].AnswerQuestionList[0]);
            Assert.Equal("P01\\img1.jpg", paper.QuestionTypeList[0].AnswerQuestionList[0].Ref[0].Src);
        }

        [Fact]
        public void AnswerFileCountsAnswersAndKeepsItsPlace()
        {
            using (var s = new Scratch())
            {
                PFPaper paper = ReadPaper("P01", "01");
                paper.ConstructAnswer(null);
                AnswerFile file = paper.GenerateAnswerFile(SampleData.ExamineeId("01", 1), s.Rel("answer.xml"));

                // One answer in QT1 and one in a sub-question of QT4 give the expected count of 2
                // after UpdateAnswerCount.
                file.Answer.GetAFQuestionById("QT1", "Q12", "Q12").S = "Q12_B";
                file.Answer.GetAFQuestionById("QT4", "Q41", "Q41_2").S = "Q41_2_A";
                file.Answer.UpdateAnswerCount();
                // The current place set here must survive the write and the read: question Q41 and
                // sub number 2. The paper rebuilt from the read file must also land on Q41.
                file.Answer.UpdateCurrentIndex(5, 2);
                FileManager.Write(file);
                AnswerFile read = FileManager.Read<AnswerFile>(s.Rel("answer.xml"));

                Assert.Equal("2", read.Answer.AnswerCount);
                Assert.Equal("Q41", read.GetCurrentAFQuestion().I);
                Assert.Equal(2, read.GetCurrentSubNumber());
                paper.ConstructAnswer(read);
                Assert.Equal("Q41", paper.GetCurrentQuestion().QID);
            }
        }

        internal static PFPaper ReadPaper(string paperId, string round)
        {
            Packs.Make();
            string path = Packs.PaperDir + "_papers\\Papers\\" + paperId + "\\Paper.xml";
            // Paper.xml is encrypted with the round's core password, and the decrypted stream is
            // read into the model before the using block disposes it.
            using (Stream stream = EncryptionUtil.DecryptFile(path, SampleData.CorePwd(round)))
            {
                return FileManager.Read<PFPaper>(stream);
            }
        }
    }
}

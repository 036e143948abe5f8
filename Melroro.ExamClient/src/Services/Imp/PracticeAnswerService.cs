/*
 * Practice-mode answer service: it reuses the base logic but sends nothing to the server and
 * writes nothing to disk. Every upload hook, the parameterless SaveAnswerFile and both
 * UpdateLocalFile overloads are empty. SaveAnswerFile(AnswerFile) only caches the file. The copied
 * overrides therefore still check state and update the in-memory file, but their SaveAnswerFile
 * calls do nothing.
 */
using System;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Global;


namespace Melroro.ExamClient.Services.Imp
{
    public class PracticeAnswerService : AnswerService
    {
        /// <summary>
        /// 提交答案时，保存答案不上传
        /// </summary>
        public override void SubmitAnswerFile()
        {
            if (answerFile == null)
                throw new BusinessException("交卷时答题文件不存在！");
            answerFile.Submit = "1";

            // Resolves to the empty SaveAnswerFile override below, so submission only changes the
            // in-memory Submit flag.
            SaveAnswerFile();
        }

        /// <summary>
        /// 保存试题答案
        /// </summary>
        /// <param name="baseQuestion"></param>
        public override void SaveQuestionAnswer(BaseQuestion baseQuestion)
        {
            if (baseQuestion == null)
                throw new BusinessException("保存问题答案时，传入的答案为空！");
            if (answerFile == null)
                throw new BusinessException("保存问题答案时,答题文件不存在！");

            BaseQuestion currentQuestion = baseQuestion.GetCurrentQuestion();
            if (currentQuestion == null)
                throw new BusinessException("保存问题答案时，传入的答案为空！");
            AFQuestion afQuestion = answerFile.GetAFQuestionById(baseQuestion.ParentType.QTID, baseQuestion.QID, currentQuestion.QID);

            if (afQuestion == null)
                throw new BusinessException("保存问题答案时，答题列表中没有该题！");

            afQuestion.S = currentQuestion.IsAnswed ? currentQuestion.GetAnswerListString() : "";
            answerFile.UpdateAnswerCount();

            // Updates the stored answer and the count in memory only; nothing is saved or
            // uploaded.
            SaveAnswerFile();
        }

        public override void UndoSubmitAnswerFile(int adjustTime)
        {
            if (!MachineStateLService.IsRightState(StateCodeEnum.交卷状态))
                throw new BusinessException("当前考试机不是交卷状态，不能撤消交卷！");
            if (answerFile == null)
                throw new BusinessException("交卷时答题文件不存在！");
            answerFile.Submit = "0";

            if (adjustTime != 0)
            {
                string currentRoundId = MachineStateLService.GetMachine().RoundID;
                // The checks and time adjustment are the same as in the base class; only the
                // upload is omitted.
                DoAdjustTime(currentRoundId, adjustTime);
            }

            SaveAnswerFile();
        }


        public override void UpdateQuestionType(QuestionType questionType)
        {
            if (answerFile == null)
            {
                return;
            }
            answerFile.UpdateQuestionType(questionType);
            SaveAnswerFile();
        }


        public override void UpdateUsedTime(TimeSpan time)
        {
            if (answerFile == null)
                throw new BusinessException("更新已用时答题文件不存在！");
            answerFile.TimeUsed = time.ToString();

            // Same as the base version without the upload.
            SaveAnswerFile();
        }

        public override void AdjustTime(int adjustTime)
        {
            if (!MachineStateLService.IsRightState(StateCodeEnum.答题状态))
                throw new BusinessException("当前考试机不是在考状态，不能调整时间！");
            if (answerFile == null)
                throw new BusinessException("调整时间时答题文件不存在！");
            if (adjustTime == 0)
                return;
            // Runs the base cut check and adjustment, then raises TimeChange directly.
            DoAdjustTime(MachineStateLService.GetMachine().RoundID, adjustTime);
            SaveAnswerFile();
            OnTimeChange();
        }

        /// <summary>
        /// 模拟考试时关闭上传答案文件方法
        /// </summary>
        protected override void UploadAnswerFile()
        {
        }
        protected override void UploadAnswerFileCatchException()
        {
        }
        protected override void UploadAnswerFileNotCatchBusinessExp()
        {
        }
        public override void SaveAnswerFile()
        {
        }
        public override void SaveAnswerFile(AnswerFile answerFile)
        {
            if (answerFile == null)
                return;
            // Only caches the file: unlike the base version, it neither checks FilePath nor
            // rewrites it.
            this.answerFile = answerFile;
        }
        /// <summary>
        /// Both overloads skip the base renaming of older answer files to "bak" copies.
        /// </summary>
        public override void UpdateLocalFile(AnswerFile currentAnswerFile)
        {
        }
        public override void UpdateLocalFile(AnswerFile currentAnswerFile, string examineeId, string roundId)
        {
        }
    }

}

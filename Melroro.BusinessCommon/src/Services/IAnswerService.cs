using System;
using System.Collections.Generic;
using Melroro.Framework;
using Melroro.BusinessCommon.Models.Files.AnswerFile;

using Melroro.BusinessCommon.Models.Files.Paper;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// UndoSubmitAnswerFile and AdjustTime both take adjustTime, which AdjustTime documents in
    /// seconds. IMachineStateService.UndoSubmit takes an int of the same name. UpdateLocalFile has
    /// two overloads: one works on the current file, the other also takes examineeId and roundId
    /// for the local test round.
    /// </summary>
    public interface IAnswerService
    {
        /// <summary>
        /// 加载本机所有答案文件
        /// </summary>
        /// <returns></returns>
        List<AnswerFile> LoadLocalAnswerFiles();

        /// <summary>
        /// 加载服务器端所有答案文件
        /// </summary>
        /// <returns></returns>
        List<AnswerFile> LoadServerAnswerFiles();

        /// <summary>
        /// 更新本地文件
        /// </summary>
        void UpdateLocalFile(AnswerFile currentAnswerFile);

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="answerFile"></param>
        void SaveAnswerFile(AnswerFile answerFile);

        /// <summary>
        /// 提交答案文件
        /// 模拟客户端答案文件提交申请
        /// </summary>
        void SubmitAnswerFile();
        /// <summary>
        /// 撤销提交答案文件
        /// 模拟客户端答案文件撤销提交申请
        /// </summary>
        void UndoSubmitAnswerFile(int adjustTime);

        /// <summary>
        /// 调整考试时间
        /// </summary>
        /// <param name="adjustTime">调整时间，以秒为单位</param>
        void AdjustTime(int adjustTime);

        /// <summary>
        /// 更新考试用时
        /// </summary>
        /// <param name="time"></param>
        void UpdateUsedTime(TimeSpan time);


        /// <summary>
        /// 更新考试用时
        /// </summary> 
        /// <param name="time"></param>
        void UpdateUsedTimeWithNoUpload(TimeSpan time);

        /// <summary>
        /// 时间变更事件
        /// </summary>
        event EventHandler TimeChange;

        /// <summary>
        /// 获取考试用时
        /// </summary>
        /// <returns></returns>
        String GetTimeUsed();

        /// <summary>
        /// 获取试卷总题数
        /// </summary>
        /// <returns></returns>
        int GetTotalCount();

        /// <summary>
        /// 获取考生编号
        /// </summary>
        /// <returns></returns>
        String GetExamineeId();

        /// <summary>
        /// 获取已答题数
        /// </summary>
        /// <returns></returns>
        int GetAnswerCount();

        /// <summary>
        /// 获取调整时间
        /// </summary>
        /// <returns></returns>
        String GetAdjustTime();

        /// <summary>
        /// 是否还有剩余时间
        /// </summary>
        /// <returns></returns>
        bool IsTimeLeft();

        /// <summary>
        /// 保存当前题答案
        /// </summary>
        void SaveQuestionAnswer(BaseQuestion baseQuestion);

        /// <summary>
        /// 更新当前题编号
        /// </summary>
        /// <param name="baseNumber"></param>
        /// <param name="subNumber"></param>
        void UpdateCurrentIndex(int baseNumber, int subNumber);

        /// <summary>
        /// 更新总题数和已答题数
        /// </summary>
        void UpdateTotalCount();

        /// <summary>
        /// 用答案文件替换试卷结构中的答案
        /// </summary>
        void SetAnswerFile();

        /// <summary>
        /// 获取答案
        /// </summary>
        /// <param name="roundId"></param>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        List<AnswerFile> GetLocalAnswerFile(String roundId, String examineeId);

        /// <summary>
        /// 获取所有考生的答案
        /// </summary>
        /// <returns></returns>
        Dictionary<AnswerFile, String> GetAllAnswerFile();

        /// <summary>
        /// 保存答案
        /// </summary>
        /// <returns></returns>
        void SaveCertainAnswerFile(AnswerFile answerFile);

        
        /// <summary>
        /// 修改本地测试场次考生
        /// </summary>
        /// <param name="currentAnswerFile"></param>
        /// <param name="examineeId"></param>
        void UpdateLocalFile(AnswerFile currentAnswerFile,String examineeId,String roundId);

        /// <summary>
        /// 修改当前题型
        /// </summary>
        /// <param name="questionType"></param>
        void UpdateQuestionType(QuestionType questionType);

        /// <summary>
        /// Takes the round and examinee as separate IDs, in the same order as GetLocalAnswerFile.
        /// </summary>
        void UploadAnswerFile(String round, string examineeId);
        /// <summary>
        /// Counterpart of GetTotalCount. Keep the two pairs distinct when changing either.
        /// </summary>
        int GetBaseTotalCount();
        /// <summary>
        /// Counterpart of GetAnswerCount. UpdateTotalCount is the documented refresh for the
        /// non-base pair.
        /// </summary>
        int GetBaseAnswerCount();
    }
}

/*
 * Contract for loading an exam paper, either by test password or by directory and paper id, and
 * then moving through it. The current question type and question can be read, set, cleared and
 * stepped with Next and Previous, each of which returns a QuestionNumber for the new position.
 * Answer files are built from, or fed into, the same service.
 */
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.AnswerFile;

namespace Melroro.BusinessCommon.Services
{
    public interface IPaperService
    {
        /// <summary>
        /// 构造新的答题文件
        /// </summary>
        void ConstructAnswer(AnswerFile answerFile);

        /// <summary>
        /// 根据试卷内容构造答题文件
        /// </summary>
        AnswerFile GenerateAnswerFile(string examineeId);

        /// <summary>
        /// 得到当前的试卷号、包号、转数等信息
        /// </summary>
        string GetPaperDescription();

        /// <summary>
        /// 当前试卷
        /// </summary>
        void LoadPaper(string testPassword);

        /// <summary>
        /// 当前试卷
        /// </summary>
        void LoadPaperById(string paperDirectory, string paperId);

        /// <summary>
        /// Returns the loaded paper as a PFPaper.
        /// </summary>
        PFPaper GetCurrentPaper();

        string GetCurrentPaperID();

        /// <summary>
        /// 得到当前试卷目录
        /// </summary>
        string GetCurrentPaperDirectory();

        /// <summary>
        /// 试卷里面的小题
        /// </summary>
        BaseQuestion GetCurrentQuestion();

        /// <summary>
        /// 试卷里面的大题
        /// </summary>
        QuestionType GetCurrentQuestionType();

        /// <summary>
        /// 转到下一小题
        /// </summary>
        QuestionNumber Next();

        /// <summary>
        /// 转到上一小题
        /// </summary>
        QuestionNumber Previous();

        /// <summary>
        /// 当前的小题的大小题号
        /// </summary>
        QuestionNumber CurrentNumber();

        bool IsQuestionTypeChange(QuestionType destQuestionType);

        /// <summary>
        /// Looks a question up by base number and sub-number, returning the BaseQuestion and
        /// passing a QuestionType back through destQuestionType.
        /// </summary>
        BaseQuestion GetQuestionByNumber(int baseNumber, int subNumber, out QuestionType destQuestionType);

        /// <summary>
        /// Takes the same three pieces that GetQuestionByNumber yields: question type, question and
        /// sub-number.
        /// </summary>
        void SetCurrentQuestion(QuestionType questionType, BaseQuestion baseQuestion, int subNumber);
       
        void ClearCurrent();

        /// <summary>
        /// Returns a QuestionNumber and hands the matching BaseQuestion back through
        /// firstBaseQuestion.
        /// </summary>
        QuestionNumber GetQuestionTypeFirstBaseQuestion(QuestionType questionType, out BaseQuestion firstBaseQuestion);

        /// <summary>
        /// 得到还没有作答的题目列表
        /// </summary>
        string GetNoAnswedList();
           

        /// <summary>
        /// 重新计算试卷参数属性
        /// </summary>
        void ReSetPaperProperty(PFPaper paper);
    }
}

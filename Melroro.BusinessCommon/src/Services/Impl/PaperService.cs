/*
 * Serves the current exam paper to callers as a LocalService implementing IPaperService. Most
 * methods check the protected paper field, throw BusinessException when no paper is set, and
 * otherwise hand the call to the PFPaper object; GetPaperDescription and GetNoAnswedList return an
 * empty string instead of throwing. Loading, answer-file generation and the current paper id are
 * virtual, with empty or default bodies here, so the paper and paperId values this class reads
 * come from code that assigns those protected members.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.RoundPwd;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.RoomRound;
using Melroro.Common.Util;
using Melroro.Framework;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class PaperService : LocalService, IPaperService
    {
        /// <summary>
        /// Relative to the execution directory; GetCurrentPaperDirectory appends the paper id and a
        /// trailing backslash to it.
        /// </summary>
        protected const String PaperRootDirctory = "\\Data\\OriginalData\\Paper\\Papers\\";//试卷根目录
        /// <summary>
        /// A composite format with five placeholders: {0} is a folder under RunData and the other
        /// four are joined by underscores into the file name, so formatting with a, b, c, d and e
        /// gives \Data\RunData\a\Answer\b_c_d_e.xml.
        /// </summary>
        protected const string AnswerFilePathFormat = "\\Data\\RunData\\{0}\\Answer\\{1}_{2}_{3}_{4}.xml";//答案存放根目录
        /// <summary>
        /// 当前试卷
        /// </summary>
        protected PFPaper paper;

        private IEncryptRoundPwdService encryptRoundPwdLService;
        public IEncryptRoundPwdService EncryptRoundPwdLService {
            get {
                return encryptRoundPwdLService;
            }
            set {
                encryptRoundPwdLService = value;
            }
        }

        /// <summary>
        /// 当前考生试卷
        /// </summary>
        protected string paperId="";


        /// <summary>
        /// 加载试卷(服务端)
        /// </summary>
        public virtual void LoadPaper(string testPassword)
        {
        }

        /// <summary>
        /// 根据试卷目录和试卷编号加载试卷
        /// </summary>
        /// <param name="paperDirectory"></param>
        /// <param name="paperID"></param>
        public virtual void LoadPaperById(string paperDirectory, string paperId)
        {
        }

        /// <summary>
        /// 重置试卷属性
        /// </summary>
        /// <param name="paper"></param>
        public void ReSetPaperProperty(PFPaper paper)
        {
            // Works on the paper passed in, whose name hides the paper field, so the current paper
            // changes only when that same object is given; a null argument is ignored.
            if (paper == null)
            {
                return;
            }

            // Each question type is forced to the same settings: IsAnswerRandom, IsQuestionRandom
            // and IsSelectAll become "0", and IsQBack and IsQTBack become "1".
            foreach (QuestionType questionType in paper.QuestionTypeList)
            {
                questionType.IsAnswerRandom = "0";
                questionType.IsQBack = "1";
                questionType.IsQTBack = "1";
                questionType.IsQuestionRandom = "0";
                questionType.IsSelectAll = "0";
            }
        }
     
        /// <summary>
        /// 获取当前试卷
        /// </summary>
        /// <returns></returns>
        public PFPaper GetCurrentPaper()
        {
            // Throws instead of returning null, so callers can rely on getting a paper back.
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper;
        }


        #region 构造答案

        /// <summary>
        /// 构造答案
        /// </summary>
        public void ConstructAnswer(AnswerFile answerFile)
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            paper.ConstructAnswer(answerFile);

        }

        #endregion

        /// <summary>
        /// 生成答案文件
        /// </summary>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        public virtual AnswerFile GenerateAnswerFile(String examineeId)
        {
            // The base version always returns null, so callers using this class directly get no
            // answer file.
            return null;
        }


        public string GetPaperDescription()
        {
            // Returns an empty string when no paper is set, unlike the navigation methods, which
            // throw.
            if (paper == null)
            {
                return "";
            }
            return paper.GetPaperDescription();
        }

        /// <summary>
        /// 获取当前试卷的编号
        /// </summary>
        /// <returns></returns>
        public virtual string GetCurrentPaperID()
        {
            // The base version returns an empty string whatever paperId holds.
            return "";
        }

        /// <summary>
        /// 获取当前试卷的路径
        /// </summary>
        /// <returns></returns>
        public virtual string GetCurrentPaperDirectory()
        {
            // With the default empty paperId this resolves to the Papers root itself; with paperId
            // "P01" it passes \Data\OriginalData\Paper\Papers\P01\ to PathUtil.GetFullPath.
            return PathUtil.GetFullPath(PaperRootDirctory + paperId + "\\");
        }

        #region 获取题、题型、题号

        /// <summary>
        /// 获取当前题
        /// </summary>
        /// <returns></returns>
        public BaseQuestion GetCurrentQuestion()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper.GetCurrentQuestion();
        }


        /// <summary>
        /// 获取当前题型
        /// </summary>
        /// <returns></returns>
        public QuestionType GetCurrentQuestionType()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper.GetCurrentQuestionType();
        }

        /// <summary>
        /// 根据题号获取题对象(如果是题型2，自动调整，如果题组为选择末题组，返回null)
        /// </summary>
        /// <param name="questionNumber"></param>
        /// <param name="destQuestionType"></param>
        /// <returns></returns>
        public BaseQuestion GetQuestionByNumber(int baseNumber, int subNumber, out QuestionType destQuestionType)
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            // The out question type and any adjustment of the requested number are decided by
            // PFPaper.GetQuestionByNumber.
            return paper.GetQuestionByNumber(baseNumber, subNumber, out destQuestionType);
        }

        /// <summary>
        /// 设置当前题
        /// </summary>
        /// <param name="questionType"></param>
        /// <param name="baseQuestion"></param>
        public void SetCurrentQuestion(QuestionType questionType, BaseQuestion baseQuestion, int subNumber)
        {
            // The question is checked before the paper, so a null question reports its own error
            // even when no paper is set.
            if (baseQuestion == null)
            {
                throw new BusinessException("不能设置空的题为当前题！");
            }
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            paper.SetCurrentQuestion(questionType, baseQuestion, subNumber);
        }

        /// <summary>
        /// 下一题（如果没有动态切换到下一大题）
        /// </summary>
        /// <returns></returns>
        public QuestionNumber Next()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            // Only guards against a missing paper; the move and the returned number come from
            // PFPaper.Next.
            return paper.Next();
        }

        /// <summary>
        /// 上一题（如果没有动态切换到上一大题）
        /// </summary>
        /// <returns></returns>
        public QuestionNumber Previous()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper.Previous();
        }
        /// <summary>
        /// 获取当前题的题号
        /// </summary>
        /// <returns></returns>
        public QuestionNumber CurrentNumber()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper.CurrentNumber();
        }

        /// <summary>
        /// 判断题型是否改变
        /// </summary>
        /// <param name="destQuestionType"></param>
        /// <returns></returns>
        public bool IsQuestionTypeChange(QuestionType destQuestionType)
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            return paper.IsQuestionTypeChange(destQuestionType);
        }

        /// <summary>
        /// 清空当前题、当前题型
        /// </summary>
        public void ClearCurrent()
        {
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            // Clears only the paper's current question and type; the paper itself stays set.
            paper.ClearCurrent();

        }


        /// <summary>
        /// 获取题型第一题的编号（如果题型为题型2，返回末题组第一题编号）
        /// </summary>
        /// <returns></returns>
        public QuestionNumber GetQuestionTypeFirstBaseQuestion(QuestionType questionType, out BaseQuestion firstBaseQuestion)
        {
            // The paper is checked before the question type, so when both are missing the paper
            // error is the one thrown.
            if (paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }

            if (questionType == null)
            {
                throw new BusinessException("题型对象为空！");
            }
            return paper.GetQuestionTypeFirstBaseQuestion(questionType, out firstBaseQuestion);
        }

        /// <summary>
        /// 获取未完成题编号列表
        /// </summary>
        /// <returns></returns>
        public String GetNoAnswedList()
        {
            // Returns an empty string instead of throwing when no paper is set.
            if (paper == null)
            {
                return "";
            }
            return paper.GetNoAnswedList();
        }

        #endregion
    }
}

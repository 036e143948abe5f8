/*
 * Represents a loaded paper as a list of question types and drives navigation while a candidate
 * answers. GenerateAnswerFile builds a new, empty answer file from the types. ConstructAnswer
 * builds each type's answer list, restoring it from an answer file where an entry matches, and
 * then picks the current type that GetQuestionByNumber and CurrentNumber rely on. The paper tracks
 * only which type is current, while each QuestionType tracks its own current question. Next,
 * Previous and CurrentNumber turn a number within a type into a paper-wide number by adding the
 * base question counts of all earlier types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// Paper - 试卷文件对象
    /// </summary>
    [SerializableAttribute()]
    [XmlRootAttribute("Paper", IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class PFPaper : FileBase
    {
        /// <summary>
        /// Serialized as repeated QuestionType elements; their order here sets the paper-wide
        /// question numbering.
        /// </summary>
        private List<QuestionType> questionTypeList;

        private string fileName;

        /// <summary>
        /// QuestionType - 属性QuestionType
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("QuestionType")]
        public List<QuestionType> QuestionTypeList
        {
            get { return this.questionTypeList; }
            set { this.questionTypeList = value; }
        }

        /// <summary>
        /// FileName - 属性FileName
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// GenerateAnswerFile - 生成答题文件
        /// </summary>
        /// <param name="examineeId">@param examineeId-准考证号</param>
        /// <param name="answerPath">@param answerPath-答题文件存放路径</param>
        /// <returns>@return</returns>
        public AnswerFile.AnswerFile GenerateAnswerFile(string examineeId, string answerPath)
        {
            // The new answer file has no answers: AnswerCount and Index start at "0", TimeUsed and
            // AdjustTime at "00:00:00", and Submit at "0".
            AnswerFile.AnswerFile answerFile = new AnswerFile.AnswerFile();

            answerFile.FilePath = answerPath;

            AFAnswer answer = new AFAnswer();
            answer.QustionTypeList = new List<AFQuestionType>();
            AFQuestionType afQuestionType;
            // Each type builds its own answer-file entry; AddAFQuestionType drops a null entry, so
            // such a type simply has no entry in the answer file.
            foreach (QuestionType questionType in questionTypeList)
            {
                afQuestionType = questionType.GetAFQuestionType();
                answer.AddAFQuestionType(afQuestionType);
            }
            answer.AnswerCount = "0";
            answer.Index = "0";
            // Total is computed from the entries just added; two types counting 10 and 5 questions
            // give "15".
            answer.UpdateTotalCount();

            answerFile.Answer = answer;
            answerFile.Submit = "0";
            answerFile.ExamineeID = examineeId;
            answerFile.TimeUsed = "00:00:00";

            // 添加调整时间
            answerFile.AdjustTime = "00:00:00";
            // The answer file stores this paper's Mac value and the name that
            // PathUtil.GetFileNameWithOutExtension derives from FileName.
            answerFile.PFMac = this.Mac;
            answerFile.PFName = PathUtil.GetFileNameWithOutExtension(fileName);
            return answerFile;
        }

        /// <summary>
        /// GetPaperDescription - 获取试卷描述
        /// </summary>
        /// <returns>返回试卷描述信息</returns>
        public string GetPaperDescription()
        {
            StringBuilder description = new StringBuilder();
            // Two parts get a fixed wording; any other count is written with
            // StringUtil.GetChineseNum. Each following line numbers a part from 1 and adds the
            // type's QTName.
            if (QuestionTypeList.Count == 2)
            {
                description.Append("本试卷共由两部分组成\n");
            }
            else
            {
                description.Append("本试卷共由" + StringUtil.GetChineseNum(QuestionTypeList.Count) + "部分组成\n");
            }
            for (int i = 0; i < QuestionTypeList.Count; i++)
            {
                description.Append("第" + StringUtil.GetChineseNum(i + 1) + "部分：  ");
                description.Append(questionTypeList[i].QTName + "\n");
            }
            return description.ToString();
        }

        /// <summary>
        /// Created anew by each ConstructAnswer call and shared by all question types during that
        /// call.
        /// </summary>
        private Random random;

        /// <summary>
        /// ConstructAnswer - 构造答题列表
        /// </summary>
        /// <param name="answerFile">@param answerFile-答题文件，可为空</param>
        public void ConstructAnswer(AnswerFile.AnswerFile answerFile)
        {
            // A new Guid's hash gives a different seed on each call, whereas the parameterless
            // Random uses the tick count and could repeat for papers built within the same tick.
            int seed = Guid.NewGuid().GetHashCode();
            random = new Random(seed);

            // With no types the method returns before SetCurrentQuestion, so the current type
            // stays as it was.
            if (questionTypeList == null)
            {
                return;
            }
            AFQuestionType afQuestionType;
            foreach (QuestionType questionType in questionTypeList)
            {
                // A type is restored from the answer file only when an entry with the same QTID
                // exists; otherwise it gets a new answer list, so one paper can mix restored and
                // new types.
                if (answerFile != null)
                {
                    afQuestionType = answerFile.GetAFQuestionType(questionType.QTID);
                    if (afQuestionType != null)
                    {
                        questionType.ConstructAnswerQuestionList(afQuestionType, random);
                        continue;
                    }
                }

                questionType.ConstructAnswerQuestionList(random);
            }
            // Runs after every type has an answer list, because finding the current question
            // searches those lists.
            SetCurrentQuestion(answerFile);
        }

        private QuestionType currentQuestionType;
        /// <summary>
        /// SetCurrentQuestion - 设置当前题型
        /// </summary>
        /// <param name="answerFile">@param answerFile-答题文件</param>
        private void SetCurrentQuestion(AnswerFile.AnswerFile answerFile)
        {
            // An empty but non-null list passes ConstructAnswer's null check and throws here.
            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                throw new BusinessException("在当前试卷题型列表为空");
            }

            AFQuestion currentAFQuestion = null;
            int currentSubNumber = 0;
            if (answerFile != null)
            {
                currentAFQuestion = answerFile.GetCurrentAFQuestion();
                currentSubNumber = answerFile.GetCurrentSubNumber();

                // Each type is asked in order whether it holds the saved question and sub-number;
                // the first type that accepts becomes current.
                if (currentAFQuestion != null)
                {
                    foreach (QuestionType questionType in questionTypeList)
                    {
                        // Types without an answer list cannot hold the saved question and are
                        // skipped.
                        if (questionType.AnswerQuestionList == null)
                        {
                            continue;
                        }
                        if (questionType.SetCurrentQuestion(currentAFQuestion, currentSubNumber))
                        {
                            currentQuestionType = questionType;
                            return;
                        }
                    }
                }
            }
            // With no answer file, no saved position, or no type that accepts it, the first type
            // becomes current and sets its own default current question.
            currentQuestionType = questionTypeList[0];
            currentQuestionType.SetCurrentQuestion();
        }

        /// <summary>
        /// SetCurrentQuestion - 设置当前题
        /// </summary>
        /// <param name="questionType">@param questionType-当前题型</param>
        public void SetCurrentQuestion(QuestionType questionType, BaseQuestion baseQuestion, int subNumber)
        {
            if (baseQuestion == null)
            {
                throw new BusinessException("不能设置空的题对象为当前题！");
            }
            if (questionType == null)
            {
                throw new BusinessException("不能设置空的题型对象为当前题型！");
            }
            // The type's own current question is set first; the paper's current type changes only
            // after both list checks below pass.
            questionType.SetCurrentQuestion(baseQuestion, subNumber);

            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                throw new BusinessException("当前题型列表为空！");
            }
            if (questionTypeList.IndexOf(questionType) < 0)
            {
                throw new BusinessException(questionType.Type + "不是当前试卷的题型对象！");
            }
            this.currentQuestionType = questionType;
        }

        /// <summary>
        /// IsQuestionTypeChange - 判断题型是否发生变化
        /// </summary>
        /// <param name="destQuestionType">@param destQuestionType-将要转换的新题型</param>
        /// <returns>@return</returns>
        public bool IsQuestionTypeChange(QuestionType destQuestionType)
        {
            // A missing current type or a null target both count as a change; false is returned
            // only when the two compare equal with ==.
            if (this.currentQuestionType == null)
            {
                return true;
            }
            if (destQuestionType == null)
            {
                return true;
            }
            if (this.currentQuestionType == destQuestionType)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// GetCurrentQuestion - 获取当前题
        /// </summary>
        /// <returns>返回当前题</returns>
        public BaseQuestion GetCurrentQuestion()
        {
            if (currentQuestionType != null)
            {
                return currentQuestionType.GetCurrentQuestion();
            }
            return null;
        }

        /// <summary>
        /// GetCurrentQuestionType - 获取当前题型
        /// </summary>
        /// <returns>返回当前题型</returns>
        public QuestionType GetCurrentQuestionType()
        {
            return currentQuestionType;
        }

        /// <summary>
        /// Maps a paper-wide base number to its type and returns, through qTStartNumber, the
        /// paper-wide number of that type's first question. Example: with types of 5 and 3 base
        /// questions and baseNumber 7, 0+5 &lt; 7, then 5+3 &gt;= 7, so the second type is returned
        /// with qTStartNumber 6.
        /// </summary>
        private QuestionType GetQuestionType(int baseNumber, out int qTStartNumber)
        {
            if (questionTypeList == null)
            {
                throw new BusinessException("在当前试卷里未找到题号为" + baseNumber + "的题");
            }

            int startBaseNumber = 0;
            int qCount;
            foreach (QuestionType qt in questionTypeList)
            {
                qCount = qt.GetBaseQuestionCount();
                // Only an upper bound is tested, so a number of 0 or less matches the first type.
                if ((startBaseNumber + qCount) >= baseNumber)
                {
                    qTStartNumber = startBaseNumber + 1;
                    return qt;
                }
                startBaseNumber += qCount;
            }
            // Numbers above the paper's total base question count end up here and throw.
            throw new BusinessException("在当前试卷里未找到题号为" + baseNumber + "的题");
        }

        /// <summary>
        /// GetQuestionByNumber - 根据题的编号获取对应的题目对象
        /// </summary>
        /// <param name="baseNumber">@param baseNumber-根据题号</param>
        /// <param name="subNumber">@param subNumber-子题号</param>
        /// <param name="destQuestionType">@param destQuestionType-指定题型</param>
        /// <returns>@return</returns>
        public BaseQuestion GetQuestionByNumber(int baseNumber, int subNumber, out QuestionType destQuestionType)
        {
            int qTStartNumber;
            QuestionType qt = GetQuestionType(baseNumber, out qTStartNumber);

            // Within the current type only InnerMove has to allow the step; a move to another type
            // must also pass MoveOut on the current type and MoveIn on the target.
            if (qt == currentQuestionType)
            {//当前题型指定题
                // baseNumber - qTStartNumber + 1 is the number within the type; in the example
                // above, 7 - 6 + 1 = 2.
                if (currentQuestionType.InnerMove(baseNumber - qTStartNumber + 1, subNumber) == false)
                {
                    BaseQuestion q = currentQuestionType.GetBaseQuestionByNumber(baseNumber - qTStartNumber + 1);
                    // Whatever the sub-question check finds, a refused move ends in
                    // BusinessException.
                    if (q.IsSubAnswed(subNumber) == true) //子题已答，当前题型不可更改
                    {
                        throw new BusinessException("当前题型不可回退，请按顺序作答。");
                    }
                    else //不可移出当前题型
                    {
                        throw new BusinessException("当前题型不可回退，请按顺序作答。");
                    }
                }
                destQuestionType = currentQuestionType;
                return destQuestionType.GetBaseQuestionByNumber(baseNumber - qTStartNumber + 1);
            }

            //其他题型
            if (currentQuestionType.MoveOut() == false)
            {
                throw new BusinessException("题型间不可回退，请继续完成本部分试题。");
            }

            // The target type must accept entry before the position inside it is checked.
            if (qt.MoveIn() == false)
            {
                throw new BusinessException("题型间不可回退，请按顺序作答。");
            }

            if (qt.InnerMove(baseNumber - qTStartNumber + 1, subNumber) == false)
            {
                throw new BusinessException("目的题型[" + qt.QTName + "]不可回退，请按顺序作答！");
            }
            // destQuestionType tells the caller which type now holds the question; this method
            // does not change currentQuestionType.
            destQuestionType = qt;
            return qt.GetBaseQuestionByNumber(baseNumber - qTStartNumber + 1);
        }

        /// <summary>
        /// Next - 下一题
        /// </summary>
        /// <returns>返回下一题的编号结构</returns>
        public QuestionNumber Next()
        {
            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                throw new BusinessException("当前题型列表为空！");
            }

            QuestionNumber questionNumber = null;
            // With no current type the search starts at the first type.
            int index = 0;
            if (currentQuestionType != null)
            {
                index = questionTypeList.IndexOf(currentQuestionType);
            }

            // The current type is asked first, and later types only when it has no next question;
            // null is returned once the last type has none.
            for (int i = index; i < questionTypeList.Count; i++)
            {
                questionNumber = questionTypeList[i].Next();
                if (questionNumber != null)
                {
                    // Turns the number within the type into a paper-wide number: local 2 in a type
                    // preceded by types of 5 and 3 base questions becomes 10.
                    questionNumber.BaseNumber = questionNumber.BaseNumber + GetPreQuestionCount(questionTypeList[i]);
                    break;
                }
            }
            return questionNumber;
        }

        private int GetPreQuestionCount(QuestionType questionType)
        {
            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                return 0;
            }
            if (questionType == null)
            {
                return 0;
            }
            // Adds up the base counts of all types before this one; a type not in the list gives
            // IndexOf -1, so the loop does not run and 0 is returned.
            int index = this.questionTypeList.IndexOf(questionType);
            int count = 0;
            for (int i = 0; i < index; i++)
            {
                count += questionTypeList[i].GetBaseQuestionCount();
            }
            return count;
        }

        /// <summary>
        /// Previous - 上一题
        /// </summary>
        /// <returns>返回上一题的编号结构</returns>
        public QuestionNumber Previous()
        {
            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                throw new BusinessException("当前题型列表为空！");
            }

            QuestionNumber questionNumber = null;
            int index = 0;
            if (currentQuestionType != null)
            {
                index = questionTypeList.IndexOf(currentQuestionType);
            }

            // Works like Next in reverse: it walks from the current type back to the first and
            // returns null when no type has a previous question.
            for (int i = index; i >= 0; i--)
            {
                questionNumber = questionTypeList[i].Previous();
                if (questionNumber != null)
                {
                    questionNumber.BaseNumber = questionNumber.BaseNumber + GetPreQuestionCount(questionTypeList[i]);
                    break;
                }
            }
            return questionNumber;
        }

        /// <summary>
        /// CurrentNumber - 获取当前题的编号结构
        /// </summary>
        public QuestionNumber CurrentNumber()
        {
            if (ArrayUtil.IsNullOrEmpty(questionTypeList))
            {
                throw new BusinessException("当前题型列表为空！");
            }
            if (currentQuestionType == null)
            {
                throw new BusinessException("还未设置当前题型，当前题型为空！");
            }
            // BaseNumber on the returned object is shifted by the base question counts of the
            // earlier types.
            QuestionNumber questionNumber = currentQuestionType.CurrentNumber();
            questionNumber.BaseNumber += GetPreQuestionCount(currentQuestionType);

            return questionNumber;
        }

        /// <summary>
        /// ClearCurrent - 清除当前题
        /// </summary>
        public void ClearCurrent()
        {
            // Does nothing when no type is current; otherwise the type clears its own position
            // before the reference is dropped.
            if (this.currentQuestionType != null)
            {
                this.currentQuestionType.ClearCurrent();
                this.currentQuestionType = null;
            }
        }

        /// <summary>
        /// GetQuestionTypeFirstBaseQuestion - 获取题型答题列表的第一道题
        /// </summary>
        /// <param name="questionType">@param questionType-题型对象</param>
        /// <param name="firstBaseQuestion">@param firstBaseQuestion-答题列表的第一道题对象</param>
        /// <returns>@return</returns>
        public QuestionNumber GetQuestionTypeFirstBaseQuestion(QuestionType questionType, out BaseQuestion firstBaseQuestion)
        {
            if (ArrayUtil.IsNullOrEmpty(questionType.AnswerQuestionList))
            {
                throw new BusinessException("当前题型" + questionType.QTID + "无答题列表");
            }
            // SubNumber is 1 for a question with sub-questions and 0 otherwise; the first question
            // of the third type, after types of 5 and 3 questions, gets BaseNumber 9.
            firstBaseQuestion = questionType.AnswerQuestionList[0];
            QuestionNumber questionNumber = new QuestionNumber();
            questionNumber.SubNumber = 0;
            if (firstBaseQuestion is BaseWithSubQuestion)
            {
                questionNumber.SubNumber = 1;
            }
            questionNumber.BaseNumber = 1 + GetPreQuestionCount(questionType);

            return questionNumber;
        }

        /// <summary>
        /// 获取未作决的试题的编号
        /// </summary>
        /// <returns>试题编号列表，如1、2、3，空则表示全部已作答</returns>
        public string GetNoAnswedList()
        {
            if (questionTypeList == null)
            {
                return "";
            }
            System.Text.StringBuilder noAnswedListBuilder = new System.Text.StringBuilder();
            // Running offset so each type reports paper-wide numbers; each type is given the
            // number of its own first question.
            int starBaseQuestionNumber = 0;

            string noAnswedBaseQuestionList;
            foreach (QuestionType questionType in questionTypeList)
            {
                noAnswedBaseQuestionList = questionType.GetNoAnswedList(starBaseQuestionNumber + 1);
                if (string.IsNullOrEmpty(noAnswedBaseQuestionList) == false)
                {
                    // Each non-empty part is followed by a full-width comma and a space, so parts
                    // "3" and "9" become "3， 9" after the last separator is removed below.
                    noAnswedListBuilder.Append(noAnswedBaseQuestionList + "， ");
                }

                starBaseQuestionNumber += questionType.GetBaseQuestionCount();
            }

            if (noAnswedListBuilder.Length > 0)
            {
                // Removes the trailing separator, which is two characters long.
                noAnswedListBuilder.Remove(noAnswedListBuilder.Length - 2, 2);
            }
            return noAnswedListBuilder.ToString();
        }

    }
}

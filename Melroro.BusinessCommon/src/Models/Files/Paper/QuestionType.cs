/*
 * Models one question-type section of a paper. The questions as read from the paper XML sit in
 * QuestionList, and AnswerQuestionList is a runtime list of BaseQuestion objects in the order the
 * examinee works through them, along with a cursor, currentQuestion. ConstructAnswerQuestionList
 * must fill that list after loading, either freshly (original or shuffled order) or from a saved
 * AFQuestionType, and GetAFQuestionType writes that order back out. Navigation
 * (SetCurrentQuestion, Next, Previous, CurrentNumber, InnerMove, MoveIn, MoveOut) works on 1-based
 * positions: BaseNumber is the question within this type and SubNumber the sub-question inside it.
 * Flag attributes are strings compared with "1" or "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class QuestionType
    {
        /// <summary>
        /// Filled from the repeated "Question" child elements in paper order; GetQuestionById
        /// searches it, and the fresh-order overload of ConstructAnswerQuestionList either keeps or
        /// shuffles it.
        /// </summary>
        private List<OriginQuestion> questionList;

        private string qTIDField;

        private string qTNameField;

        private string qCountField;

        private string scoreField;

        /// <summary>
        /// When "1", InnerMove allows any jump without checks, and MoveIn passes true to each
        /// question's MoveOut.
        /// </summary>
        private string isQBackField;

        /// <summary>
        /// When "1", MoveOut and MoveIn both return true at once, skipping every per-question
        /// check.
        /// </summary>
        private string isQTBackField;

        /// <summary>
        /// Exactly "0" keeps paper order in ConstructAnswerQuestionList; any other value, null
        /// included, shuffles.
        /// </summary>
        private string isQuestionRandomField;

        private string isAnswerRandomField;

        private string typeField;

        /// <summary>
        /// RemoveQuestions refuses to remove anything when this is "1".
        /// </summary>
        private string isSelectAllField;

        private string descriptionField;

        /// <summary>
        /// RemoveQuestions must be able to parse this as an Int32; it is the count the answer list
        /// may not shrink below.
        /// </summary>
        private string selectCountField;

        /// <remarks/>
        [XmlElement("Question")]
        public List<OriginQuestion> QuestionList
        {
            get
            {
                return this.questionList;
            }
            set
            {
                this.questionList = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QTID
        {
            get
            {
                return this.qTIDField;
            }
            set
            {
                this.qTIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QTName
        {
            get
            {
                return this.qTNameField;
            }
            set
            {
                this.qTNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QCount
        {
            get
            {
                return this.qCountField;
            }
            set
            {
                this.qCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Score
        {
            get
            {
                return this.scoreField;
            }
            set
            {
                this.scoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsQBack
        {
            get
            {
                return this.isQBackField;
            }
            set
            {
                this.isQBackField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsQTBack
        {
            get
            {
                return this.isQTBackField;
            }
            set
            {
                this.isQTBackField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsQuestionRandom
        {
            get
            {
                return this.isQuestionRandomField;
            }
            set
            {
                this.isQuestionRandomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsAnswerRandom
        {
            get
            {
                return this.isAnswerRandomField;
            }
            set
            {
                this.isAnswerRandomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IsSelectAll
        {
            get
            {
                return this.isSelectAllField;
            }
            set
            {
                this.isSelectAllField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SelectCount
        {
            get
            {
                return this.selectCountField;
            }
            set
            {
                this.selectCountField = value;
            }
        }

        /// <summary>
        /// 用户体验改造新增
        /// 当前题
        /// </summary>
        [XmlIgnore]
        public BaseQuestion CurrentQuestion
        {
            // Ignored by XmlSerializer, so the cursor is never stored in the paper file and exists
            // only at run time.
            get
            {
                return currentQuestion;
            }
            set
            {
                currentQuestion = value;
            }
        }

        /// <summary>
        /// Starts empty rather than null so that ConstructAnswerQuestionList can append to a newly
        /// created object.
        /// </summary>
        private List<BaseQuestion> answerQuestionList = new List<BaseQuestion>();

        /// <summary>
        /// 考生实际顺序的题目列表
        /// </summary>
        [XmlIgnore]
        public List<BaseQuestion> AnswerQuestionList
        {
            // Also ignored by XmlSerializer; it must be rebuilt through
            // ConstructAnswerQuestionList after every load.
            get
            {
                return answerQuestionList;
            }
            set
            {
                answerQuestionList = value;
            }
        }

        /// <summary>
        /// Records the examinee's question order: TypeId comes from QTID and each BaseQuestion adds
        /// its own AFQuestion in list order. The overload of ConstructAnswerQuestionList that takes
        /// an AFQuestionType reads such an object back. With a null or empty list, only TypeId is
        /// set.
        /// </summary>
        public AFQuestionType GetAFQuestionType()
        {
            AFQuestionType afQuestionType = new AFQuestionType();
            afQuestionType.TypeId = this.qTIDField;
            //如果不是按考试顺序还是原始顺序，那么就需要记录到答卷项上
            if (answerQuestionList == null || answerQuestionList.Count == 0)
            {
                return afQuestionType;
            }
            foreach (BaseQuestion baseQuestion in answerQuestionList)
            {
                afQuestionType.AddAFQuestion(baseQuestion.GetAFQuestion());
            }
            return afQuestionType;
        }


        /// <summary>
        /// Counts the runtime answer list, not QuestionList, and gives 0 when the list is null.
        /// </summary>
        public int GetBaseQuestionCount()
        {
            if (this.answerQuestionList == null)
            {
                return 0;
            }
            return answerQuestionList.Count;
        }

        /// <summary>
        /// Linear search by QID that returns the first match, or null when nothing matches or
        /// QuestionList is null.
        /// </summary>
        private OriginQuestion GetQuestionById(string qid)
        {
            if (questionList == null)
            {
                return null;
            }
            foreach (OriginQuestion question in questionList)
            {
                if (question.QID == qid)
                {
                    return question;
                }
            }
            return null;
        }


        /// <summary>
        /// 构建随机题目队列
        /// </summary>
        public void ConstructAnswerQuestionList(AFQuestionType afQuestionType, Random random)
        {
            if (afQuestionType == null || afQuestionType.QList == null)
            {
                throw new Melroro.Common.Exceptions.BusinessException("构造试卷需要的答卷题型对象为空");
            }
            foreach (AFQuestion afQuestion in afQuestionType.QList)
            {
                OriginQuestion originQuestion = this.GetQuestionById(afQuestion.I);
                if (originQuestion != null)
                {
                    BaseQuestion baseQuestion = originQuestion.TransferQuestion(this, afQuestion, random);
                    if (baseQuestion != null)
                    {
                        this.answerQuestionList.Add(baseQuestion);
                    }
                }
            }
        }
        /// <summary>
        /// 构建随机题目队列
        /// </summary>
        public void ConstructAnswerQuestionList(Random random)
        {
            // Builds a fresh order. With IsQuestionRandom "0" the paper list itself is walked;
            // otherwise ArrayUtil.RandomList shuffles it with the given Random. Because of the
            // "as" cast, a result that is not a List<OriginQuestion> becomes null, and the method
            // then adds nothing. It also adds nothing when QuestionList is null.
            List<OriginQuestion> randomQuestionList = null;
            if (this.isQuestionRandomField == "0")
            {
                randomQuestionList = this.questionList;
            }
            else
            {
                randomQuestionList = ArrayUtil.RandomList<OriginQuestion>(this.questionList, random) as List<OriginQuestion>;
            }
            if (randomQuestionList == null)
            {
                return;
            }
            if (this.answerQuestionList == null)
            {
                this.answerQuestionList = new List<BaseQuestion>();
            }
            foreach (OriginQuestion originQuestion in randomQuestionList)
            {
                BaseQuestion baseQuestion = originQuestion.TransferQuestion(this, null, random);
                if (baseQuestion != null)
                {
                    this.answerQuestionList.Add(baseQuestion);
                }
            }
        }

        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        public void SetCurrentQuestion()
        {
            // Puts the cursor on the first question and, if that question has sub-questions, on
            // sub-question 1; it throws when the answer list is empty.
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                throw new BusinessException("题型" + this.typeField + "的答题顺序列表为空！");
            }
            this.currentQuestion = this.answerQuestionList[0];
            BaseWithSubQuestion withSubQuestion = this.currentQuestion as BaseWithSubQuestion;
            if (withSubQuestion != null)
            {
                withSubQuestion.SetCurrentSubQuestion(1);
            }
        }
        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        public Boolean SetCurrentQuestion(AFQuestion afQuestion, int subNumber)
        {
            // Finds the answer-list question whose QID equals afQuestion.I and returns false if
            // there is none. The sub-question position is set before currentQuestion changes, so
            // on success both are updated together.
            if (afQuestion == null)
            {
                throw new BusinessException("不能设置空的当前位置");
            }
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                throw new BusinessException("题型" + this.typeField + "的答题顺序列表为空！");
            }
            string qid = afQuestion.I;
            BaseQuestion tempQuestion = null;
            foreach (BaseQuestion bq in this.answerQuestionList)
            {
                if (bq.QID == qid)
                {
                    tempQuestion = bq;
                    break;
                }
            }
            if (tempQuestion == null)
            {
                return false;
            }
            BaseWithSubQuestion withSubQuestion = tempQuestion as BaseWithSubQuestion;
            if (withSubQuestion != null)
            {
                withSubQuestion.SetCurrentSubQuestion(subNumber);
            }
            this.currentQuestion = tempQuestion;
            return true;
        }
        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        public void SetCurrentQuestion(BaseQuestion currentQuestion, int subNumber)
        {
            // The given object must be in the answer list (found by IndexOf), or the method
            // throws; otherwise the sub-question position is set and the cursor moves to it.
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                throw new BusinessException("题型" + this.typeField + "的答题顺序列表为空！");
            }
            if (this.answerQuestionList.IndexOf(currentQuestion) < 0)
            {
                throw new BusinessException(currentQuestion.QID + "不是题型" + this.typeField + "的题对象！");
            }
            if (currentQuestion is BaseWithSubQuestion)
            {
                BaseWithSubQuestion withSubQuestion = currentQuestion as BaseWithSubQuestion;
                withSubQuestion.SetCurrentSubQuestion(subNumber);
            }
            this.currentQuestion = currentQuestion;
        }

        /// <summary>
        /// Returns the same value as the CurrentQuestion property and may be null before any
        /// SetCurrentQuestion or after ClearCurrent.
        /// </summary>
        public BaseQuestion GetCurrentQuestion()
        {
            return currentQuestion;
        }


        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        public BaseQuestion GetBaseQuestionByNumber(int baseNumber)
        {
            // Numbers are 1-based: baseNumber 1 gives index 0, and with three questions baseNumber
            // 3 gives index 2. Zero, a negative number or anything above Count throws a
            // BusinessException.
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                throw new BusinessException("题型" + this.typeField + "的答题顺序列表为空！");
            }
            if (this.answerQuestionList.Count >= baseNumber && baseNumber > 0)
            {
                return this.answerQuestionList[baseNumber - 1];
            }
            throw new BusinessException("题型" + this.typeField + "的答题顺序列表没有" + baseNumber + "的项！");
        }

        /// <summary>
        /// Decides whether the examinee may leave this type: true when IsQTBack is "1", when the
        /// list is null or when it is empty; false as soon as one question is not fully answered.
        /// </summary>
        public bool MoveOut()
        {

            if (this.IsQTBack == "1")
            {
                return true;
            }
            if (this.answerQuestionList == null)
            {
                return true;
            }
            foreach (BaseQuestion baseQuestion in this.answerQuestionList)
            {
                //如果有一个没有做完，就不能move到外面去
                if (!baseQuestion.IsAllAnswed())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when IsQTBack is "1" or the list is null; otherwise true if any question
        /// refuses MoveOut or is not fully answered. It gives false only when every question passes
        /// both checks, which includes an empty list.
        /// </summary>
        public bool MoveIn()
        {

            if (this.IsQTBack == "1")
            {
                return true;
            }
            if (this.answerQuestionList == null)
            {
                return true;
            }
            foreach (BaseQuestion baseQuestion in this.answerQuestionList)
            {
                if (!baseQuestion.MoveOut(this.IsQBack == "1") || !baseQuestion.IsAllAnswed())
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 用户体验改造新增
        /// 题型内跳题
        /// </summary>
        /// <returns></returns>
        public Boolean InnerMove(int baseNumber, int subNumber)
        {
            // Once IsQBack is not "1", the value passed to each MoveOut and MoveIn below is always
            // false. baseNumber must lie between 1 and Count, or the indexers throw.
            if (this.IsQBack == "1")
            {
                return true;
            }
            int currentIndex = this.answerQuestionList.IndexOf(currentQuestion);
            if (currentIndex < 0)
            {
                // A cursor not found in the list is treated as standing on the first question.
                currentIndex = 0;
            }
            if (currentIndex == baseNumber - 1)
            {
                BaseQuestion tempQuestion = this.answerQuestionList[currentIndex];
                return tempQuestion.InnerMove(subNumber);
            }
            
            // Going forward, for example from index 0 to baseNumber 3, questions 0 and 1 must each
            // allow MoveOut. Going backward, the loop does not run and only the target's MoveIn
            // decides.
            for (int index = currentIndex; index < baseNumber - 1; index++)
            {
                BaseQuestion tempQuestion = this.answerQuestionList[index];
                if (!tempQuestion.MoveOut(this.IsQBack == "1"))
                {
                    return false;
                }
            }

            if (this.answerQuestionList[baseNumber - 1].MoveIn(this.IsQBack == "1", subNumber))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 用户体验改造新增
        /// 当前题如果没有下一个答题项返回null
        /// </summary>
        /// <returns></returns>
        public QuestionNumber Next()
        {
            // Answers where the next step lands without moving the cursor; a null result means the
            // end of this type, and the caller then moves to the next type.
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                return null;
            }
            QuestionNumber qn = new QuestionNumber();
            if (this.currentQuestion == null)
            {
                // With no cursor yet, the first question is the start, and its Next() supplies the
                // sub-question.
                qn.BaseNumber = 1;
                qn.SubNumber = this.answerQuestionList[0].Next();
                return qn;
            }
            // A non-zero Next() means the current question still has a following sub-question, so
            // BaseNumber stays the same.
            if (currentQuestion.Next() != 0)
            {
                qn.BaseNumber = this.answerQuestionList.IndexOf(currentQuestion) + 1;
                qn.SubNumber = currentQuestion.Next();
                return qn;
            }
            int currentIndex = this.answerQuestionList.IndexOf(currentQuestion);
            if (currentIndex + 1 >= this.answerQuestionList.Count)
            {
                return null;
            }
            // For example, with three questions and the cursor on index 1 whose Next() is 0, this
            // gives BaseNumber 3 and asks answerQuestionList[2] for its sub-question.
            qn.BaseNumber = currentIndex + 1 + 1;
            qn.SubNumber = this.answerQuestionList[currentIndex + 1].Next();
            return qn;
        }
        /// <summary>
        /// 用户体验改造新增
        /// 如果没有上一题返回null
        /// </summary>
        /// <returns></returns>
        public QuestionNumber Previous()
        {
            // Mirrors Next: with no cursor it starts from the last question, and null means the
            // start of this type has been reached.
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                return null;
            }
            QuestionNumber qn = new QuestionNumber();
            if (this.currentQuestion == null)
            {
                qn.BaseNumber = this.answerQuestionList.Count;
                qn.SubNumber = this.answerQuestionList[this.answerQuestionList.Count - 1].Previous();
                return qn;
            }
            if (this.currentQuestion.Previous() != 0)
            {
                qn.BaseNumber = this.answerQuestionList.IndexOf(this.currentQuestion) + 1;
                qn.SubNumber = this.currentQuestion.Previous();
                return qn;
            }
            int currentIndex = this.answerQuestionList.IndexOf(this.currentQuestion);
            if (currentIndex == 0)
            {
                return null;
            }
            // currentIndex is already the 1-based number of the previous question: a cursor on
            // index 2 gives BaseNumber 2, which is answerQuestionList[1].
            qn.BaseNumber = currentIndex;
            qn.SubNumber = this.answerQuestionList[currentIndex - 1].Previous();
            return qn;
        }


        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        /// <returns></returns>
        public QuestionNumber CurrentNumber()
        {
            // An empty list returns a QuestionNumber left at its defaults; a list with no cursor
            // set throws instead.
            QuestionNumber qn = new QuestionNumber();
            if (ArrayUtil.IsNullOrEmpty(this.answerQuestionList))
            {
                return qn;
            }
            if (this.currentQuestion == null)
            {
                throw new BusinessException("还未设置当前题，当前题为空");
            }
            int currentIndex = this.answerQuestionList.IndexOf(this.currentQuestion);
            qn.BaseNumber = currentIndex + 1;
            qn.SubNumber = this.currentQuestion.CurrentNumber();
            return qn;
        }

        /// <summary>
        /// 用户体验改造新增
        /// </summary>
        /// <returns></returns>
        public void ClearCurrent()
        {
            // Clears the question's own sub-position before dropping the cursor, so the next
            // Next() starts at question 1 and Previous() at the last one.
            if (this.currentQuestion != null)
            {
                this.currentQuestion.ClearCurrent();
                this.currentQuestion = null;
            }
        }


        /// <summary>
        /// For questions the examinee picks from: the list may shrink until it reaches SelectCount.
        /// For example, with SelectCount "2" and four questions, removing three removes two and
        /// then throws on the third; the two already removed stay removed. Questions not in the
        /// list are passed to Remove, which leaves the list unchanged. A null SelectCount fails
        /// TryParse and throws the format error.
        /// </summary>
        public void RemoveQuestions(List<BaseQuestion> questions)
        {
            if (this.isSelectAllField == "1")
            {
                throw new BusinessException("当前题型不是选作题不能移除题");
            }
            Int32 num = 0;
            if (this.selectCountField == "")
            {
                throw new BusinessException("当前题型不是选作题不能移除题");
            }
            if (!Int32.TryParse(this.selectCountField, out num))
            {
                throw new BusinessException("选做题的选做个数格式有误");
            }
            if (questions == null)
            {
                return;
            }
            foreach (BaseQuestion question in questions)
            {
                if (this.answerQuestionList.Contains(question))
                {
                    if (num >= this.answerQuestionList.Count)
                    {
                        throw new BusinessException("当前题型已经选题，不能再次选题");
                    }
                }
                this.answerQuestionList.Remove(question);
            }

        }

        /// <summary>
        /// 用于获得未答的题目列表
        /// </summary>
        /// <param name="startQuestionBaseNumber">题型中分段的起始分段号</param>
        /// <returns></returns>
        public string GetNoAnswedList(int startQuestionBaseNumber)
        {
            // startQuestionBaseNumber sets the number of this type's first question, so with 5 the
            // questions are numbered 5, 6 and 7. Each non-empty result is followed by "， ", and
            // the last two characters are cut so that no separator trails. A null list gives "".
            if (this.answerQuestionList == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.answerQuestionList.Count; i++)
            {
                BaseQuestion question = this.answerQuestionList[i];
                int baseNumber = startQuestionBaseNumber + i;
                string noAnswedList = question.GetNoAnswedList(baseNumber);
                if (!string.IsNullOrEmpty(noAnswedList))
                {
                    sb.Append(noAnswedList + "， ");
                }
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 2, 2);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cursor shared by all navigation methods; it is expected to reference an element of
        /// answerQuestionList or be null.
        /// </summary>
        [XmlIgnore]
        private BaseQuestion currentQuestion;
    }
}

/*
 * Root of the answer-file data: a list of question-type entries, each holding questions that may
 * have sub-questions, plus three string attributes for the total, the answered count and the
 * current position. Lookups walk the tree top-down: type by TypeId, then base question by I, then
 * sub-question by I. The counting methods add up what each AFQuestionType reports. Total and
 * AnswerCount do not update by themselves, so UpdateTotalCount and UpdateAnswerCount have to be
 * called after the list or the answers change. UpdateQuestionType puts a rebuilt type entry at the
 * same list position, so the order of types is kept.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Util;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// AFAnswer - 答题文件答案对象
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class AFAnswer
    {
        /// <summary>
        /// Kept as a string because it is serialized as an XML attribute; UpdateTotalCount writes
        /// it as a decimal sum.
        /// </summary>
        private string total;
        private string answerCount;
        private string index;
        /// <summary>
        /// Serialized as repeated T elements; it can stay null until AddAFQuestionType or the
        /// setter fills it, so each reader below checks for null first.
        /// </summary>
        private List<AFQuestionType> qustionTypeList;
        /// <summary>
        /// 属性QustionTypeList
        /// </summary>
        [XmlElement("T")]
        public List<AFQuestionType> QustionTypeList
        {
            get
            {
                return this.qustionTypeList;
            }
            set
            {
                this.qustionTypeList = value;
            }
        }

        /// <summary>
        /// Total - 属性Total
        /// </summary>
        [XmlAttributeAttribute()]
        public string Total
        {
            get { return this.total; }
            set { this.total = value; }
        }

        /// <summary>
        /// AnswerCount - 属性AnswerCount
        /// 已答题子问题数
        /// </summary>
        [XmlAttributeAttribute()]
        public string AnswerCount
        {
            get { return this.answerCount; }
            set { this.answerCount = value; }
        }

        /// <summary>
        /// Index - 属性Index
        /// </summary>
        [XmlAttributeAttribute()]
        public string Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        /// <summary>
        /// AddAFQuestionType - 添加题型对象
        /// </summary>
        /// <param name="afQuestionType">@param afQuestionType-答题文件答题题型对象</param>
        public void AddAFQuestionType(AFQuestionType afQuestionType)
        {
            // The list is created before the argument is checked, so a call with null still leaves
            // an empty, non-null list.
            if (this.qustionTypeList == null)
            {
                this.qustionTypeList = new List<AFQuestionType>();
            }
            if (afQuestionType == null)
            {
                return;
            }
            this.qustionTypeList.Add(afQuestionType);
        }

        /// <summary>
        /// GetAFQuestionById - 通过相关ID获取答题文件的题
        /// </summary>
        /// <param name="qTID">@param qTID-题型ID</param>
        /// <param name="baseQID">@param baseQID-基础题型ID</param>
        /// <param name="subQID">@param subQID-子题ID</param>
        /// <returns>@return-返回查询到的题对象</returns>
        public AFQuestion GetAFQuestionById(string qTID, string baseQID, string subQID)
        {
            // A missing type, base question or sub-question each gives null rather than an
            // exception; the result always comes from GetSubQuestion, so a base question without a
            // matching sub-question also yields null.
            AFQuestionType afQuestionType = this.GetAFQuestionType(qTID);

            if (afQuestionType == null)
            {
                return null;
            }

            AFQuestion afQuestion = afQuestionType.GetQusetionById(baseQID);
            if (afQuestion != null)
            {
                return afQuestion.GetSubQuestion(subQID);
            }
            return null;
        }

        /// <summary>
        /// UpdateAnswerCount - 更新答题文件已作答子题个数
        /// </summary>
        public void UpdateAnswerCount()
        {
            if (this.qustionTypeList == null)
            {
                return;
            }
            // Adds up the answered counts of all types; for example, types reporting 3 and 2 give
            // AnswerCount "5". When the list is null the old value is left as it was.
            int count = 0;
            foreach (AFQuestionType alist in qustionTypeList)
            {
                count += alist.GetAnswerCount();
            }

            this.answerCount = count.ToString();
        }

        /// <summary>
        /// UpdateCurrentIndex - 更新当前题的序号
        /// </summary>
        /// <param name="baseNumber">@param baseNumber-当前基础题序号</param>
        /// <param name="subNumber">@param subNumber-当前子题序号</param>
        public void UpdateCurrentIndex(int baseNumber, int subNumber)
        {
            // The two numbers are joined by a comma with no spaces, so base 4 and sub 2 give
            // "4,2".
            this.index = baseNumber + "," + subNumber;
        }

        /// <summary>
        /// UpdateTotalCount - 更新总数
        /// </summary>
        public void UpdateTotalCount()
        {
            // Unlike UpdateAnswerCount, a null or empty list resets Total to "0" instead of
            // leaving the old value.
            if (ArrayUtil.IsNullOrEmpty(this.qustionTypeList))
            {
                this.Total = "0";
                return;
            }
            // Each type counts a question with sub-questions as its number of sub-questions and a
            // plain question as 1, so a type with 3 plain questions plus a type with one 4-sub
            // question gives Total "7".
            int total = 0;
            foreach (AFQuestionType type in qustionTypeList)
            {
                total += type.GetTotalQuestionCount();
            }
            this.Total = total.ToString();
        }

        /// <summary>
        /// GetBaseQuestionCount - 获取基础题个数
        /// </summary>
        /// <returns></returns>
        public int GetBaseQuestionCount()
        {
            // Counts only top-level questions, however many sub-questions each one has.
            if (this.qustionTypeList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (AFQuestionType qtlist in this.qustionTypeList)
            {
                count += qtlist.GetBaseQuestionCount();
            }
            return count;
        }

        /// <summary>
        /// GetBaseAnswerCount - 获取已作答基础题个数
        /// </summary>
        /// <returns>@return</returns>
        public int GetBaseAnswerCount()
        {
            // A base question counts as 1 when any of its sub-questions is answered, so this
            // result can be smaller than AnswerCount.
            if (this.qustionTypeList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (AFQuestionType qtList in this.qustionTypeList)
            {
                count += qtList.GetBaseAnswerCount();
            }
            return count;
        }

        /// <summary>
        /// GetAFQuestionType - 根据题型ID获取题型
        /// </summary>
        /// <param name="typeId">@param typeId-题型ID</param>
        /// <returns>@return-返回查询到的题型</returns>
        public AFQuestionType GetAFQuestionType(string typeId)
        {
            if (qustionTypeList == null)
            {
                return null;
            }
            // Returns the first match by ordinal string equality, so later entries with the same
            // TypeId are never reached; a null typeId matches an entry whose TypeId is null.
            foreach (AFQuestionType afQuestionType in qustionTypeList)
            {
                if (afQuestionType.TypeId == typeId)
                {
                    return afQuestionType;
                }
            }
            return null;
        }

        /// <summary>
        /// UpdateQuestionType - 用已被打乱的题型更新原题型列表中对应的题型
        /// </summary>
        /// <param name="questionType">@param questionType-打乱的题型</param>
        public void UpdateQuestionType(Melroro.BusinessCommon.Models.Files.Paper.QuestionType questionType)
        {
            if (questionType == null)
            {
                return;
            }
            if (qustionTypeList == null)
            {
                return;
            }
            // Only the first entry with a matching TypeId is replaced. If none matches, or the new
            // type yields no entry, the list is left as it is.
            AFQuestionType currentAFQuestionType = null;
            //从原答题文件中获取对应的题型
            foreach (AFQuestionType afQuestionType in qustionTypeList)
            {
                if (afQuestionType.TypeId == questionType.QTID)
                {
                    currentAFQuestionType = afQuestionType;
                    break;
                }
            }
            if (currentAFQuestionType == null)
            {
                return;
            }
            int index;
            // The position is taken before the swap so the new entry goes where the old one was,
            // which keeps the order of types stable.
            index = qustionTypeList.IndexOf(currentAFQuestionType);
            currentAFQuestionType = questionType.GetAFQuestionType();
            if (currentAFQuestionType == null)
            {
                return;
            }
            // Removing and then inserting at the same index replaces the entry in place, so the
            // list length does not change.
            qustionTypeList.RemoveAt(index);
            qustionTypeList.Insert(index, questionType.GetAFQuestionType());
        }
    }
}

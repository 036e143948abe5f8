/*
 * Groups the answer-file questions of one question type under TypeId, which is serialized as the
 * QTID attribute, with the questions written as repeated Q elements. Each lookup and counting
 * method treats a null list as empty and leaves the decision for each question to AFQuestion.
 * AFAnswer adds up these results over all types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// AFQuestionType - 答题文件
    /// Q - 基础题型
    /// SQ - 子题型
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class AFQuestionType
    {
        private string typeId;
        private List<AFQuestion> qList;

        /// <summary>
        /// TypeId - 属性TypeId
        /// </summary>
        [XmlAttributeAttribute("QTID")]
        public string TypeId
        {
            get { return this.typeId; }
            set { this.typeId = value; }
        }

        /// <summary>
        /// QList - 属性QList
        /// </summary>
        [XmlElement("Q")]
        public List<AFQuestion> QList
        {
            get { return this.qList; }
            set { this.qList = value; }
        }

        /// <summary>
        /// GetQusetionById - 根据ID在qList中获取Q对象
        /// </summary>
        /// <param name="qId">@param qId-Q的ID</param>
        /// <returns>@return</returns>
        public AFQuestion GetQusetionById(string qId)
        {
            if (qList == null || string.IsNullOrEmpty(qId))
            {
                return null;
            }
            foreach (AFQuestion qs in qList)
            {
                if (qs.I == qId)
                {
                    return qs;
                }
            }
            return null;
        }

        /// <summary>
        /// GetBaseQuestionCount - 获取题型包含的基础题数
        /// </summary>
        /// <returns>返回题型包含的基础题数</returns>
        public int GetBaseQuestionCount()
        {
            if (qList == null)
            {
                return 0;
            }
            // Counts only the top-level Q entries.
            return qList.Count;
        }

        /// <summary>
        /// GetTotalQuestionCount - 获取题数总计
        /// </summary>
        /// <returns>返回题型下题的总数</returns>
        public int GetTotalQuestionCount()
        {
            if (qList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (AFQuestion afQuestion in qList)
            {
                // A question with sub-questions adds its number of sub-questions and one without
                // adds 1; questions with 0, 3 and 0 sub-questions give 1 + 3 + 1 = 5.
                if (ArrayUtil.IsNullOrEmpty(afQuestion.SubQ))
                {
                    count += 1;
                }
                else
                {
                    count += afQuestion.SubQ.Count;
                }
            }
            return count;
        }

        /// <summary>
        /// GetAnswerCount - 获取已答题的数量
        /// </summary>
        /// <returns>返回已答题的数量</returns>
        public int GetAnswerCount()
        {
            if (qList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (AFQuestion question in qList)
            {
                // Counts at sub-question level: each question reports how many of its leaves are
                // answered.
                count += question.GetAnswerCount();
            }
            return count;
        }

        /// <summary>
        /// GetBaseAnswerCount - 获取作答基础的题数
        /// </summary>
        /// <returns>返回作答基础的题数</returns>
        public int GetBaseAnswerCount()
        {
            if (qList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (AFQuestion question in qList)
            {
                // Each base question adds at most 1 here, so the result never exceeds
                // GetBaseQuestionCount.
                count += question.GetBaseAnswerCount();
            }
            return count;
        }

        /// <summary>
        /// AddAFQuestion - 添加答题文件题对象
        /// </summary>
        /// <param name="q">@param q-答题文件题</param>
        public void AddAFQuestion(AFQuestion q)
        {
            // A null argument is dropped after the list has been created, leaving qList non-null.
            if (this.qList == null)
            {
                this.qList = new List<AFQuestion>();
            }
            if (q == null)
            {
                return;
            }
            this.qList.Add(q);
        }

    }
}

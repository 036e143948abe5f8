/*
 * Describes one question in the answer file: either a base question or, through SubQ, one of its
 * sub-questions. S holds the chosen option keys and AQ holds answers in a second form made of
 * AFQuestion entries. The counting methods decide whether a leaf is answered from Status "1", or
 * from S containing both "A" and "B", and a parent adds up its children. Selections are changed by
 * copying S into a list, editing the list and writing a new array back. This means S is replaced
 * rather than edited in place, and an emptied selection becomes null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// AFQuestion - 题在答题文件中的描述
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class AFQuestion
    {
        /// <summary>
        /// Serialized as attribute I; GetSubQuestion and AFQuestionType.GetQusetionById match
        /// questions on this value.
        /// </summary>
        private string i;
        private string flag;
        /// <summary>
        /// Status:
        ///     -1：未作答 00:已作答无修改 10：已作答已修改 1：已作答
        /// </summary>
        private string status;
        /// <summary>
        /// Option keys; null means nothing is selected, and RemoveSelect sets it back to null
        /// instead of leaving an empty array.
        /// </summary>
        private string[] s;
        private List<AFQuestion> subQ;
        private List<AFQuestion> aQ;
        private string type;
        private string qTID;
        private string score;
        /// <summary>
        /// I - 属性I
        /// </summary>
        [XmlAttributeAttribute()]
        public string I
        {
            get { return this.i; }
            set { this.i = value; }
        }

        /// <summary>
        /// Flag - 属性Flag
        /// </summary>
        [XmlAttributeAttribute()]
        public string Flag
        {
            get { return this.flag; }
            set { this.flag = value; }
        }

        /// <summary>
        /// Status - 属性Status
        /// </summary>
        [XmlAttributeAttribute()]
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// S - 属性S
        /// </summary>
        [XmlElement("S")]
        public string[] S
        {
            get { return this.s; }
            set { this.s = value; }
        }

        /// <summary>
        /// SubQ - 属性SubQ
        /// </summary>
        [XmlElement("SubQ")]
        public List<AFQuestion> SubQ
        {
            get { return this.subQ; }
            set { this.subQ = value; }
        }

        /// <summary>
        /// AQ - 属性AQ
        /// </summary>
        [XmlElement("AQ")]
        public List<AFQuestion> AQ
        {
            get { return this.aQ; }
            set { this.aQ = value; }
        }

        /// <summary>
        /// Type - 属性Type
        /// </summary>
        [XmlAttributeAttribute()]
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// QTID - 属性QTID
        /// </summary>
        [XmlAttributeAttribute()]
        public string QTID
        {
            get { return this.qTID; }
            set { this.qTID = value; }
        }


        /// <summary>
        /// Score - 属性Score
        /// </summary>
        [XmlAttributeAttribute()]
        public string Score
        {
            get { return this.score; }
            set { this.score = value; }
        }

        /// <summary>
        /// GetAnswerCount - 获取已作答题的数量
        /// </summary>
        /// <returns>返回已作答题的数量</returns>
        public int GetAnswerCount()
        {
            // For a parent the result is the number of answered sub-questions; for a leaf it is 0
            // or 1. Example: sub-questions answered, unanswered, answered give 2.
            int count = 0;
            //如果有子题，则子题同时已作答意味着父题也作了答，否则父题作答表示作答完毕，
            //因为父题通常只包含题干信息，不包含可以检测是否作答的选项
            if (ArrayUtil.IsNullOrEmpty(subQ) == false)
            {
                foreach (AFQuestion question in subQ)
                {
                    count += question.GetAnswerCount();
                }
            }
            else
            {
                // Status "1" marks a leaf as answered; any other status moves on to the S test.
                if (this.status == "1")
                {
                    return 1;
                }
                else
                {
                    // A leaf whose Status is not "1" still counts when S contains both "A" and
                    // "B"; only one of them, or other keys, counts as unanswered.
                    if (this.S != null && SIsContain("A") && SIsContain("B"))
                    {
                        return 1;
                        
                    }

                    return 0;
                }
            }
            return count;
        }

        /// <summary>
        /// GetBaseAnswerCount - 获取作答的基础题数
        /// </summary>
        /// <returns>返回作答的基础题数</returns>
        public int GetBaseAnswerCount()
        {
            // Leaves follow the same Status and S rules as GetAnswerCount; for a parent, each
            // sub-question is counted with GetAnswerCount.
            int count = 0;
            //如果有子题，则子题同时已作答意味着父题也作了答，否则父题作答表示作答完毕，
            //因为父题通常只包含题干信息，不包含可以检测是否作答的选项
            if (ArrayUtil.IsNullOrEmpty(subQ) == false)
            {
                foreach (AFQuestion question in subQ)
                {
                    count += question.GetAnswerCount();
                }
            }
            else
            {
                if (this.status == "1")
                {
                    return 1;
                }
                else
                {
                    if (this.S != null && SIsContain("A") && SIsContain("B"))
                    {
                        return 1;
                    }
                    return 0;
                }
            }
            // One answered sub-question makes the whole base question count as answered, so 1 of 4
            // answered gives 1.
            if (count > 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// AddAFQuestion - 增加子题
        /// </summary>
        /// <param name="q">@param q-子题</param>
        public void AddAFQuestion(AFQuestion q)
        {
            // The list is created before the null check, so even a null argument leaves SubQ empty
            // but non-null.
            if (subQ == null)
            {
                subQ = new List<AFQuestion>();
            }
            if (q == null)
            {
                return;
            }
            subQ.Add(q);
        }

        /// <summary>
        /// GetSubQuestion - 根据题目ID进行查询子题
        /// </summary>
        /// <param name="subQID">@param subQID-子题ID</param>
        /// <returns>@return-返回查询到的子题</returns>
        public AFQuestion GetSubQuestion(string subQID)
        {
            if (subQ == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(subQID))
            {
                return null;
            }
            foreach (AFQuestion question in subQ)
            {
                // Compares the field directly with ordinal string equality; the first match is
                // returned.
                if (question.i == subQID)
                {
                    return question;
                }
            }
            return null;
        }

        /// <summary>
        /// AddSelect - 增加选项
        /// </summary>
        /// <param name="key">@param key-选项值</param>
        public void AddSelect(string key)
        {
            // Duplicates are not filtered: adding "A" twice leaves two "A" entries, and
            // RemoveSelect then drops only one of them.
            if (this.S == null)
            {
                this.S = new string[] { key };
            }
            else
            {
                List<string> keys = new List<string>(this.S);
                keys.Add(key);
                this.S = keys.ToArray();
            }
        }

        /// <summary>
        /// RemoveSelect - 删除选项
        /// </summary>
        /// <param name="key">@param key-删除的sId组成的选项值</param>
        /// <returns>@return-返回选项值中是否包含指定选项元素</returns>
        public bool RemoveSelect(string key)
        {
            if (this.S == null || key == null)
            {
                return false;
            }
            // List.Remove deletes only the first occurrence and returns false when the key is
            // absent; in that case S keeps its old array.
            List<string> keys = new List<string>(this.S);
            if (keys.Remove(key) == false)
            {
                return false;
            }
            // An emptied selection becomes null, so the S != null checks in the counting methods
            // treat it as unanswered.
            if (keys.Count <= 0)
            {
                this.S = null;
            }
            else
            {
                this.S = keys.ToArray();
            }
            return true;
        }

        /// <summary>
        /// SIsContain - 选项值中是否包含指定选项元素
        /// </summary>
        /// <param name="key">@param key-待查询的选项值</param>
        /// <returns>@return-返回选项值中是否包含指定选项元素</returns>
        public bool SIsContain(string key)
        {
            if (this.S == null || key == null)
            {
                return false;
            }
            // The array is copied only to use List.Contains, which is a linear, case-sensitive
            // ordinal search.
            List<string> keys = new List<string>(this.S);
            if (keys.Contains(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// AddAQ - 增加答案的另一种格式
        /// </summary>
        /// <param name="q">@param q-选项为对象的格式的答案</param>
        public void AddAQ(AFQuestion q)
        {
            // Works like AddAFQuestion but on aQ: the list is created before a null argument is
            // dropped.
            if (this.aQ == null)
            {
                this.aQ = new List<AFQuestion>();
            }
            if (q == null)
            {
                return;
            }
            this.aQ.Add(q);
        }


        /// <summary>
        /// AddSQ - 添加子基础题
        /// </summary>
        /// <param name="subQ">@param subQ-子基础题</param>
        public void AddSQ(AFQuestion subQ)
        {
            // The parameter has the same name as the field, so this.subQ is needed to reach the
            // list.
            if (this.subQ == null)
            {
                this.subQ = new List<AFQuestion>();
            }
            if (subQ == null)
            {
                return;
            }
            this.subQ.Add(subQ);
        }

        /// <summary>
        /// InsertSQ - 插入子基础题
        /// </summary>
        /// <param name="index">@param index-待插入的位置</param>
        /// <param name="subQ">@param subQ-子基础题</param>
        public void InsertSQ(int index, AFQuestion subQ)
        {
            // Unlike AddSQ, inserting needs an existing list and a non-null item and throws
            // BusinessException otherwise; an index outside 0..Count makes List.Insert throw
            // ArgumentOutOfRangeException.
            if (this.subQ == null)
            {
                throw new BusinessException("答题文件题不含子题列表！");
            }
            if (subQ == null)
            {
                throw new BusinessException("子题为空，不可插入到答题文件题！");
            }
            this.subQ.Insert(index, subQ);
        }
    }
}

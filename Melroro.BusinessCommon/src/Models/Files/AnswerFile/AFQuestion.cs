using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class AFQuestion
    {
        private string i;

        [XmlAttribute("i")]
        public string I
        {
            get { return i; }
            set { i = value; }
        }
        private string o;

        [XmlAttribute("o")]
        public string O
        {
            get { return o; }
            set { o = value; }
        }
        private string s;

        [XmlAttribute("s")]
        public string S
        {
            get { return s; }
            set { s = value; }
        }

        private List<AFQuestion> subQ = null;
        [XmlElement("Q")]
        public List<AFQuestion> SubQ
        {
            get { return subQ; }
            set { subQ = value; }
        }

        /// <summary>
        /// Only direct children are searched. When there are no children, qId is null or empty, or
        /// nothing matches, this node itself is returned, so a miss looks the same as a hit on the
        /// parent.
        /// </summary>
        public AFQuestion GetSubQuestion(string qId)
        {
            if (subQ == null || string.IsNullOrEmpty(qId))
            {
                return this;
            }

            foreach (AFQuestion subQuestion in subQ)
            {
                if (subQuestion.I == qId)
                {
                    return subQuestion;
                }
            }

            return this;
        }

        public void AddSubQuestion(AFQuestion q)
        {
            // The list is created before the null check, so passing null still replaces a null
            // list with an empty one.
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
        /// GetAnswerCount - 获取一题的答题个数
        /// </summary>
        /// <returns></returns>
        public int GetAnswerCount()
        {
            if (ArrayUtil.IsNullOrEmpty(this.subQ))
            {
                if (!string.IsNullOrEmpty(s))
                {
                    return 1;//说明是没有小题，然后这一题做了
                }
                else
                {
                    return 0;//说明是没有小题，这一题也没做
                }
            }
            else
            {
                //分析小题
                int ret = 0;
                // The count recurses down to the leaves. For example, one answered leaf, one
                // unanswered leaf, and a child with two answered leaves give 1 + 0 + 2 = 3.
                foreach (AFQuestion subQuestion in this.subQ)
                {
                    ret = ret + subQuestion.GetAnswerCount();
                }

                return ret;
            }
        }

        public int GetBaseAnswerCount() {
            if (ArrayUtil.IsNullOrEmpty(this.subQ))
            {
                if (!string.IsNullOrEmpty(s)) {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // Starts at 1 and drops to 0 at the first direct child whose GetAnswerCount is 0.
                // A parent therefore counts as one only when every child has at least one answer.
                int ret = 1;
                foreach (AFQuestion subQuestion in this.subQ)
                {
                    if (subQuestion.GetAnswerCount() == 0)
                    {
                        ret = 0;
                        break;
                    }
                }
                return ret;
            }
        }
    }
}

/*
 * Base model for XML answer packages: the answer content, the submit flag as text, and the
 * answered paper file's check code and name. The read methods guard against a null Answer and
 * return 0 or null, while the Update methods forward to Answer directly and so require it to be
 * set. The count getters parse Answer's string totals, and the current-question methods read
 * Answer.Index, a "base,sub" pair, through GetIndexPart.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// 答卷包的基类：作答内容、是否已交卷（SubmitType），以及所答试卷文件的校验码和文件名
    /// </summary>
    [Serializable]
    public abstract class FilePack : FileBase
    {
        private AFAnswer answer;
        private string submit;
        private string pfMac;
        private string pfName;

        [XmlElement]
        public AFAnswer Answer
        {
            get { return this.answer; }
            set { this.answer = value; }
        }

        [XmlElement]
        public string Submit
        {
            get { return this.submit; }
            set { this.submit = value; }
        }

        [XmlElement]
        public string PFMac
        {
            get { return this.pfMac; }
            set { this.pfMac = value; }
        }

        [XmlElement]
        public string PFName
        {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// 总题数（含小题）
        /// </summary>
        public int GetTotalCount()
        {
            // Total is text; "12" gives 12, while null, empty or non-numeric text gives 0 through
            // ToInt.
            return ToInt(answer == null ? null : answer.Total);
        }

        /// <summary>
        /// 已作答题数（含小题）
        /// </summary>
        public int GetAnswerCount()
        {
            return ToInt(answer == null ? null : answer.AnswerCount);
        }

        /// <summary>
        /// 大题总数
        /// </summary>
        public int GetBaseQuestionCount()
        {
            return answer == null ? 0 : answer.GetBaseQuestionCount();
        }

        /// <summary>
        /// 已作答的大题数
        /// </summary>
        public int GetBaseAnswerCount()
        {
            return answer == null ? 0 : answer.GetBaseAnswerCount();
        }

        public AFQuestion GetAFQuestionById(string qTID, string baseQID, string subQID)
        {
            return answer == null ? null : answer.GetAFQuestionById(qTID, baseQID, subQID);
        }

        public void UpdateAnswerCount()
        {
            // No null check here: calling this or the other Update methods before Answer is set
            // throws NullReferenceException.
            answer.UpdateAnswerCount();
        }

        public void UpdateCurrentIndex(int baseNumber, int subNumber)
        {
            answer.UpdateCurrentIndex(baseNumber, subNumber);
        }

        public void UpdateTotalCount()
        {
            answer.UpdateTotalCount();
        }

        public void UpdateQuestionType(Melroro.BusinessCommon.Models.Files.Paper.QuestionType questionType)
        {
            answer.UpdateQuestionType(questionType);
        }

        /// <summary>
        /// 根据题型ID获取作答的题型
        /// </summary>
        public AFQuestionType GetAFQuestionType(string typeId)
        {
            return answer == null ? null : answer.GetAFQuestionType(typeId);
        }

        /// <summary>
        /// 当前题：作答序号Index（"大题号,小题号"）中的大题号，在全部题型中从1数起
        /// </summary>
        public AFQuestion GetCurrentAFQuestion()
        {
            // The base number counts across all question types: with types holding 3 and 5
            // questions and Index "5,2", 5 exceeds 3, drops to 2, and the second type's QList[1]
            // is returned.
            int baseNumber = GetIndexPart(0);
            if (answer == null || answer.QustionTypeList == null || baseNumber < 1)
            {
                return null;
            }
            foreach (AFQuestionType type in answer.QustionTypeList)
            {
                // A type with a null QList counts as empty and is skipped over.
                int count = type.QList == null ? 0 : type.QList.Count;
                if (baseNumber <= count)
                {
                    return type.QList[baseNumber - 1];
                }
                baseNumber -= count;
            }
            // Reached when the base number exceeds the total count of questions in all types.
            return null;
        }

        /// <summary>
        /// 当前题的小题号
        /// </summary>
        public int GetCurrentSubNumber()
        {
            return GetIndexPart(1);
        }

        private static int ToInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number : 0;
        }

        private int GetIndexPart(int part)
        {
            int number;
            // A null Answer or Index gives no parts, so both parts read as 0; "4" alone gives base
            // 4 and sub 0, and "4,x" also gives sub 0.
            string[] parts = answer == null || answer.Index == null ? new string[0] : answer.Index.Split(',');
            return parts.Length > part && int.TryParse(parts[part], out number) ? number : 0;
        }
    }
}

/*
 * Holds the exam entries of one round under RoundID and finds an examinee's entry by matching the
 * examinee id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <summary>
    /// EARound - 考试安排考场信息对象
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class EARound
    {
        private List<Exam> exam;

        private string roundID;

        /// <summary>
        /// Exam - 属性Exam
        /// </summary>
        [XmlElement("Exam")]
        public List<Exam> Exam
        {
            get { return this.exam; }
            set { this.exam = value; }
        }

        /// <summary>
        /// RoundID - 属性RoundID
        /// </summary>
        [XmlAttributeAttribute()]
        public string RoundID
        {
            get { return this.roundID; }
            set { this.roundID = value; }
        }

        /// <summary>
        /// GetExamById - 通过准考证号获取对象
        /// </summary>
        /// <param name="examId">@param examId-准考证号</param>
        /// <returns>@return-返回查询到的考试安排对象</returns>
        public Exam GetExamById(string examId)
        {
            // A null or empty id returns null before the list is looked at.
            if (string.IsNullOrEmpty(examId))
            {
                return null;
            }
            if (exam == null)
            {
                return null;
            }
            foreach (Exam e in exam)
            {
                // Null entries in the list are skipped instead of raising an exception.
                if (e == null)
                {
                    continue;
                }
                // Equals is called on examId, which is known to be non-null here, so entries whose
                // ExamineeID is null are handled without error; the first match is returned and
                // later duplicates are ignored.
                if (examId.Equals(e.ExamineeID))
                {
                    return e;
                }
            }
            return null;
        }
    }                    
}

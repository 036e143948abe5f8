/*
 * Adds the examinee's time adjustment to the partial Exam class as the AdjustTime XML attribute,
 * stored as a string without parsing.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <summary>
    /// Exam - 考试安排考场对象（其余成员在Exam.Arrangement.cs）
    /// </summary>
    public partial class Exam
    {
        // 考生时间调整
        private string adjustTime;

        /// <summary>
        /// AdjustTime - 属性AdjustTime
        /// </summary>
        [XmlAttributeAttribute()]
        public string AdjustTime
        {
            get { return this.adjustTime; }
            set { this.adjustTime = value; }
        }


    }
}

using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <summary>
    /// Exam - 考试安排考场对象
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class Exam
    {
        // 考生时间调整
        private string adjustTime;
        private string examineeID;

        /// <summary>
        /// ExamineeID - 属性ExamineeID
        /// </summary>
        [XmlAttributeAttribute()]
        public string ExamineeID
        {
            get { return this.examineeID; }
            set { this.examineeID = value; }
        }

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

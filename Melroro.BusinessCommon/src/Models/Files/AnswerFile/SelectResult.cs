/*
 * Carries a selection result for XML: Content is serialized as a child element and QTID as an
 * attribute. Both are plain strings and the class has no logic.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// SelectResult - 选择结果
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class SelectResult
    {
        private string content;

        private string qTID;

        /// <summary>
        /// Content - 属性Content
        /// </summary>
        [XmlElementAttribute()]
        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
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
    }
}

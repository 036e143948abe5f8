/*
 * Describes one file reference whose type, title and source path come from XML attributes. It also
 * carries a run-time-only viewed flag for attachments.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// 文件引用
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class Ref
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        [XmlAttribute]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// 文件标题
        /// </summary>
        [XmlAttribute]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 文件地址
        /// </summary>
        [XmlAttribute]
        public string Src
        {
            get { return src; }
            set { src = value; }
        }
        /// <summary>
        /// 是否已被阅读，仅用于附件阅读记录
        /// </summary>
        [XmlIgnore]
        public bool IsViewed
        {
            // XmlIgnore keeps this flag out of the XML in both directions. Every deserialized Ref
            // therefore starts false, and viewing marks are lost whenever the file is read again.
            get { return isViewed; }
            set { isViewed = value; }
        }
        #region 变量们

        private string type;
        private string title;
        private string src;
        private bool isViewed;

        #endregion
    }
}

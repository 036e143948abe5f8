/*
 * Represents one option of a paper question. AID and ID are XML attributes, the option text is the
 * element's text content, and IsChecked is a runtime flag that is not serialized.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    /// <summary>
    /// Answer - 选项对象
    /// </summary>
    [SerializableAttribute()]
    [XmlType(AnonymousType = true)]
    [XmlRoot(IsNullable = true)]
    public class Answer
    {
        private string aID;
        private string id;
        private string value;
        /// <summary>
        /// Excluded by XmlIgnore, so a selection held here is lost when the object is saved and
        /// reloaded and starts as false again.
        /// </summary>
        private bool isChecked = false;
        /// <summary>
        /// AID<br/>
        /// 选项边号A<br/>
        /// B<br/>
        /// C<br/>
        /// ...<br/>
        /// </summary>
        [XmlAttributeAttribute()]
        public string AID
        {
            get { return this.aID; }
            set { this.aID = value; }
        }

        /// <summary>
        /// 选项编号<br/>
        /// sid=61401026115pSV4<br/>
        /// </summary>
        [XmlAttributeAttribute()]
        public string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// 选项文字<br/>
        /// 选项&lt;&gt;子<br/>
        /// ...<br/>
        /// </summary>
        [XmlText()]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// IsChecked - 属性IsChecked
        /// </summary>
        [XmlIgnore]
        public bool IsChecked
        {
            get { return this.isChecked; }
            set { this.isChecked = value; }
        }
    }
}

/*
 * Holds two key strings, one for the system and one for the exam password, as an XML root document
 * built on FileBase; the properties only store and return the values, with no checking or
 * encryption here.
 */
using System;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.KeyForInfo
{
    /// <summary>
    /// AnonymousType keeps the serializer from naming a schema type for this class, and IsNullable
    /// false means a null root is not written with xsi:nil.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    [System.Serializable()]
    public class KeyForInfo:FileBase
    {
        private string keyForSystem;
        /// <summary>
        /// 系统密钥
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string KeyForSystem
        {
            get
            {
                return this.keyForSystem;
            }
            set
            {
                this.keyForSystem = value;
            }
        }

        private string keyForTest;
        /// <summary>
        /// 考试口令密钥
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string KeyForTest
        {
            get
            {
                return this.keyForTest;
            }
            set
            {
                this.keyForTest = value;
            }
        }
    }
}

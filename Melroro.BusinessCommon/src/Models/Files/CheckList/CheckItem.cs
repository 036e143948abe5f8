/*
 * Describes one checked file as a path plus an MD5 string, both written as XML attributes of the
 * item element rather than as child elements; the class only holds data and does no hashing or
 * file access.
 */
using System;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.CheckList
{
    [Serializable()]
    public class CheckItem
    {

        private string filePath;

        private string md5;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Md5
        {
            get
            {
                return this.md5;
            }
            set
            {
                this.md5 = value;
            }
        }
    }
}

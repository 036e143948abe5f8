/*
 * Serializes as the root element objects, in the namespace given on the attribute, and wraps a
 * single object element as ServerObject. As an ITransactionFile it returns an empty check code.
 * Mac is virtual so a subclass can supply a value, but here it always reads as an empty string.
 * filePath is protected, so subclasses can use it directly.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Server
{
    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute("objects", Namespace="http://www.springframework.net")]
    public class ServerRoot: ITransactionFile
    {

        private string mac = "";

        private ServerObject serverObject;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("object")]
        public ServerObject ServerObject
        {
            get
            {
                return this.serverObject;
            }
            set
            {
                this.serverObject = value;
            }
        }
        public string CreateCheckCode()
        {
            return "";
        }

        protected string filePath;

        [XmlIgnore]
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
        [XmlIgnore]
        public virtual string Mac
        {
            get { return ""; }
            set { mac = value; }
        }
    }
}

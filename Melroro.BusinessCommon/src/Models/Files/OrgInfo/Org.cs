/*
 * Describes one organization through five XML attributes: id, name, address, parent id and a
 * unique code. The class has no behaviour of its own. All values are plain strings and are not
 * checked for format or for agreement between ParentId and OrgId.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.OrgInfo
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    [Serializable()] 
    public class Org
    {
        private string orgId;
        private string orgName;
        private string address;
        private string parentId;
        private string uniquecode;

        /// <summary>
        /// Attribute names follow the property names, so the XML attribute is spelled Uniquecode
        /// with a lower-case c.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Uniquecode
        {
            get { return this.uniquecode; }
            set { this.uniquecode = value; }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParentId
        {
            get { return this.parentId; }
            set { this.parentId = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OrgId
        {
            get
            {
                return this.orgId;
            }
            set
            {
                this.orgId = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OrgName
        {
            get
            {
                return this.orgName;
            }
            set
            {
                this.orgName = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }
    }
}

/*
 * Maps one node of an organization tree to and from XML through XmlSerializer: each scalar
 * property becomes an attribute of the node's element, and child nodes nest as repeated elements,
 * so a whole hierarchy reads or writes as one nested document. All values are kept as strings
 * exactly as they appear in the XML, with no parsing or checking. The getters and setters only
 * store and return their backing fields. With no XmlRoot name given, the root element takes the
 * class name.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Melroro.BusinessCommon.Models.Files.ExOrganizationInfo
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    [Serializable]
    public class ExOrganization
    {

        /// <summary>
        /// Children of this node; each entry is itself an ExOrganization, so nesting can go as deep
        /// as the XML does.
        /// </summary>
        private List<ExOrganization> organizationListField;

        private string orgIDField;

        private string levelField;

        private string orgNameField;

        private string displayNameField;

        private string orgNumField;

        private string roomNumField;

        private string roundNumField;

        private string seatNumField;

        private string examineeNumField;

        /// <summary>
        /// XmlElement on the list, with no XmlArray, writes every child directly as an Organization
        /// element inside this node, with no wrapper element around the collection; a null list
        /// writes no children.
        /// </summary>
        [XmlElement("Organization")]
        public List<ExOrganization> OrganizationList
        {
            get
            {
                return this.organizationListField;
            }
            set
            {
                this.organizationListField = value;
            }
        }


        /// <summary>
        /// Each XmlAttribute property here is written as an attribute named after the property,
        /// such as OrgID; a null string is left out of the output rather than written empty.
        /// </summary>
        [XmlAttribute()]
        public string OrgID
        {
            get
            {
                return this.orgIDField;
            }
            set
            {
                this.orgIDField = value;
            }
        }


        [XmlAttribute()]
        public string Level
        {
            get
            {
                return this.levelField;
            }
            set
            {
                this.levelField = value;
            }
        }


        [XmlAttribute()]
        public string OrgName
        {
            get
            {
                return this.orgNameField;
            }
            set
            {
                this.orgNameField = value;
            }
        }


        [XmlAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }


        [XmlAttribute()]
        public string OrgNum
        {
            get
            {
                return this.orgNumField;
            }
            set
            {
                this.orgNumField = value;
            }
        }


        [XmlAttribute()]
        public string RoomNum
        {
            get
            {
                return this.roomNumField;
            }
            set
            {
                this.roomNumField = value;
            }
        }


        [XmlAttribute()]
        public string RoundNum
        {
            get
            {
                return this.roundNumField;
            }
            set
            {
                this.roundNumField = value;
            }
        }


        [XmlAttribute()]
        public string SeatNum
        {
            get
            {
                return this.seatNumField;
            }
            set
            {
                this.seatNumField = value;
            }
        }


        [XmlAttribute()]
        public string ExamineeNum
        {
            get
            {
                return this.examineeNumField;
            }
            set
            {
                this.examineeNumField = value;
            }
        }
    }
}

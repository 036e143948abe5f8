/*
 * Describes one room as three string XML attributes for XmlSerializer; with no XmlRoot it is meant
 * to appear as an element inside a larger serialized document.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.RoomInfo
{

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class Room
    {

        private string roomIDField;

        private string roomNameField;

        private string orgIDField;


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoomID
        {
            get
            {
                return this.roomIDField;
            }
            set
            {
                this.roomIDField = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoomName
        {
            get
            {
                return this.roomNameField;
            }
            set
            {
                this.roomNameField = value;
            }
        }


        /// <summary>
        /// Kept as a plain string; nothing in this class links it to or checks it against an
        /// organization record.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
    }
}

/*
 * Holds a room id, a round id and three password strings for one round, each serialized as an XML
 * attribute. Because the type is anonymous in the schema, its element name comes from the property
 * that contains it.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.DecryptRoundPwd
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [Serializable()] 
    public class DRPRoundPwd
    {
        /// <summary>
        /// The values are stored exactly as set, with no checks or conversions.
        /// </summary>
        private string roomID;
        private string roundID;
        private string systemPwd;
        private string testPwd;
        private string monitorPwd;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoomID
        {
            get { return this.roomID; }
            set { this.roomID = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoundID
        {
            get { return this.roundID; }
            set { this.roundID = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SystemPwd
        {
            get { return this.systemPwd; }
            set { this.systemPwd = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TestPwd
        {
            get { return this.testPwd; }
            set { this.testPwd = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MonitorPwd
        {
            get { return this.monitorPwd; }
            set { this.monitorPwd = value; }
        }
    }
}

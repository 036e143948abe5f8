/*
 * Plain XML data record that ties a RoomID and a RoundID to a RoundPwdObj string, with all three
 * written as attributes of an anonymous XML type and no behaviour of its own.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.EncryptRoundPwd
{
    /// <summary>
    /// XmlSerializer reads and writes the three values through the public get/set properties, so a
    /// renamed property changes the attribute name in stored files.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ERPRoundPwd
    {
        private string roomIDField;
        private string roundIDField;
        private string roundPwdObjField;

        [XmlAttribute]
        public string RoomID
        {
            get { return roomIDField; }
            set { this.roomIDField = value; }
        }

        [XmlAttribute]
        public string RoundID
        {
            get { return roundIDField; }
            set { this.roundIDField = value; }
        }

        [XmlAttribute]
        public string RoundPwdObj
        {
            get { return roundPwdObjField; }
            set { this.roundPwdObjField = value; }
        }

    }
}

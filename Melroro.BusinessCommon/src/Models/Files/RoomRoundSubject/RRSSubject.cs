/*
 * Holds one SubjectID, read and written as an XML attribute of whichever element contains it.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.RoomRoundSubject
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [Serializable()] 
    public class RRSSubject
    {
        private string subjectID;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SubjectID
        {
            get { return this.subjectID; }
            set { this.subjectID = value; }
        }
    }
}

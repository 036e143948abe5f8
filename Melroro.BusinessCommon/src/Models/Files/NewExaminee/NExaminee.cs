/*
 * Carries one examinee record for XML serialization: the scalar properties map to XML attributes
 * of an Examinee element, and the subject list maps to repeated Subject child elements. The class
 * has no logic of its own. NewExaminee matches records by ExamineeID and copies every property,
 * while ExamineeInfo.AddOrUpdateExaminee copies all of them except RoomID and Subject into its own
 * Examinee type.
 */
namespace Melroro.BusinessCommon.Models.Files.NewExaminee
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.SerializableAttribute()]
    public class NExaminee
    {

        /// <summary>
        /// Stays null when the element has no Subject children. NewExaminee.AddOrUpdateNewExaminee
        /// copies this list by reference, so two records can end up sharing one list.
        /// </summary>
        private List<NSubject> subject;

        private string examineeIDField;

        private string examineeNameField;

        private string sexField;

        private string cardTypeField;

        private string cardIDField;

        private string corpField;

        private string photoField;

        private string roomIDField;

        /// <summary>
        /// Each item is serialized as a direct Subject child, with no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Subject")]
        public List<NSubject> Subject
        {
            get
            {
                return this.subject;
            }
            set
            {
                this.subject = value;
            }
        }

        /// <summary>
        /// This is the matching key in NewExaminee and ExamineeInfo. Those lookups use plain string
        /// equality, so IDs that differ only in case or whitespace count as different examinees.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExamineeID
        {
            get
            {
                return this.examineeIDField;
            }
            set
            {
                this.examineeIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExamineeName
        {
            get
            {
                return this.examineeNameField;
            }
            set
            {
                this.examineeNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sex
        {
            get
            {
                return this.sexField;
            }
            set
            {
                this.sexField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardType
        {
            get
            {
                return this.cardTypeField;
            }
            set
            {
                this.cardTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CardID
        {
            get
            {
                return this.cardIDField;
            }
            set
            {
                this.cardIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Corp
        {
            get
            {
                return this.corpField;
            }
            set
            {
                this.corpField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Photo
        {
            get
            {
                return this.photoField;
            }
            set
            {
                this.photoField = value;
            }
        }

        /// <summary>
        /// ExamineeInfo.AddOrUpdateExaminee does not copy this value; only NewExaminee carries it
        /// across on update.
        /// </summary>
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
    }
}

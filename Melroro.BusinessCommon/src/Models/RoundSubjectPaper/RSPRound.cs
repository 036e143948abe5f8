/*
 * Models one round of the round-subject-paper structure: a RoundID attribute plus its subjects.
 * The subjects are written as repeated Subject elements directly under the round, with no wrapping
 * list element. The subject list is null until set or filled by deserialization.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.RoundSubjectPaper
{    
    [XmlType(AnonymousType = true)]
    [Serializable]
    public class RSPRound
    {
        
        private System.Collections.Generic.List<RSPSubject> subject;
        
        private string roundID;

        [XmlElement("Subject")]
        public System.Collections.Generic.List<RSPSubject> Subject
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

        [XmlAttribute()]
        public string RoundID
        {
            get
            {
                return this.roundID;
            }
            set
            {
                this.roundID = value;
            }
        }
    }
}

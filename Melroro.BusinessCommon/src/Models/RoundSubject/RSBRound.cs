/*
 * XML model pairing one round id with one subject id, both as attributes; a round with several
 * subjects needs one entry per subject, and neither value is checked.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.RoundSubject
{
    /// <summary>
    /// 场次科目安排中的一项：场次和它考的一个科目
    /// </summary>
    [XmlType(AnonymousType = true)]
    [Serializable]
    public class RSBRound
    {
        private string roundID;

        private string subjectID;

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

        [XmlAttribute()]
        public string SubjectID
        {
            get
            {
                return this.subjectID;
            }
            set
            {
                this.subjectID = value;
            }
        }
    }
}

/*
 * Describes one round inside a room's round-subject data. It holds the round ID attribute and the
 * nested Subject elements as a list, and it looks up a subject by its ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.RoomRoundSubject
{
    /// <summary>
    /// 场次
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class RRSRound
    {
        /// <summary>
        /// 科目
        /// </summary>
        [XmlElement("Subject")]
        public List<RRSSubject> Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        /// <summary>
        /// 场次ID
        /// </summary>
        [XmlAttribute]
        public string RoundID
        {
            get { return roundID; }
            set { roundID = value; }
        }

        #region 变量们
        /// <summary>
        /// 科目
        /// </summary>
        private List<RRSSubject> subject;
        /// <summary>
        /// 场次ID
        /// </summary>
        private string roundID;

        #endregion

        /// <summary>
        /// The null check reads the Subject property and the loop reads the subject field, which is
        /// the same list. A null list or an empty id returns null. Otherwise the first entry whose
        /// SubjectID equals subjectId under == is returned.
        /// </summary>
        public RRSSubject GetSubjectById(string subjectId)
        {
            if (Subject == null || string.IsNullOrEmpty(subjectId))
            {
                return null;
            }
            foreach (RRSSubject rrsSubject in subject)
            {
                if (rrsSubject.SubjectID == subjectId)
                {
                    return rrsSubject;
                }
            }
            return null;
        }
    }
}

/*
 * XML room node of the exam arrangement, holding its rounds and a lookup of one round by id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <summary>
    /// 考场安排中的考场节点
    /// </summary>
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public class EARoom
    {
        private List<EARound> round;

        private string roomID;

        [XmlElement("Round")]
        public List<EARound> Round
        {
            get { return this.round; }
            set { this.round = value; }
        }

        [XmlAttributeAttribute()]
        public string RoomID
        {
            get { return this.roomID; }
            set { this.roomID = value; }
        }

        public EARound GetRoundById(string roundId)
        {
            // A null or empty id, or a room without rounds, returns null rather than searching.
            if (string.IsNullOrEmpty(roundId) || round == null)
            {
                return null;
            }
            foreach (EARound r in round)
            {
                // Case-sensitive exact match; null entries are skipped, and with duplicate ids the
                // first in file order wins.
                if (r != null && roundId.Equals(r.RoundID))
                {
                    return r;
                }
            }
            return null;
        }
    }
}

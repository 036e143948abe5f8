/*
 * Holds one room as XML data, with its ID as the RoomID attribute and its rounds as a list of
 * RRSRound objects.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files;

namespace Melroro.BusinessCommon.Models.Files.RoomRoundSubject
{
    /// <summary>
    /// 房间类
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class RRSRoom
    {
        private List<RRSRound> round;

        /// <summary>
        /// XmlElement on a list writes each RRSRound as a sibling Round element directly under the
        /// room, with no wrapping list element; the field starts null.
        /// </summary>
        [XmlElement("Round")]
        public List<RRSRound> Round
        {
            get
            {
                return this.round;
            }
            set
            {
                this.round = value;
            }
        }

        /// <summary>
        /// 房间号
        /// </summary>
        [XmlAttributeAttribute()]
        public string RoomID
        {
            get
            {
                return this.roomID;
            }
            set
            {
                this.roomID = value;
            }
        }

        private string roomID;
    }
}
